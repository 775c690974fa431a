using System;
namespace Gardanor.X3d
{
	/// <summary>
	/// A plain value copy of the three channels with no field identity, parent node or routes.
	/// </summary>
	public struct SmallSFColor {
		public decimal red;
		public decimal green;
		public decimal blue;

		public SmallSFColor (SmallSFColor other) {
			this.red   = other.red;
			this.green = other.green;
			this.blue  = other.blue;
		}

		public SmallSFColor (decimal red, decimal green, decimal blue) {
			this.red   = red;
			this.green = green;
			this.blue  = blue;
		}
	}


	public class SFColor : VRMLDatatype
	{
		public decimal red;
		public decimal green;
		public decimal blue;

		/// <summary>
		/// Create a new SFColor containing (1.0 1.0 1.0) as the value.
		/// </summary>
		public SFColor() 
		{
			VrmlDatatype = VrmlDef.SFColor;
			init();
		}
		/// <summary>
		/// This constructor leaves type, name and parent to the base default and does not call
		/// init, so the channels are taken only from other.
		/// </summary>
		public SFColor(SmallSFColor other) 
		{
			VrmlDatatype = VrmlDef.SFColor;
			this.red   = other.red;
			this.green = other.green;
			this.blue  = other.blue;
		}
		/// <summary>
		/// Create a new SFColor object
		///
		/// Create a new color object and assign the supplied
		/// name or type to it.
		/// </summary>
		public SFColor(string type, string name, decimal red, decimal green, decimal blue, SFNode parent)
			:base (type, name, parent) 
		{
			VrmlDatatype = VrmlDef.SFColor;
			this.red   = red;
			this.green = green;
			this.blue  = blue;
		}

		protected void init () {
			red   = 1;
			green = 1;
			blue  = 1;
		}

		/// <summary>
		/// Create a new SFColor object
		///
		/// Create a new color object and assign the supplied
		/// name or type to it.
		/// </summary>
		public SFColor(string type, string name, SFNode parent)
			:base (type, name, parent) 
		{
			VrmlDatatype = VrmlDef.SFColor;
			init();
		}

		/// <summary>
		/// Create a new SFColor object with a string (reading values from file)
		/// </summary>
		public SFColor(string type, string name, string entries)
			: base (type, name) 
		{
			VrmlDatatype = VrmlDef.SFColor;
			// An empty string gives black (0 0 0), unlike the parameterless constructors that give
			// white through init.
			if (entries == "") 
			{
				red = green = blue = 0;
			} 
			else 
			{
				StringParser sp = new StringParser(entries);
				// This constructor does not catch errors: a malformed or short entry string throws
				// from decimal.Parse.
				red   = decimal.Parse(sp.FirstIdentifier(),SceneGraph.X3dNumberFormatInfo);
				green = decimal.Parse(sp.NextIdentifier(),SceneGraph.X3dNumberFormatInfo);
				blue  = decimal.Parse(sp.NextIdentifier(),SceneGraph.X3dNumberFormatInfo);
			}
			// Values read from a file count as unchanged, unlike FromStringParser, which always
			// marks the field changed.
			changed = false;
		}
		
		/// <summary>
		/// Return the X3D compatiblity string
		/// </summary>
		public override string FieldString
		{
			get
			{
				if (isflag)
					return "IS "+isname;
				else
					return red.ToString(SceneGraph.X3dNumberFormatInfo)+" "+green.ToString(SceneGraph.X3dNumberFormatInfo)+" "+blue.ToString(SceneGraph.X3dNumberFormatInfo);
			}
			set 
			{
				FromStringParser(new StringParser(value));
			}
		}
		
		/// <summary>
		/// When the value is changed through this node, update certain
		/// routes value.
		/// </summary>
		public override void FromStringParser(StringParser sp) 
		{
			string txtsp = sp.NextIdentifier();
			try 
			{
				red   = decimal.Parse(txtsp,SceneGraph.X3dNumberFormatInfo);
				txtsp = sp.NextIdentifier();
				// A comma between channels is skipped, so both "1 0.5 0" and "1 , 0.5 , 0" are
				// accepted.
				if (txtsp == ",") txtsp = sp.NextIdentifier();
				green = decimal.Parse(txtsp,SceneGraph.X3dNumberFormatInfo);
				txtsp = sp.NextIdentifier();
				if (txtsp == ",") txtsp = sp.NextIdentifier();
				blue  = decimal.Parse(txtsp,SceneGraph.X3dNumberFormatInfo);
			} 
			catch (Exception) {}
			changed = true;
			UseRoutes();
		}

		public SmallSFColor ToSmallSFColor () {
			SmallSFColor result;
			result.red   = red;
			result.green = green;
			result.blue  = blue;
			return result;
		}

		/// <summary>
		/// An index outside 0..2 returns a new SFFloat left at its default value instead of
		/// throwing.
		/// </summary>
		public override VRMLDatatype GetSubfield (int index) {
			SFFloat result = new SFFloat();
			if (index == 0) {
				result.value = (double) red;
			} else if (index == 1) {
				result.value = (double) green;
			} else if (index == 2) {
				result.value = (double) blue;
			}
			return result;
		}
		public override int NoFields { get { return 3; }}
	}
}
