namespace Gardanor.X3d
{
	/// <summary>
	/// A line between two points kept as text; both points exist from the start, so their
	/// coordinates can be set one by one.
	/// </summary>
	public struct LineAsString {
		public PointAsStrings point1;
		public PointAsStrings point2;
	}
}
