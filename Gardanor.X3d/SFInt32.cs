using System;

namespace Gardanor.X3d
{
	/// <summary>
	/// The SFInt32 VRML datatype. Holds 1 integer value.
	/// </summary>
	public class SFInt32 : VRMLDatatype
	{
		public int value;

		public SFInt32()
		{
			VrmlDatatype = VrmlDef.SFInt32;
		}

		public SFInt32(string type, string name, int value, SFNode parent)
			: base(type, name, parent)
		{
			VrmlDatatype = VrmlDef.SFInt32;
			this.value = value;
		}

		public static explicit operator int(SFInt32 i)
		{
			return i.value;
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
					this.value = int.Parse(new StringParser(value).FirstIdentifier(), SceneGraph.X3dNumberFormatInfo);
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
