/*
 * Declares the Viewpoint node: an incoming bind event, an exposed field of view, jump flag,
 * orientation and position, a plain description and two outgoing bind events. The constructor runs
 * init to create them with their defaults, and ToCollection returns all eight under their field
 * names.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Bindable node: a position and orientation from which the user may view the world.
	/// </summary>
	public class Viewpoint : SFNode
	{
		public SFBool set_bind;
		public SFFloat fieldOfView;
		public SFBool jump;
		public SFRotation orientation;
		public SFVec3f position;
		public SFString description;
		public SFTime bindTime;
		public SFBool isBound;

		public Viewpoint(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			init();
		}

		public void init()
		{
			name = "Viewpoint";
			set_bind = new SFBool("eventIn", "set_bind", this);
			// 0.785398 is about pi/4 radians, a 45 degree field of view.
			fieldOfView = new SFFloat("exposedField", "fieldOfView", 0.785398, this);
			jump = new SFBool("exposedField", "jump", true, this);
			// In VRML's axis-then-angle order this is axis (0 0 1) with angle 0, so no turn at
			// all.
			orientation = new SFRotation("exposedField", "orientation", 0, 0, 1, 0, this);
			// The viewer starts 10 units out along the positive z axis.
			position = new SFVec3f("exposedField", "position", 0, 0, 10, this);
			description = new SFString("field", "description", "", this);
			bindTime = new SFTime("eventOut", "bindTime", this);
			isBound = new SFBool("eventOut", "isBound", this);
			VrmlDatatype = VrmlDef.Viewpoint;
		}

		public override Hashtable ToCollection()
		{
			Hashtable h = new Hashtable();
			h.Add("set_bind", set_bind);
			h.Add("fieldOfView", fieldOfView);
			h.Add("jump", jump);
			h.Add("orientation", orientation);
			h.Add("position", position);
			h.Add("description", description);
			h.Add("bindTime", bindTime);
			h.Add("isBound", isBound);
			return h;
		}
	}
}
