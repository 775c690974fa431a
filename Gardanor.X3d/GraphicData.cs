namespace Gardanor.X3d
{
	/// <summary>
	/// Render-side data a viewer may hang on a node (SFNode.GData); this model itself stores
	/// nothing in it.
	/// </summary>
	public class GraphicData
	{
		public GraphicData()
		{
		}
	}
}
