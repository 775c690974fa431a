using System.Collections;

namespace Gardanor.X3d {
	/// <summary>
	/// Renders a Box
	/// </summary>
	public class Box : GeometryNode {

		public SFVec3f size;

		public Box(SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}

		public void init() {
			this.VrmlDatatype=VrmlDef.Box;
			name="Box";
			size = new SFVec3f("field","size",2,2,2,this);
		}

		/// <summary>
		/// Returns the size of the Box Bounding Box
		/// Center is around 0,0,0
		/// </summary>
		/// <returns>BoundingBox</returns>
		public override MFVec3f GetBoundingBox() {
			MFVec3f box = new MFVec3f();
			SFVec3f min=new SFVec3f();
			SFVec3f max=new SFVec3f();
			max.x=size.x;
			max.y=size.y;
			max.z=size.z;
			box.Add(min);
			box.Add(max);
			return box;
		}

		public override Hashtable ToCollection() {
			Hashtable c = new Hashtable();
			c.Add("size", size);
			return c;
		}
	}
}
