/*
 * Declares the TouchSensor node as one exposed enabled flag and six output events: the hit normal,
 * hit point and hit texture coordinate, the active and over states, and the touch time. The
 * constructor runs init to create them, and ToCollection returns all seven under their field
 * names.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Sensor node that reports the pointing device over and clicking on the geometry beside it.
	/// </summary>
	public class TouchSensor : SFNode
	{

		public SFBool enabled;
		public SFVec3f hitNormal_changed;
		public SFVec3f hitPoint_changed;
		public SFVec2f hitTexCoord_changed;
		public SFBool isActive;
		public SFBool isOver;
		public SFTime touchTime;


		public TouchSensor( SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}

		public void init() {
			name="TouchSensor";
			enabled = new SFBool("exposedField","enabled",true,this);
			hitNormal_changed = new SFVec3f("eventOut","hitNormal_changed",this);
			hitPoint_changed = new SFVec3f("eventOut","hitPoint_changed",this);
			// Only the 2D texture coordinate gets explicit zeros; the SFVec3f, SFBool and SFTime
			// outputs use constructors without a value.
			hitTexCoord_changed = new SFVec2f("eventOut","hitTexCoord_changed",0,0,this);
			isActive = new SFBool("eventOut","isActive",this);
			isOver = new SFBool("eventOut","isOver",this);
			touchTime = new SFTime("eventOut","touchTime",this);
			this.VrmlDatatype=VrmlDef.TouchSensor;
		}

		public override Hashtable ToCollection() {
			Hashtable c = new Hashtable();
			c.Add("enabled", enabled);
			c.Add("hitNormal_changed", hitNormal_changed);
			c.Add("hitPoint_changed", hitPoint_changed);
			c.Add("hitTexCoord_changed", hitTexCoord_changed);
			c.Add("isActive", isActive);
			c.Add("isOver", isOver);
			c.Add("touchTime", touchTime);
			return c;
		}

	}
}
