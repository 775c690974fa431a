namespace Gardanor.X3d
{
	/// <summary>
	/// The SFString VRML datatype. Holds 1 string, kept without its surrounding quotes.
	/// </summary>
	public class SFString : VRMLDatatype
	{
		public string value = "";

		public SFString()
		{
			VrmlDatatype = VrmlDef.SFString;
		}

		public SFString(string type, string name, string value, SFNode parent)
			: base(type, name, parent)
		{
			VrmlDatatype = VrmlDef.SFString;
			this.value = value;
		}

		/// <summary>
		/// As in MFString, a value that already contains a quote is written unchanged; any other
		/// value is wrapped in quotes.
		/// </summary>
		public override string FieldString
		{
			get
			{
				if (isflag)
					return "IS " + isname;
				else if (value.IndexOf("\"") != -1)
					return value;
				else
					return "\"" + value + "\"";
			}
			set
			{
				string s = value.Trim();
				if (s.Length >= 2 && s.StartsWith("\"") && s.EndsWith("\""))
					s = s.Substring(1, s.Length - 2);
				this.value = s;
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
