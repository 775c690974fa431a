/*
 * Builds a PixelTexture scene node whose image field and two repeat flags are created with their
 * defaults by init, which the constructor runs. ToCollection then exposes the three fields by
 * name.
 */
using System.Collections;
using Gardanor;

namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for PixelTexture.
	/// </summary>
	public class PixelTexture : SFNode
	{
		public SFImage image;
		public SFBool repeatS;
		public SFBool repeatT;

		public PixelTexture(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			
			init();
		}

		public void init()
		{
			name = "PixelTexture";
			image =  new SFImage("exposedField", "image", "0 0 0", this);
			repeatS = new SFBool("field", "repeatS", true, this);
			repeatT = new SFBool("field", "repeatT", true, this);
			VrmlDatatype = VrmlDef.PixelTexture;
		}
		public override Hashtable ToCollection()
		{
			// Each call builds a new table keyed by field name.
			Hashtable h = new Hashtable();
			h.Add("image", image);
			h.Add("repeatS", repeatS);
			h.Add("repeatT", repeatT);

			return h;
		}
	}
}
