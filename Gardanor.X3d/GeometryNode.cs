namespace Gardanor.X3d
{
	/// <summary>
	/// Base of the nodes that have a bounding box (geometry nodes and Shape).
	/// </summary>
	public class GeometryNode : SFNode
	{
		public GeometryNode(SFNode predecessor, ParentNode World)
			: base(predecessor, World)
		{
		}

		/// <summary>
		/// return the boundingbox for this geometry as MFVec3f with
		/// Boundingbox center and size as SFVec3f
		/// </summary>
		/// <returns>null here: a node without a geometry of its own has no box</returns>
		public virtual MFVec3f GetBoundingBox()
		{
			return null;
		}
	}
}
