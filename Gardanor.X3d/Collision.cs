/*
 * Models a Collision grouping node. The constructor calls init, which creates each field with its
 * interface kind (eventIn, exposedField, field or eventOut), its name and its owner. ToCollection
 * then maps each field name to that same field object.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for Collision.
	/// </summary>
	public class Collision : SFNode
	{
		public MFNode addChildren = null;
		public MFNode removeChildren = null;
		public MFNode children = null;
		public SFBool collide = null;
		public SFVec3f bboxCenter = null;
		public SFVec3f bboxSize = null;
		public SFNode proxy = null;
		public SFTime collideTime = null;

		public Collision(SFNode predecessor, ParentNode World) :
			base(predecessor, World)
		{
			init();
		}
		//-------------------------------------------------------------------
		public void
			init()
		{
			name = "Collision";
			VrmlDatatype = VrmlDef.Collision;
			addChildren = new MFNode("eventIn", "addChildren");
			removeChildren = new MFNode("eventIn", "removeChildren");
			children = new MFNode("exposedField", "children");
			// The three MFNode lists are built with the two-argument constructor, so their owner
			// is assigned here instead of being passed in.
			addChildren.predecessor = this;
			removeChildren.predecessor = this;
			children.predecessor = this;

			collide = new SFBool("exposedField", "collide", true, this);
			bboxCenter = new SFVec3f("field", "bboxCenter", 0, 0, 0, this);
			// In X3D a bboxSize of -1 on every axis marks the box as unspecified; bboxCenter
			// starts at the origin.
			bboxSize = new SFVec3f("field", "bboxSize", -1, -1, -1, this);
			proxy = new SFNode("field", "proxy");
			collideTime = new SFTime("eventOut", "collideTime", this);
		}

		public override Hashtable ToCollection()
		{
			Hashtable h = new Hashtable();
			h.Add("addChildren", addChildren);
			h.Add("removeChildren", removeChildren);
			h.Add("children", children);

			h.Add("collide", collide);
			h.Add("bboxCenter", bboxCenter);
			h.Add("bboxSize", bboxSize);
			h.Add("proxy", proxy);
			h.Add("collideTime", collideTime);

			return h;
		}
	}
}
