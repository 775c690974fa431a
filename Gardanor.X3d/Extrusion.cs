/*
 * Holds an extrusion's interface as field objects, each parented to this node: init fills the
 * defaults and ToCollection returns every field keyed by its VRML name. The class keeps
 * GeometryNode's GetBoundingBox, which returns null, so BoundingBoxUtil leaves an extrusion out of
 * its parent's box.
 */
using System.Collections;

namespace Gardanor.X3d {
	/// <summary>
	/// Renders an Extrusion: the crossSection swept along the spine
	/// </summary>
	public class Extrusion : GeometryNode {

		/// <summary>
		/// The set_ eventIns are separate objects from the fields of the same name, and no code
		/// here copies one into the other.
		/// </summary>
		public MFVec2f set_crossSection;
		public MFRotation set_orientation;
		public MFVec2f set_scale;
		public MFVec3f set_spine;
		public SFBool beginCap;
		public SFBool ccw;
		public SFBool convex;
		public SFFloat creaseAngle;
		public MFVec2f crossSection;
		public SFBool endCap;
		public MFRotation orientation;
		public MFVec2f scale;
		public SFBool solid;
		public MFVec3f spine;

		public Extrusion(SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}

		public void init() {
			this.VrmlDatatype=VrmlDef.Extrusion;
			name="Extrusion";
			set_crossSection = new MFVec2f("eventIn","set_crossSection",this);
			set_orientation = new MFRotation("eventIn","set_orientation",this);
			set_scale = new MFVec2f("eventIn","set_scale",this);
			set_spine = new MFVec3f("eventIn","set_spine",this);
			beginCap = new SFBool("field","beginCap",true,this);
			ccw = new SFBool("field","ccw",true,this);
			convex = new SFBool("field","convex",true,this);
			creaseAngle = new SFFloat("field","creaseAngle",0,this);
			// The default cross section is a 2 by 2 square around the origin, closed by repeating
			// its first point; swept along the default spine it gives a prism 1 high.
			crossSection = new MFVec2f("field","crossSection","[1 1, 1 -1, -1 -1, -1 1, 1 1]",this);
			endCap = new SFBool("field","endCap",true,this);
			orientation = new MFRotation("field","orientation",this);
			orientation.Add(0,0,0,1);
			scale = new MFVec2f("field","scale","[1 1]",this);
			solid = new SFBool("field","solid",true,this);
			spine = new MFVec3f("field","spine",this);
			spine.Add(0,0,0);
			spine.Add(0,1,0);
		}

		public override Hashtable ToCollection() {
			Hashtable c = new Hashtable();
			c.Add("set_crossSection", set_crossSection);
			c.Add("set_orientation", set_orientation);
			c.Add("set_scale", set_scale);
			c.Add("set_spine", set_spine);
			c.Add("beginCap", beginCap);
			c.Add("ccw", ccw);
			c.Add("convex", convex);
			c.Add("creaseAngle", creaseAngle);
			c.Add("crossSection", crossSection);
			c.Add("endCap", endCap);
			c.Add("orientation", orientation);
			c.Add("scale", scale);
			c.Add("solid", solid);
			c.Add("spine", spine);
			return c;
		}
	}
}
