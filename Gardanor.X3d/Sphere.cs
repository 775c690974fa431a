using System.Collections;

namespace Gardanor.X3d
{
    /// <summary>
    /// The VRML Sphere Node
    /// </summary>
    public class Sphere:GeometryNode
    {
        /// <summary>
        /// radius datafield.
        /// </summary>
        public SFFloat radius;

        //-------------------------------------------------------------


        public Sphere(SFNode predecessor, ParentNode World) :
            base(predecessor, World)
        {
            init();
        }


        /// <summary>
        /// Initializes the Fields
        /// </summary>
        public void init()
        {
            name = "Sphere";
            VrmlDatatype = VrmlDef.Sphere;

            radius = new SFFloat("field", "radius", 1, this);
        }

        public override System.Collections.Hashtable ToCollection()
        {
            System.Collections.Hashtable c = new System.Collections.Hashtable();

            c.Add("radius", radius);

            return c;
        }

        /// <summary>
        /// Gets the BoundingBox of the geometry node
        /// </summary>
        /// <returns>The BoundingBox as center and size</returns>
        public override MFVec3f GetBoundingBox()
        {
            // The box is centered at the origin, and each side is the diameter. For example,
            // radius 1.5 gives size (3,3,3).
            MFVec3f ret = new MFVec3f();

            SFVec3f c1 = new SFVec3f();
            SFVec3f c2 = new SFVec3f();

            c2.x = c2.y = c2.z = (double)radius * 2.0;

            ret.Add(c1);
            ret.Add(c2);
            return ret;
        }
    }
}
