/*
 * Defines the proximity sensor node. The constructor calls init, which sets the node type and name
 * and creates three exposedFields (zero center and size, enabled true) and five eventOuts, each
 * with this node as parent. ToCollection exposes all eight fields by name.
 */
using System.Collections;
namespace Gardanor.X3d
{
	public class ProximitySensor : SFNode
	{
		// ========================== fields ==========================
		public SFVec3f center;
		public SFVec3f size;
		public SFBool  enabled;
		public SFBool  isActive;
		public SFVec3f position_changed;
		public SFRotation orientation_changed;
		public SFTime  enterTime;
		public SFTime  exitTime;

		public ProximitySensor(SFNode predecessor, ParentNode World)
			: base(predecessor, World) 
		{
			init();
		}

		public void init() 
		{
			VrmlDatatype = VrmlDef.ProximitySensor;

			name = "ProximitySensor";
			center          = new SFVec3f("exposedField", "center", 0,0,0, this);
			size            = new SFVec3f("exposedField", "size", 0,0,0, this);
			enabled         = new SFBool("exposedField", "enabled", true, this);
	  
			isActive           = new SFBool("eventOut", "isActive", this);
			position_changed   = new SFVec3f("eventOut", "position_changed", this);
			orientation_changed   = new SFRotation("eventOut", "orientation_changed", this);
			enterTime          = new SFTime("eventOut", "enterTime", this);
			exitTime           = new SFTime("eventOut", "exitTime", this);
		}
		/// <summary>
		/// Builds a new table on every call, and its keys match the field names given in init.
		/// </summary>
		public override Hashtable ToCollection()
		{
			Hashtable ht = new Hashtable();
			ht.Add("center",center);
			ht.Add("size",size);
			ht.Add("enabled",enabled);
			ht.Add("isActive",isActive);
			ht.Add("position_changed",position_changed);
			ht.Add("orientation_changed",orientation_changed);
			ht.Add("enterTime",enterTime);
			ht.Add("exitTime",exitTime);
			return ht;
		}
	}
}
