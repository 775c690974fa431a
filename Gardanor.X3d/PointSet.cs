/*
 * Geometry node made of a color node and a coordinate node, with a bounding box derived from the
 * coordinate points. Through init, the constructor fills both slots with fresh default nodes.
 * ReadSubNode replaces them with nodes read from XML children and marks each replacement as
 * changed. GetBoundingBox caches its result and recomputes it while the coordinate node reports a
 * change.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

namespace Gardanor.X3d
{
    /// <summary>
    /// The VRML PointSet Node
    /// </summary>
    public class PointSet:GeometryNode
    {
       /// <summary>
        /// Color node.
        /// </summary>
        public SFNode color;

        /// <summary>
        /// Coordinate node.
        /// </summary>
        public SFNode coord;
        //-------------------------------------------------------------

        protected MFVec3f currentBoundingBox;

        public PointSet(SFNode predecessor, ParentNode World) :
            base(predecessor, World)
        {
            init();
        }


        /// <summary>
        /// Initializes the Fields
        /// </summary>
        public void init()
        {
            name = "PointSet";
            VrmlDatatype = VrmlDef.PointSet;
            
             // Both children start as default nodes with this point set as predecessor, so coord
             // is set before GetBoundingBox can be called.
             color = new Color(this, World);
             coord = new Coordinate(this, World);
            
        }

        public override System.Collections.Hashtable ToCollection()
        {
            System.Collections.Hashtable c = new System.Collections.Hashtable();

            c.Add("color", color);
            c.Add("coord", coord);

            return c;
        }

        /// <summary>
        /// Gets the BoundingBox of the geometry node
        /// </summary>
        /// <returns>The BoundingBox as center and size</returns>
        public override MFVec3f GetBoundingBox()
        {
            // The cache is used only while coord.Changed is false; the flag is not cleared here,
            // so while it stays set every call recomputes.
            if (currentBoundingBox != null)
            {
                if (!coord.Changed)
                    return currentBoundingBox;
            }
            // A new MFVec3f is made on each recompute, so a box returned earlier keeps its old
            // values.
            currentBoundingBox = new MFVec3f();

            SFVec3f center = new SFVec3f();
            SFVec3f size = new SFVec3f();
            double xmin = 0, ymin = 0, zmin = 0, xmax = 0, ymax = 0, zmax = 0;

            // The cast throws InvalidCastException if coord holds a node of another type.
            Coordinate coordinate = (Coordinate)this.coord;

            // The first point seeds all six bounds; with no points they stay 0, giving center and
            // size (0,0,0).
            bool init = true;
            foreach (SmallSFVec3f vec3 in coordinate.point.vec3flist)
            {
                if (init)
                {
                    xmin = xmax = vec3.x;
                    ymin = ymax = vec3.y;
                    zmin = zmax = vec3.z;
                }
                init = false;
                if (xmin > vec3.x)
                    xmin = vec3.x;
                if (ymin > vec3.y)
                    ymin = vec3.y;
                if (zmin > vec3.z)
                    zmin = vec3.z;

                if (xmax < vec3.x)
                    xmax = vec3.x;
                if (ymax < vec3.y)
                    ymax = vec3.y;
                if (zmax < vec3.z)
                    zmax = vec3.z;
            }

            // Center is the midpoint and size the extent on each axis; points (0,0,0) and (2,4,-2)
            // give center (1,2,-1) and size (2,4,2).
            center.x = (xmax + xmin) / 2.0;
            center.y = (ymax + ymin) / 2.0;
            center.z = (zmax + zmin) / 2.0;

            size.x = (xmax - xmin);
            size.y = (ymax - ymin);
            size.z = (zmax - zmin);

            // Center goes first and size second, the order callers read the pair in.
            currentBoundingBox.Add(center);
            currentBoundingBox.Add(size);

            return currentBoundingBox;
        }

        public override void ReadSubNode(XmlNode xNode)
        {
            if (xNode.Name.StartsWith("#"))     //not a node, comment only
                return;
            
            //Is it a use node?
            SFNode node = TestUse(xNode);
            if (node == null)
                node = NodeFactory.GetNode(xNode.Name, this, World);
            if (node == null)  // no reference found - no node created
                return;

            // Fields are read before the switch, so an unsupported child is still built and
            // filled, then only reported in a message box and not kept.
            node.ReadFields(xNode);

            switch (xNode.Name)
            {
                case "Coordinate":
                    coord = node;
                    coord.Changed = true;
                    break;
                case "Color":
                    color = node;
                    color.Changed = true;
                    break;
                default:
                    MessageBox.Show("Subnode " + xNode.Name + " in " + this.Name + " not supported");
                    break;
            }
        }

    }
}
