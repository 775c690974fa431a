/*
 * Holds a plane sensor's settings and output events as typed fields, which init creates with
 * defaults and ToCollection lists by name. No behaviour beyond storing these fields is defined
 * here.
 */
using System.Collections;

using System.Windows.Forms;


namespace Gardanor.X3d
{
	public class PlaneSensor : SFNode
	{

		public SFBool autoOffset;
		public SFBool enabled;
		public SFVec2f maxPosition;
		public SFVec2f minPosition;
		public SFVec3f offset;
		public SFBool isActive; 
		public SFVec3f trackPoint_changed; 
		public SFVec3f translation_changed; 


		public PlaneSensor( SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}

		public void init() {
			name="PlaneSensor";
			autoOffset = new SFBool("exposedField","autoOffset",true,this);
			enabled = new SFBool("exposedField","enabled",true,this);
			// maxPosition defaults to (-1,-1) while minPosition defaults to (0,0), so by default
			// the maximum lies below the minimum on both axes.
			maxPosition = new SFVec2f("exposedField","maxPosition",-1,-1,this);
			minPosition = new SFVec2f("exposedField","minPosition",0,0,this);
			offset = new SFVec3f("exposedField","offset",0,0,0,this);
			// The three eventOut fields are built without a default value argument.
			isActive = new SFBool("eventOut","isActive",this);
			trackPoint_changed = new SFVec3f("eventOut","trackPoint_changed",this);
			translation_changed = new SFVec3f("eventOut","translation_changed",this);
			this.VrmlDatatype=VrmlDef.PlaneSensor;
		}

		/// <summary>
		/// The keys match the field names given in init.
		/// </summary>
		public override Hashtable ToCollection() {		
			Hashtable c = new Hashtable();
			c.Add("autoOffset", autoOffset);
			c.Add("enabled", enabled);
			c.Add("maxPosition", maxPosition);
			c.Add("minPosition", minPosition);
			c.Add("offset", offset);
			c.Add("isActive", isActive);
			c.Add("trackPoint_changed", trackPoint_changed);
			c.Add("translation_changed", translation_changed);
			return c;
		}

	}
}
