/*
 * Defines the IndexedFaceSet geometry node. init creates the index eventIns, default Color,
 * Coordinate, Normal and TextureCoordinate child nodes, and the plain fields with their defaults.
 * ReadSubNode then replaces a child with a node parsed from an XML element. ToCollection lists
 * both fields and child nodes by name, so a script key such as "f.coord.x" can descend into a
 * child. coord and coordIndex are inherited from IndexedGeometry and filled in here.
 */
using System;
using System.Collections;
using Gardanor.X3d;
using System.Windows.Forms;

namespace Gardanor.X3d {
    public class IndexedFaceSet : IndexedGeometry {
        public MFInt32 set_colorIndex;
        public MFInt32 set_coordIndex;
        public MFInt32 set_normalIndex;
        public MFInt32 set_texCoordIndex;
        public SFNode color;
        public SFNode normal;
        public SFNode texCoord;
        public SFBool ccw;
        public MFInt32 colorIndex;
        public SFBool colorPerVertex;
        public SFBool convex;
        public SFFloat creaseAngle;
        public MFInt32 normalIndex;
        public SFBool normalPerVertex;
        public SFBool solid;
        public MFInt32 texCoordIndex;

        public int NoOfTriangles = -1;
        protected MFVec3f currentBoundingBox;

        public IndexedFaceSet(SFNode predecessor, ParentNode World)
            : base(predecessor, World) {
            init();
        }

        /// <summary>
        /// Runs from the constructor after the base constructor. Each child is built with this node
        /// as predecessor, so default children exist even when the XML supplies none. The boolean
        /// fields default to true and creaseAngle to 0.
        /// </summary>
        public override void init() {
            name = "IndexedFaceSet";

            set_colorIndex = new MFInt32("eventIn", "set_colorIndex", this);
            set_coordIndex = new MFInt32("eventIn", "set_coordIndex", this);
            set_normalIndex = new MFInt32("eventIn", "set_normalIndex", this);
            set_texCoordIndex = new MFInt32("eventIn", "set_texCoordIndex", this);

            color = new Color(this, World);
            coord = new Coordinate(this, World);
            normal = new Normal(this, World);
            texCoord = new TextureCoordinate(this, World);

            ccw = new SFBool("field", "ccw", true, this);
            colorIndex = new MFInt32("field", "colorIndex", this);
            colorPerVertex = new SFBool("field", "colorPerVertex", true, this);
            convex = new SFBool("field", "convex", true, this);
            coordIndex = new MFInt32("field", "coordIndex", this);
            creaseAngle = new SFFloat("field", "creaseAngle", 0, this);
            normalIndex = new MFInt32("field", "normalIndex", this);
            normalPerVertex = new SFBool("field", "normalPerVertex", true, this);
            solid = new SFBool("field", "solid", true, this);
            texCoordIndex = new MFInt32("field", "texCoordIndex", this);

            VrmlDatatype = VrmlDef.IndexedFaceSet;
        }

        /// <summary>
        /// Emits only Type, the node name and empty braces; no field values are written.
        /// </summary>
        public override string ToString() {
            string tmp = Type + " IndexedFaceSet {\n";
            tmp += "}\n";
            return tmp;
        }

        public override void ReadSubNode(System.Xml.XmlNode xNode) {
            // Names starting with # belong to XML text, comment and similar nodes, which carry no
            // child node.
            if (xNode.Name.StartsWith("#")) return;
            // TestUse is tried first, and only when it returns null is a fresh node built by
            // NodeFactory from the element name. If both give null, the element is dropped without
            // notice.
            SFNode node = TestUse(xNode);
            if (node == null) {
                node = NodeFactory.GetNode(xNode.Name, this, World);
            }
            if (node != null) {
                // Fields are read before the element name is checked, so an unsupported node is
                // parsed and then discarded.
                node.ReadFields(xNode);

                switch (xNode.Name) {
                    case "Coordinate":
                        // Each recognised child replaces the default slot created in init and is
                        // marked Changed.
                        coord = node;
                        coord.Changed = true;
                        break;
                    case "TextureCoordinate":
                        texCoord = node;
                        texCoord.Changed = true;
                        break;
                    case "Normal":
                        normal = node;
                        normal.Changed = true;
                        break;
                    case "Color":
                        color = node;
                        color.Changed = true;
                        break;
                    default:
                        // Any other element name shows a modal message box, and the node is not
                        // attached.
                        MessageBox.Show("Subnode " + xNode.Name + " in " + Name + " not supported");
                        break;
                }

            }
        }

        public override System.Collections.Hashtable ToCollection() {
            Hashtable h = new Hashtable();
            h.Add("set_colorIndex", set_colorIndex);
            h.Add("set_coordIndex", set_coordIndex);
            h.Add("set_normalIndex", set_normalIndex);
            h.Add("set_texCoordIndex", set_texCoordIndex);

            // Child nodes sit next to the plain fields under their field names, which lets the
            // script indexer use subfield2 to reach a child's fields.
            h.Add("color", color);
            h.Add("coord", coord);
            h.Add("normal", normal);
            h.Add("texCoord", texCoord);

            h.Add("ccw", ccw);
            h.Add("colorIndex", colorIndex);
            h.Add("colorPerVertex", colorPerVertex);
            h.Add("convex", convex);
            h.Add("coordIndex", coordIndex);
            h.Add("creaseAngle", creaseAngle);
            h.Add("normalIndex", normalIndex);
            h.Add("normalPerVertex", normalPerVertex);
            h.Add("solid", solid);
            h.Add("texCoordIndex", texCoordIndex);

            return h;
        }
    }
}
