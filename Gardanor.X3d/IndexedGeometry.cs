/*
 * Base for geometry described by a coordinate list plus an index list. init creates the
 * set_coordIndex input, a Coordinate child node and the coordIndex field. GetBoundingBox scans the
 * coordinates, restricted to those that coordIndex references when it has entries, and caches the
 * result as a two-entry MFVec3f of center then size. The cached box is reused until the coordinate
 * node or the index list reports a change.
 */
using System;

namespace Gardanor.X3d
{
	/// <summary>
	/// Geometry with IndexedSet
	/// </summary>
	public class IndexedGeometry : GeometryNode
	{
		public MFInt32 set_coordIndex = null;
		public SFNode coord = null;
		public MFInt32 coordIndex = null;
		/// <summary>
		/// Cached result of GetBoundingBox; null until the first computation.
		/// </summary>
		protected MFVec3f boundingBox = null;

		public IndexedGeometry(SFNode predecessor, ParentNode World)
			: base(predecessor, World)
		{
			init();
		}

		/// <summary>
		/// This runs from the base constructor, so an override in a derived class executes before
		/// that class's own constructor body.
		/// </summary>
		public virtual void init()
		{

			set_coordIndex = new MFInt32("eventIn", "set_coordIndex", this);
			this.coord = new Coordinate(this, World);
			coordIndex = new MFInt32("field", "coordIndex", this);
		}

		/// <summary>
		/// return the boundingbox for this geometry as MFVec3f with
		/// Boundingbox center and size as SFVec3f
		/// only works with Shape
		/// </summary>
		/// <returns>Bondingbox als Array von vec3f Elementen</returns>
		public override MFVec3f GetBoundingBox()
		{

			// Without a coordinate node there is nothing to measure, so the result is null rather
			// than an empty box.
			if (coord == null)
				return null;

			// The previous box is returned only while neither coord nor coordIndex is flagged as
			// changed; this method does not clear those flags itself.
			if ((boundingBox != null) && !coord.Changed && !coordIndex.Changed)
				return boundingBox;

			boundingBox = new MFVec3f();
			SFVec3f center = new SFVec3f();
			SFVec3f size = new SFVec3f();
			double minx = 0, miny = 0, minz = 0;
			double maxx = 0, maxy = 0, maxz = 0;
			// first stays true until a point is accepted; that point sets both min and max, so the
			// box starts from real data and not from the zero initial values.
			bool first = true;

			// When indices exist, only the points they reference count. Indices that are -1 (face
			// separators) or out of range are skipped; the first valid one starts the box.
			if ((coordIndex != null) && coordIndex.sfint32_list.Count > 0)
			{
				foreach (int a in coordIndex.sfint32_list)
				{
					// Example: indices [0, 2, -1] over points (0,0,0), (5,5,5), (2,4,6) start the
					// box at point 0, widen max to (2,4,6) with point 2 and skip -1; point 1 is
					// never looked at.
					if (first && (a > -1) && (a < ((Coordinate)coord).point.vec3flist.Count))
					{
						minx = ((Coordinate)coord).point.vec3flist[a].x;
						miny = ((Coordinate)coord).point.vec3flist[a].y;
						minz = ((Coordinate)coord).point.vec3flist[a].z;
						maxx = ((Coordinate)coord).point.vec3flist[a].x;
						maxy = ((Coordinate)coord).point.vec3flist[a].y;
						maxz = ((Coordinate)coord).point.vec3flist[a].z;
						first = false;
					}
					else
					{
						if ((a > -1) && (a < ((Coordinate)coord).point.vec3flist.Count))
						{
							if (minx > ((Coordinate)coord).point.vec3flist[a].x) { minx = ((Coordinate)coord).point.vec3flist[a].x; }
							if (miny > ((Coordinate)coord).point.vec3flist[a].y) { miny = ((Coordinate)coord).point.vec3flist[a].y; }
							if (minz > ((Coordinate)coord).point.vec3flist[a].z) { minz = ((Coordinate)coord).point.vec3flist[a].z; }
							if (maxx < ((Coordinate)coord).point.vec3flist[a].x) { maxx = ((Coordinate)coord).point.vec3flist[a].x; }
							if (maxy < ((Coordinate)coord).point.vec3flist[a].y) { maxy = ((Coordinate)coord).point.vec3flist[a].y; }
							if (maxz < ((Coordinate)coord).point.vec3flist[a].z) { maxz = ((Coordinate)coord).point.vec3flist[a].z; }
						}
					}
				}
			}
			else
			{
				// With no indices, every stored point counts.
				for (int a = 0; a < ((Coordinate)coord).point.vec3flist.Count; a++)
				{
					if (first)
					{
						minx = ((Coordinate)coord).point.vec3flist[a].x;
						miny = ((Coordinate)coord).point.vec3flist[a].y;
						minz = ((Coordinate)coord).point.vec3flist[a].z;
						maxx = ((Coordinate)coord).point.vec3flist[a].x;
						maxy = ((Coordinate)coord).point.vec3flist[a].y;
						maxz = ((Coordinate)coord).point.vec3flist[a].z;
						first = false;
					}
					else
					{
						if (minx > ((Coordinate)coord).point.vec3flist[a].x) { minx = ((Coordinate)coord).point.vec3flist[a].x; }
						if (miny > ((Coordinate)coord).point.vec3flist[a].y) { miny = ((Coordinate)coord).point.vec3flist[a].y; }
						if (minz > ((Coordinate)coord).point.vec3flist[a].z) { minz = ((Coordinate)coord).point.vec3flist[a].z; }
						if (maxx < ((Coordinate)coord).point.vec3flist[a].x) { maxx = ((Coordinate)coord).point.vec3flist[a].x; }
						if (maxy < ((Coordinate)coord).point.vec3flist[a].y) { maxy = ((Coordinate)coord).point.vec3flist[a].y; }
						if (maxz < ((Coordinate)coord).point.vec3flist[a].z) { maxz = ((Coordinate)coord).point.vec3flist[a].z; }
					}
				}
			}

			// Center is the midpoint and size the extent on each axis; min (0,0,0) and max (2,4,6)
			// give center (1,2,3) and size (2,4,6). If no point was accepted, both stay zero.
			center.x = (float)(maxx + minx) / 2f;
			center.y = (float)(maxy + miny) / 2f;
			center.z = (float)(maxz + minz) / 2f;
			size.x = (float)(maxx - minx);
			size.y = (float)(maxy - miny);
			size.z = (float)(maxz - minz);

			// The entries are added in the order center, then size.
			boundingBox.Add(new SFVec3f[] { center });
			boundingBox.Add(new SFVec3f[] { size });

			return boundingBox;
		}
	}
}
