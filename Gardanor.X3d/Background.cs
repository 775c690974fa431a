/*
 * Builds a Background node with every field created and tied to this node. ToCollection lists
 * those fields under their file-format names. init must run before the fields or ToCollection are
 * used.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Bindable node with the ground and sky colours and the panorama images around the world.
	/// </summary>
	public class Background : SFNode
	{
		public SFBool set_bind;
		public MFFloat groundAngle;
		public MFColor groundColor;
		public MFString backUrl;
		public MFString bottomUrl;
		public MFString frontUrl;
		public MFString leftUrl;
		public MFString rightUrl;
		public MFString topUrl;
		public MFFloat skyAngle;
		public MFColor skyColor;
		public SFBool isBound;

		public Background(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			init();
		}

		public void init()
		{
			name = "Background";
			// The first constructor argument is the access type: set_bind only receives and
			// isBound only sends.
			set_bind = new SFBool("eventIn", "set_bind", this);
			groundAngle = new MFFloat("exposedField", "groundAngle", this);
			groundColor = new MFColor("exposedField", "groundColor", this);
			backUrl = new MFString("exposedField", "backUrl", this);
			bottomUrl = new MFString("exposedField", "bottomUrl", this);
			frontUrl = new MFString("exposedField", "frontUrl", this);
			leftUrl = new MFString("exposedField", "leftUrl", this);
			rightUrl = new MFString("exposedField", "rightUrl", this);
			topUrl = new MFString("exposedField", "topUrl", this);
			skyAngle = new MFFloat("exposedField", "skyAngle", this);
			skyColor = new MFColor("exposedField", "skyColor", this);
			// skyColor starts with one black entry, 0, 0, 0; the other lists start empty.
			skyColor.Add(0, 0, 0);
			isBound = new SFBool("eventOut", "isBound", this);
			VrmlDatatype = VrmlDef.Background;
		}

		public override Hashtable ToCollection()
		{
			// Hashtable.Add throws on a duplicate key, so each name may appear only once.
			Hashtable h = new Hashtable();
			h.Add("set_bind", set_bind);
			h.Add("groundAngle", groundAngle);
			h.Add("groundColor", groundColor);
			h.Add("backUrl", backUrl);
			h.Add("bottomUrl", bottomUrl);
			h.Add("frontUrl", frontUrl);
			h.Add("leftUrl", leftUrl);
			h.Add("rightUrl", rightUrl);
			h.Add("topUrl", topUrl);
			h.Add("skyAngle", skyAngle);
			h.Add("skyColor", skyColor);
			h.Add("isBound", isBound);
			return h;
		}
	}
}
