/*
 * Declares the fog node's fields with their defaults, parented to this node, and ToCollection
 * returns them keyed by their VRML names.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Bindable node that blends the objects with the fog colour by their distance to the viewer.
	/// </summary>
	public class Fog : SFNode
	{
		public SFColor color;
		public SFString fogType;
		public SFFloat visibilityRange;
		public SFBool set_bind;
		public SFBool isBound;

		public Fog(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			init();
		}

		public void init()
		{
			name = "Fog";
			color = new SFColor("exposedField", "color", 1, 1, 1, this);
			fogType = new SFString("exposedField", "fogType", "LINEAR", this);
			// Under VRML, a visibilityRange of 0 turns fog off, so a new Fog has no effect until
			// the range is set.
			visibilityRange = new SFFloat("exposedField", "visibilityRange", 0, this);
			set_bind = new SFBool("eventIn", "set_bind", this);
			isBound = new SFBool("eventOut", "isBound", this);
			VrmlDatatype = VrmlDef.Fog;
		}

		public override Hashtable ToCollection()
		{
			Hashtable h = new Hashtable();
			h.Add("color", color);
			h.Add("fogType", fogType);
			h.Add("visibilityRange", visibilityRange);
			h.Add("set_bind", set_bind);
			h.Add("isBound", isBound);
			return h;
		}
	}
}
