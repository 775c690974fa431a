using System;
namespace Gardanor.X3d
{
	/// <summary>
	/// A plain value copy of the two coordinates with no field identity, parent node or routes.
	/// </summary>
	public struct SmallSFVec2f {
		public double x;
		public double y;

		public SmallSFVec2f (SmallSFVec2f other) {
			this.x = other.x;
			this.y = other.y;
		}
	}


	public class SFVec2f : VRMLDatatype
	{
		public double x;
		public double y;

		/// <summary>
		/// Create a new SFVec2f containing (0 0) as the value.
		/// </summary>
		public SFVec2f() 
		{
			VrmlDatatype = VrmlDef.SFVec2f;
		}
		/// <summary>
		/// Like SFColor(SmallSFColor), type, name and parent stay at the base default.
		/// </summary>
		public SFVec2f(SmallSFVec2f other) 
		{
			VrmlDatatype = VrmlDef.SFVec2f;
			this.x = other.x;
			this.y = other.y;
		}
		public SFVec2f(string type, string name, double x, double y, SFNode parent)
			:base (type, name, parent) 
		{
			VrmlDatatype = VrmlDef.SFVec2f;
			this.x = x;
			this.y = y;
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
					return x.ToString(SceneGraph.X3dNumberFormatInfo)+" "+y.ToString(SceneGraph.X3dNumberFormatInfo);
			}
			set 
			{
				FromStringParser(new StringParser(value));
			}
		}

		/// <summary>
		/// Reads two numbers. A number that does not parse stops the reading; changed is set and
		/// routes fire anyway.
		/// </summary>
		public override void FromStringParser(StringParser sp) 
		{
			try 
			{
				x = double.Parse(sp.NextIdentifier(),SceneGraph.X3dNumberFormatInfo);
				y = double.Parse(sp.NextIdentifier(),SceneGraph.X3dNumberFormatInfo);
			} 
			catch (Exception) {}
			changed = true;
			UseRoutes();
		}

		public SmallSFVec2f ToSmallSFVec2f () {
			SmallSFVec2f result;
			result.x = x;
			result.y = y;
			return result;
		}

		public override int NoFields { get { return 2; }}
	}
}
