/*
 * Declares a ScalarInterpolator node. The constructor runs init, which creates the set_fraction
 * input, the key and keyValue float lists and the single-float value_changed output, each owned by
 * this node. ToCollection lists them by field name, and interpolation itself is not computed here.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for JdsScalar interpolator node implementation class
	/// </summary>
	public class ScalarInterpolator : SFNode
	{
		public SFFloat set_fraction = null;
		public MFFloat key = null;
		public MFFloat keyValue = null;
		public SFFloat value_changed = null;

		public ScalarInterpolator(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			init();
		}

		// init Node
		public void
			init()
		{
			VrmlDatatype = VrmlDef.ScalarInterpolator;
			name = "ScalarInterpolator";
			set_fraction = new SFFloat("eventIn", "set_fraction", this);
			key = new MFFloat("exposedField", "key", this);
			keyValue = new MFFloat("exposedField", "keyValue", this);
			value_changed = new SFFloat("eventOut", "value_changed", this);
		}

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
