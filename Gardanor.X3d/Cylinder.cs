/*
 * Describes a cylinder as typed fields. The constructor's init builds each field with its default
 * and this node as parent, GetBoundingBox derives a box from radius and height, and ToCollection
 * returns the fields keyed by their VRML names.
 */
using System.Collections;

namespace Gardanor.X3d {
	/// <summary>
	/// Renders a Cylinder
	/// </summary>
	public class Cylinder : GeometryNode {

		public SFBool bottom;
		public SFFloat height;
		public SFFloat radius;
		public SFBool side;
		public SFBool top;

		public Cylinder(SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}

		public void init() {
			this.VrmlDatatype=VrmlDef.Cylinder;
			name="Cylinder";
			bottom = new SFBool("field","bottom",true,this);
			height = new SFFloat("field","height",2,this);
			radius = new SFFloat("field","radius",1,this);
			side = new SFBool("field","side",true,this);
			top = new SFBool("field","top",true,this);
		}

		/// <summary>
		/// Returns the maximum size of the Cylinder Bounding Box
		/// Center is around 0,0,0
		/// </summary>
		/// <returns>BoundingBox</returns>
		public override MFVec3f GetBoundingBox() {
			MFVec3f box = new MFVec3f();
			SFVec3f min=new SFVec3f();
			SFVec3f max=new SFVec3f();
			// The box always covers the full cylinder, whatever top, bottom and side say; radius 1
			// and height 2 give a size of 2, 2, 2.
			max.x=(float)(2.0*(double)radius);
			max.y=(float)(double)height;
			max.z=(float)(2.0*(double)radius);
			box.Add(min);
			box.Add(max);
			return box;
		}

		public override Hashtable ToCollection() {
			Hashtable c = new Hashtable();
			c.Add("bottom", bottom);
			c.Add("height", height);
			c.Add("radius", radius);
			c.Add("side", side);
			c.Add("top", top);
			return c;
		}
	}
}
