namespace Gardanor.X3d
{
	/// <summary>
	/// Base of the multi-value field types. Each subclass keeps its own list and reports its size
	/// through lenght (spelt so by every caller).
	/// </summary>
	public class MFDatatype : VRMLDatatype
	{
		public MFDatatype()
		{
			VrmlDatatype = VrmlDef.MFDatatype;
		}

		public MFDatatype(string type, string name)
			: base(type, name)
		{
			VrmlDatatype = VrmlDef.MFDatatype;
		}

		public MFDatatype(string type, string name, SFNode parent)
			: base(type, name, parent)
		{
			VrmlDatatype = VrmlDef.MFDatatype;
		}

		/// <summary>
		/// Number of entries; the base holds none.
		/// </summary>
		public virtual int lenght
		{
			get { return 0; }
		}
	}
}
