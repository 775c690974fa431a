using System;
namespace Gardanor.X3d
{
	/// <summary>
	/// A plain value copy of the three coordinates with no field identity, parent node or routes.
	/// </summary>
	public struct SmallSFVec3f {
		public double x;
		public double y;
		public double z;

		public SmallSFVec3f (SmallSFVec3f other) {
			this.x = other.x;
			this.y = other.y;
			this.z = other.z;
		}

		public SmallSFVec3f (double x, double y, double z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// 0 is x, 1 is y and 2 is z; any other index throws.
		/// </summary>
		public double this[int i] {
			get {
				switch (i) {
					case 0: return x;
					case 1: return y;
					case 2: return z;
				}
				throw new IndexOutOfRangeException();
			}
		}
	}


	public class SFVec3f : VRMLDatatype
	{
		public double x;
		public double y;
		public double z;

		/// <summary>
		/// Create a new SFVec3f containing (0 0 0) as the value.
		/// </summary>
		public SFVec3f() 
		{
			VrmlDatatype = VrmlDef.SFVec3f;
		}
		/// <summary>
		/// Like SFColor(SmallSFColor), type, name and parent stay at the base default.
		/// </summary>
		public SFVec3f(SmallSFVec3f other) 
		{
			VrmlDatatype = VrmlDef.SFVec3f;
			this.x = other.x;
			this.y = other.y;
			this.z = other.z;
		}
		/// <summary>
		/// Copies only the value of other.
		/// </summary>
		public SFVec3f(SFVec3f other) 
		{
			VrmlDatatype = VrmlDef.SFVec3f;
			this.x = other.x;
			this.y = other.y;
			this.z = other.z;
		}
		public SFVec3f(string type, string name, SFNode parent)
			:base (type, name, parent) 
		{
			VrmlDatatype = VrmlDef.SFVec3f;
		}
		public SFVec3f(string type, string name, double x, double y, double z, SFNode parent)
			:base (type, name, parent) 
		{
			VrmlDatatype = VrmlDef.SFVec3f;
			this.x = x;
			this.y = y;
			this.z = z;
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
					return x.ToString(SceneGraph.X3dNumberFormatInfo)+" "+y.ToString(SceneGraph.X3dNumberFormatInfo)+" "+z.ToString(SceneGraph.X3dNumberFormatInfo);
			}
			set 
			{
				FromStringParser(new StringParser(value));
			}
		}

		/// <summary>
		/// Reads three numbers. A number that does not parse stops the reading and keeps the
		/// components from there on; changed is set and routes fire anyway.
		/// </summary>
		public override void FromStringParser(StringParser sp) 
		{
			try 
			{
				x = double.Parse(sp.NextIdentifier(),SceneGraph.X3dNumberFormatInfo);
				y = double.Parse(sp.NextIdentifier(),SceneGraph.X3dNumberFormatInfo);
				z = double.Parse(sp.NextIdentifier(),SceneGraph.X3dNumberFormatInfo);
			} 
			catch (Exception) {}
			changed = true;
			UseRoutes();
		}

		public SmallSFVec3f ToSmallSFVec3f () {
			SmallSFVec3f result;
			result.x = x;
			result.y = y;
			result.z = z;
			return result;
		}

		public override int NoFields { get { return 3; }}
	}
}
