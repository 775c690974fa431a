namespace Gardanor.X3d
{
	/// <summary>
	/// A point whose coordinates are kept as text, since they may hold @ variables that are
	/// replaced later. A coordinate that was not given stays null.
	/// </summary>
	public struct PointAsStrings {
		public string x;
		public string y;
		public string z;
	}
}
