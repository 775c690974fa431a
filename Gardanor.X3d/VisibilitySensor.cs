/*
 * Defines the visibility sensor node with the same pattern as the proximity sensor. The
 * constructor runs init, which names the node and creates the exposedFields center, enabled and
 * size and the eventOuts enterTime, exitTime and isActive with this node as parent, then sets the
 * node type. The fields are private, so outside code reaches them through ToCollection.
 */
using System.Collections;
using System.Resources;

namespace Gardanor.X3d
{
/// <summary>
/// VRML VisibilitySensor node.
/// </summary>
public  class VisibilitySensor : SFNode {
	// ========================== exposedFields ==========================
	// --------------------------- Fields -----------------------------
	private SFVec3f center;
	private SFBool           enabled;
	private SFVec3f size;
	
	// ========================== eventOuts ==========================
	// --------------------------- Fields -----------------------------
	private SFTime           enterTime;
	private SFTime           exitTime;
	private SFBool           isActive;
	
	/// <summary>
	/// Initializes the VisibilitySensor node object.
	/// </summary>
	public VisibilitySensor (SFNode predecessor, ParentNode World) 
		: base(predecessor, World) {
		init();
	}
	
	
			
	/// <summary>
	/// Initializes the VisibilitySensor node object.
	/// </summary>
	public void init() 
	{
		name          = "VisibilitySensor";
		center           = new SFVec3f("exposedField", "center", 0,0,0, this);
		enabled          = new SFBool("exposedField", "enabled", true, this);
		size             = new SFVec3f("exposedField", "size", 0,0,0, this);		
		
		enterTime        = new SFTime("eventOut", "enterTime", this);
		exitTime         = new SFTime("eventOut", "exitTime", this);
		isActive         = new SFBool("eventOut", "isActive", this);
		
		VrmlDatatype  = VrmlDef.VisibilitySensor;
	}

	/// <summary>
	/// Returns a new table on each call, holding all six fields under the names given in init.
	/// </summary>
	public override Hashtable ToCollection()
	{
		Hashtable ht = new Hashtable();
		ht.Add("center",            center);
		ht.Add("enabled",           enabled);
		ht.Add("size",              size);
		ht.Add("enterTime",         enterTime);
		ht.Add("exitTime",          exitTime);
		ht.Add("isActive",          isActive);
		return ht;
	}
}
}
