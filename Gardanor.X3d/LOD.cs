/*
 * Holds a level-of-detail group: child nodes in level, a center point and a range list. FieldClone
 * gives each copy its own field objects and a new unique name.
 */
using System.Collections;

using System.Windows.Forms;


namespace Gardanor.X3d
{
	public class LOD : SFNode
	{

		public MFNode level;
		public SFVec3f center;
		public MFFloat range;
		
		public LOD(SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}
		
		public void init() {
			name="LOD";
			// This MFNode constructor takes no parent node, so predecessor is set on the next line
			// to link the field back to this node.
			level = new MFNode("exposedField","level");
			level.predecessor = this;
			center = new SFVec3f("field","center",0,0,0, this);
			range = new MFFloat("field","range",this);
			this.VrmlDatatype=VrmlDef.LOD;
		}

		public override Hashtable ToCollection() {		
			Hashtable c = new Hashtable();
			c.Add("level", level);
			c.Add("center", center);
			c.Add("range", range);
			return c;
		}	
		
		/// <summary>
		/// Does a deep copy of the level subnode
		/// </summary>
		/// <returns>A deep copy of all fields</returns>
		public override VRMLDatatype FieldClone() {
			LOD ret;
			// MemberwiseClone shares every reference, so each field is then replaced with the
			// result of its own FieldClone.
			ret = (LOD) this.MemberwiseClone();
			ret.level = (MFNode) level.FieldClone();
			ret.center = (SFVec3f) center.FieldClone();
			ret.range = (MFFloat) range.FieldClone();
			ret.UniqueName = VrmlUtil.GetUniqueName();
			return ret;
		}
	}
}
