/*
 * Declares the texture's fields, parented to this node, and ToCollection returns them keyed by
 * their VRML names.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Texture read from the image file named in url.
	/// </summary>
	public class ImageTexture : SFNode
	{
		public MFString url;
		public SFBool repeatS;
		public SFBool repeatT;

		public ImageTexture(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			init();
		}

		public void init()
		{
			name = "ImageTexture";
			// init adds no entry to url, so a new texture names no image; both repeat flags start
			// true.
			url = new MFString("exposedField", "url", this);
			repeatS = new SFBool("field", "repeatS", true, this);
			repeatT = new SFBool("field", "repeatT", true, this);
			VrmlDatatype = VrmlDef.ImageTexture;
		}
		public override Hashtable ToCollection()
		{
			Hashtable h = new Hashtable();
			h.Add("url", url);
			h.Add("repeatS", repeatS);
			h.Add("repeatT", repeatT);

			return h;
		}
	}
}
