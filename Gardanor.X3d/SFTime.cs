using System;

namespace Gardanor.X3d
{
	/// <summary>
	/// The SFTime VRML datatype. Holds 1 time value in seconds.
	/// </summary>
	public class SFTime : VRMLDatatype
	{
		public double value;

		public SFTime(string type, string name, SFNode parent)
			: base(type, name, parent)
		{
			VrmlDatatype = VrmlDef.SFTime;
		}

		public SFTime(string type, string name, double value, SFNode parent)
			: base(type, name, parent)
		{
			VrmlDatatype = VrmlDef.SFTime;
			this.value = value;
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
