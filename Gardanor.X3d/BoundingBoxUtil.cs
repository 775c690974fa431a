using System;

namespace Gardanor.X3d {
	/// <summary>
	/// Bounding boxes of whole subtrees, in the form every GeometryNode.GetBoundingBox uses: an
	/// MFVec3f holding center, then size.
	/// </summary>
	public class BoundingBoxUtil {
		/// <summary>
		/// A geometry node (or Shape) gives its own box. Any other node gives the box around the
		/// boxes of its subnodes, moved through Transform.Apply for a Transform. A node with no
		/// geometry below it gives null.
		/// </summary>
		public static MFVec3f GetBoundingBox(SFNode node) {
			if (node == null)
				return null;
			if (node is GeometryNode)
				return ((GeometryNode)node).GetBoundingBox();

			bool first = true;
			SmallSFVec3f min = new SmallSFVec3f();
			SmallSFVec3f max = new SmallSFVec3f();
			foreach (SFNode sub in VrmlUtil.GetSubNodes(node)) {
				MFVec3f box = GetBoundingBox(sub);
				if (box == null || box.vec3flist.Count < 2)
					continue;
				SmallSFVec3f c = box.vec3flist[0];
				SmallSFVec3f s = box.vec3flist[1];
				// All eight corners are taken, so a rotating Transform still encloses the box.
				for (int i = 0; i < 8; i++) {
					SmallSFVec3f p = new SmallSFVec3f(c.x + s.x / 2, c.y + s.y / 2, c.z + s.z / 2);
					if ((i & 1) == 0)
						p.x = c.x - s.x / 2;
					if ((i & 2) == 0)
						p.y = c.y - s.y / 2;
					if ((i & 4) == 0)
						p.z = c.z - s.z / 2;
					if (node.VrmlDatatype == VrmlDef.Transform)
						p = ((Transform)node).Apply(p);
					if (first) {
						min = p;
						max = p;
						first = false;
					} else {
						min.x = Math.Min(min.x, p.x); max.x = Math.Max(max.x, p.x);
						min.y = Math.Min(min.y, p.y); max.y = Math.Max(max.y, p.y);
						min.z = Math.Min(min.z, p.z); max.z = Math.Max(max.z, p.z);
					}
				}
			}
			if (first)
				return null;

			MFVec3f result = new MFVec3f();
			result.Add((max.x + min.x) / 2, (max.y + min.y) / 2, (max.z + min.z) / 2);
			result.Add(max.x - min.x, max.y - min.y, max.z - min.z);
			return result;
		}
	}
}
