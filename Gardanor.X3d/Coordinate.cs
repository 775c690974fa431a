/*
 * Wraps one point list for a coordinate node, created fresh in init and exposed both by name
 * through ToCollection and by position through the indexer.
 */
using System.Collections;

namespace Gardanor.X3d
{
    /// <summary>
    /// VRML coordinate node. Contains just the point MFVec3f.
    /// </summary>
    public class Coordinate : SFNode
    {
        public MFVec3f point;


        //-------------------------------------------------------------

        public Coordinate(SFNode predecessor, ParentNode World) :
            base(predecessor, World)
        {
            init();
        }


        public void init()
        {
            name = "Coordinate";
            VrmlDatatype = VrmlDef.Coordinate;
            point = new MFVec3f("exposedField", "point", this);
        }

        public override Hashtable ToCollection()
        {
            Hashtable c = new Hashtable();
            c.Add("point", point);
            return c;
        }


        /// <summary>
        /// Direct access to the i-th point node.
        /// </summary>
        public SmallSFVec3f this[int i]
        {
            // Reads and writes go straight to the point field's own indexer, so range checking is
            // whatever MFVec3f applies.
            get
            { return point[i]; }
            set
            { point[i] = value; }
        }
    }
}
