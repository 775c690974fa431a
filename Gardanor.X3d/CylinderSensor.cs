/*
 * Declares the sensor's interface as field objects. init creates the exposed fields with their
 * defaults and the eventOuts without a value, all with this node as parent, and ToCollection
 * returns them keyed by their VRML names. Nothing here fires the events.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Sensor node that turns a drag of the pointing device into a rotation around the local Y axis.
	/// </summary>
	public class CylinderSensor : SFNode
	{

		public SFBool autoOffset;
		public SFFloat diskAngle;
		public SFBool enabled;
		public SFFloat maxAngle;
		public SFFloat minAngle;
		public SFFloat offset;
		public SFBool isActive;
		public SFRotation rotation_changed;
		public SFVec3f trackPoint_changed;


		public CylinderSensor( SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}

		public void init() {
			name="CylinderSensor";
			autoOffset = new SFBool("exposedField","autoOffset",true,this);
			// diskAngle is in radians; 0.262 is about 15 degrees.
			diskAngle = new SFFloat("exposedField","diskAngle",0.262,this);
			enabled = new SFBool("exposedField","enabled",true,this);
			// A maxAngle of -1 below a minAngle of 0 is the VRML default, under which the rotation
			// is not clamped.
			maxAngle = new SFFloat("exposedField","maxAngle",-1,this);
			minAngle = new SFFloat("exposedField","minAngle",0,this);
			offset = new SFFloat("exposedField","offset",0,this);
			isActive = new SFBool("eventOut","isActive",this);
			rotation_changed = new SFRotation("eventOut","rotation_changed",this);
			trackPoint_changed = new SFVec3f("eventOut","trackPoint_changed",this);
			this.VrmlDatatype=VrmlDef.CylinderSensor;
		}

		/// <summary>
		/// Keys must stay unique, since Hashtable.Add throws on a repeated key.
		/// </summary>
		public override Hashtable ToCollection() {
			Hashtable c = new Hashtable();
			c.Add("autoOffset", autoOffset);
			c.Add("diskAngle", diskAngle);
			c.Add("enabled", enabled);
			c.Add("maxAngle", maxAngle);
			c.Add("minAngle", minAngle);
			c.Add("offset", offset);
			c.Add("isActive", isActive);
			c.Add("rotation_changed", rotation_changed);
			c.Add("trackPoint_changed", trackPoint_changed);
			return c;
		}

	}
}
