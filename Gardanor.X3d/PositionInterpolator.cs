/*
 * Declares the PositionInterpolator node as four typed fields: an incoming fraction, the key list,
 * the matching 3D key values and the outgoing position. The constructor fills them through init,
 * and ToCollection returns them keyed by the names given to their constructors.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Interpolator node that gives a 3D position for a fraction between the keys.
	/// </summary>
	public class PositionInterpolator : SFNode
	{
		/// <summary>
		/// Null only until the constructor's call to init replaces it.
		/// </summary>
		public SFFloat set_fraction = null;
		public MFFloat key = null;
		public MFVec3f keyValue = null;
		public SFVec3f value_changed = null;

		public PositionInterpolator(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			init();
		}

		public void init()
		{
			VrmlDatatype = VrmlDef.PositionInterpolator;
			name = "PositionInterpolator";
			set_fraction = new SFFloat("eventIn", "set_fraction", this);
			key = new MFFloat("exposedField", "key", this);
			keyValue = new MFVec3f("exposedField", "keyValue", this);
			value_changed = new SFVec3f("eventOut", "value_changed", this);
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
