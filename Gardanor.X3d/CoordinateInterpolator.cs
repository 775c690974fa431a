/*
 * Declares a CoordinateInterpolator node. The constructor's init call creates the set_fraction
 * input, the key and keyValue lists and the value_changed output, each bound to this node.
 * ToCollection returns them keyed by field name, and no interpolation is computed in this class.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for CoordinateInterpolator node implementation class
	/// </summary>
	public class CoordinateInterpolator : SFNode
	{
		public SFFloat set_fraction = null;
		public MFFloat key = null;
		public MFVec3f keyValue = null;
		public MFVec3f value_changed = null;

		public CoordinateInterpolator(SFNode predecessor, ParentNode World)
			: base(predecessor, World)
		{
			init();
		}

		// init Node
		public void
			init()
		{
			name = "CoordinateInterpolator";
			VrmlDatatype = VrmlDef.CoordinateInterpolator;
			set_fraction = new SFFloat("eventIn", "set_fraction", this);

			key = new MFFloat("exposedField", "key", this);
			keyValue = new MFVec3f("exposedField", "keyValue", this);
			value_changed = new MFVec3f("eventOut", "value_changed", this);
		}
		/// <summary>
		/// Each call returns a new table holding the node's own field objects, not copies of them.
		/// </summary>
		public override Hashtable ToCollection()
		{
			Hashtable ret = new Hashtable();


			ret.Add("set_fraction", set_fraction);
			ret.Add("key", key);
			ret.Add("keyValue", keyValue);
			ret.Add("value_changed", value_changed);
			return ret;
		}
	}
}
