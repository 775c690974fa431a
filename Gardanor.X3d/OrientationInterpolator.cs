/*
 * Holds the fields of an orientation interpolator. init creates set_fraction as an eventIn, key
 * and keyValue as exposedFields and value_changed as an eventOut, and ToCollection maps each by
 * name. No interpolation is computed here; the class only stores these values for reading and
 * export.
 */
namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for OrientationInterpolator.
	/// </summary>
	public class OrientationInterpolator : SFNode
	{
		public OrientationInterpolator(SFNode predecessor,ParentNode World):base(predecessor,World)
		{
			init();
		}

		public SFFloat set_fraction;
		public MFFloat key;
		public MFRotation keyValue;
		public SFRotation value_changed;
		public void init()
		{
			VrmlDatatype=VrmlDef.OrientationInterpolator;
			name="OrientationInterpolator";
			set_fraction=new SFFloat("eventIn","set_fraction",this);
			key=new MFFloat("exposedField","key",this);
			keyValue=new MFRotation("exposedField","keyValue",this);
			value_changed=new SFRotation("eventOut","value_changed",this);
		}

		public override System.Collections.Hashtable ToCollection()
		{
			System.Collections.Hashtable h;
			h=new System.Collections.Hashtable();
			h.Add("set_fraction",set_fraction);
			h.Add("key",key);
			h.Add("keyValue",keyValue);
			h.Add("value_changed",value_changed);
			return h;
		}
	}
}
