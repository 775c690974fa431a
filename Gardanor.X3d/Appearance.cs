/*
 * Holds the three child nodes of an appearance, filled either from nodes already built, through
 * AddSubNode, or from XML children, through ReadSubNode. Both paths pick the slot from the node's
 * kind and store the node in material, texture or textureTransform. They then set that node's
 * Changed flag. A later node of the same kind replaces the earlier one. ToCollection hands out the
 * three slots by field name, including null for a slot still empty.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

namespace Gardanor.X3d
{
    /// <summary>
    /// Contains material, texture and textureTransform node.
    /// </summary>
    public class Appearance : SFNode
    {
        public SFNode material;
        public SFNode texture;
        public SFNode textureTransform;


        //-------------------------------------------------------------

        public Appearance(SFNode predecessor, ParentNode World)
            : base(predecessor, World)
        {
            VrmlDatatype = VrmlDef.Appearance;
            init();
        }


        /// <summary>
        /// Initializes the appearance node
        /// </summary>
        public void init()
        {
            name = "Appearance";
            VrmlDatatype = VrmlDef.Appearance;

            // The constructor calls init, so calling it again later drops any children already
            // attached, and ToCollection then reports null for each slot.
            material = null;
            texture = null;
            textureTransform = null;
        }

        /// <summary>
        /// Adds a subnode to the appearance node
        /// </summary>
        /// <param name="subNode">The subnode to add</param>
        /// <returns>0 if the subnode was accepted, -1 otherwise</returns>
        public override long AddSubNode(SFNode subNode)
        {
            switch (subNode.VrmlDatatype)
            {
                // Prototype instances are sorted by their name: only the three names listed go
                // into texture, and any other prototype is ignored but still reported as accepted
                // with 0.
                case VrmlDef.ProtoType:
                case VrmlDef.ExternProtoType:
                    switch (subNode.Name) 
                    {
                        case "ProceduralTexture":
                        case "CompositeTexture3D":
                        case "MultiTexture":
                            texture = subNode;
                            texture.Changed = true;
                            break;
                    }
                    break;
                case VrmlDef.Material:
                    material = subNode;
                    material.Changed = true;
                    break;
                case VrmlDef.ImageTexture:
                case VrmlDef.MovieTexture:
                    texture = subNode;
                    texture.Changed = true;
                    break;
                case VrmlDef.TextureTransform:
                    textureTransform = subNode;
                    textureTransform.Changed = true;
                    break;
                // Only kinds not listed above return -1, and the slots stay as they were.
                default:
                    return -1;
            }
            return 0;
        }

        public override void ReadSubNode(XmlNode  xNode)
        {
            if (xNode.Name.StartsWith("#"))     //not a node, comment only
                return;
            
            //Is it a use node?
            SFNode node = TestUse(xNode);
            if (node == null)
                node = NodeFactory.GetNode(xNode.Name, this, World);
            if (node == null)  // no reference found - no node created
                return;

            // Fields are read before the switch, so a child of an unsupported kind is still built
            // and filled, then only reported and not kept.
            node.ReadFields(xNode);

            // Unlike AddSubNode this matches on the XML element name, so the prototype texture
            // names have no case here and end in the message box.
            switch (xNode.Name)
            {
                case "Material":
                    material = node;
                    material.Changed = true;
                    break;
                case "ImageTexture":
                case "MovieTexture":
                    texture = node;
                    texture.Changed = true;
                    break;
                case "TextureTransform":
                    textureTransform = node;
                    textureTransform.Changed = true;
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show("Subnode " + xNode.Name + "in Appearance not supported");
                    break;
            }
        }


        /// <summary>
        /// Returns a Hashtable with all fields
        /// </summary>
        /// <returns>The Hashtable</returns>
        public override System.Collections.Hashtable ToCollection()
        {
            System.Collections.Hashtable c = new System.Collections.Hashtable();

            c.Add("material", material);
            c.Add("texture", texture);
            c.Add("textureTransform", textureTransform);

            return c;
        }
    }
}
