using System;

namespace Gardanor.X3d
{
	/// <summary>
	/// The SFFloat VRML datatype. Holds 1 floating point value.
	/// </summary>
	public class SFFloat : VRMLDatatype
	{
		public double value;

		public SFFloat()
		{
			VrmlDatatype = VrmlDef.SFFloat;
		}

		public SFFloat(string type, string name, SFNode parent)
			: base(type, name, parent)
		{
			VrmlDatatype = VrmlDef.SFFloat;
		}

		public SFFloat(string type, string name, double value, SFNode parent)
			: base(type, name, parent)
		{
			VrmlDatatype = VrmlDef.SFFloat;
			this.value = value;
		}

		public static explicit operator double(SFFloat f)
		{
			return f.value;
		}

		public override string FieldString
		{
			get
			{
				if (isflag)
					return "IS " + isname;
				else
					return value.ToString(SceneGraph.X3dNumberFormatInfo);
			}
			set
			{
				// Text that does not parse keeps the old value; changed is set and routes fire
				// anyway.
				try
				{
					this.value = double.Parse(new StringParser(value).FirstIdentifier(), SceneGraph.X3dNumberFormatInfo);
				}
				catch (Exception) {}
				changed = true;
				UseRoutes();
			}
		}

		public override int NoFields
		{
			get { return 1; }
		}
	}
}
