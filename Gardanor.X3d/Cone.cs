using System.Collections;



using System.Windows.Forms;


namespace Gardanor.X3d {	/// <summary>
	/// Renders a Cone
	/// </summary>
	public class Cone : GeometryNode {
		
		public SFFloat bottomRadius;
		public SFFloat height;
		public SFBool side;
		public SFBool bottom;
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="World">Node container is contained in</param>
		public Cone(SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}

		public void init() {
			this.VrmlDatatype=VrmlDef.Cone;
			name="Cone";
			bottomRadius = new SFFloat("field","bottomRadius",1,this);
			height = new SFFloat("field","height",2,this);
			side = new SFBool("field","side",true,this);
			bottom = new SFBool("field","bottom",true,this);
		}

		/// <summary>
		/// Returns the maximum size of the Cone Bounding Box
		/// Conter is around 0,0,0
		/// </summary>
		/// <returns>BoundingBox</returns>
		public override MFVec3f GetBoundingBox() {
			// The box runs from the origin to the full extents, not from -half to +half.
			MFVec3f box = new MFVec3f();
			SFVec3f min=new SFVec3f();
			SFVec3f max=new SFVec3f();
			// The width is the diameter; with the defaults the box is 2 by 2 by 2.
			max.x=(float)(2.0*(double) bottomRadius); 
			// The casts rely on SFFloat converting to double.
			max.y=(float)(double)height;
			max.z=(float)(2.0*(double)bottomRadius);			
			box.Add(min);
			box.Add(max);
			return box;
		}

		public override Hashtable ToCollection() {		
			Hashtable c = new Hashtable();
			c.Add("bottomRadius", bottomRadius);
			c.Add("height", height);
			c.Add("side", side);
			c.Add("bottom", bottom);
			return c;
		}	
	}
}
