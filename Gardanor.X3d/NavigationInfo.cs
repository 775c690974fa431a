/*
 * Declares the navigation fields with their defaults and this node as parent; ToCollection returns
 * them keyed by their VRML names.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Bindable node that describes the viewer's avatar and how the viewer moves through the world.
	/// </summary>
	public class NavigationInfo : SFNode
	{
		public SFBool set_bind;
		public MFFloat avatarSize;
		public SFBool headlight;
		public SFFloat speed;
		public MFString type;
		public SFFloat visibilityLimit;
		public SFBool isBound;

		public NavigationInfo(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			init();
		}

		public void init()
		{
			name = "NavigationInfo";
			set_bind = new SFBool("eventIn", "set_bind", this);
			avatarSize = new MFFloat("exposedField", "avatarSize", this);
			// The three avatarSize entries follow VRML's order: collision distance 0.25, eye
			// height 1.6 and the highest step the avatar climbs, 0.75.
			avatarSize.sffloatlist.Add(0.25);
			avatarSize.sffloatlist.Add(1.6);
			avatarSize.sffloatlist.Add(0.75);
			headlight = new SFBool("exposedField", "headlight", true, this);
			speed = new SFFloat("exposedField", "speed", 1, this);
			type = new MFString("exposedField", "type", this);
			// type lists WALK before ANY, so walking is the preferred mode while any other stays
			// allowed.
			type.sfstringlist.Add("WALK");
			type.sfstringlist.Add("ANY");
			// A visibilityLimit of 0 means no far limit under VRML.
			visibilityLimit = new SFFloat("exposedField", "visibilityLimit", 0, this);
			isBound = new SFBool("eventOut", "isBound", this);
			VrmlDatatype = VrmlDef.NavigationInfo;
		}

		public override Hashtable ToCollection()
		{
			Hashtable h = new Hashtable();
			h.Add("set_bind", set_bind);
			h.Add("avatarSize", avatarSize);
			h.Add("headlight", headlight);
			h.Add("speed", speed);
			h.Add("type", type);
			h.Add("visibilityLimit", visibilityLimit);
			h.Add("isBound", isBound);
			return h;
		}
	}
}
