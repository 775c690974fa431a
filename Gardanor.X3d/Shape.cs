using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

namespace Gardanor.X3d
{
  /// <summary>
  /// shape node
  /// </summary>
  public class Shape : GeometryNode
  {
    /// <summary>
    /// appearance node
    /// </summary>
    public SFNode appearance;
    /// <summary>
    /// geometry node
    /// </summary>
    public SFNode geometry;

    /// <summary>
    /// default constructor
    /// </summary>
    /// <param name="predecessor">predecessor node in the X3d/VRML scene graph</param>
    /// <param name="World">WorldInfo node</param>
    public Shape(SFNode predecessor, ParentNode World) : base(predecessor, World)
    {
      init();
    }

    /// <summary>
    /// constructor, sets the Vrml type to Shape
    /// </summary>
    public void init()
    {
      name = "Shape";
      VrmlDatatype = VrmlDef.Shape;
      appearance = null;
      geometry = null;
    }

    /// <summary>
    /// get the bounding box vertices
    /// </summary>
    public override MFVec3f GetBoundingBox()
    {
      // A null geometry or one that is not a GeometryNode falls into the catch and returns null.
      try
      {
        return ((GeometryNode)geometry).GetBoundingBox();
      }
      catch { if (geometry != null) System.Diagnostics.Debug.WriteLine(geometry.Name + " " + geometry.GetType().Name); }

      return null;
    }

    /// <summary>
    /// adds appearance or geometry node to the shape node
    /// </summary>
    /// <param name="subNode">node to add</param>
    /// <returns>0 if succeeds, -1 if node was not accepted</returns>
    public override long AddSubNode(SFNode subNode)
    {
      switch (subNode.VrmlDatatype)
      {
        case VrmlDef.Appearance:
          appearance = subNode;
          appearance.Changed = true;
          break;
        default:
          if (VrmlUtil.IsGeometrieNode(subNode))
          {
            geometry = subNode;
            geometry.Changed = true;
          }
          else
            return -1;
          break;
      }
      return 0;
    }

    /// <summary>
    /// reads a geometry, appearance node from a XmlNode node
    /// </summary>
    /// <param name="xNode">xml DOM node</param>
    public override void ReadSubNode(XmlNode xNode)
    {
      // Names starting with "#" are DOM comments or text nodes, which have no node factory.
      if (xNode.Name.StartsWith("#"))
        return; //if comment

      // A USE reference returns the shared node; otherwise a new node is created.
      SFNode node = TestUse(xNode);
      if (node == null)
        node = NodeFactory.GetNode(xNode.Name, this, World);

      if (node == null) return;

      // Fields are read again even for a node returned by TestUse.
      node.ReadFields(xNode);

      switch (xNode.Name)
      {
        case "Appearance":
          appearance = node;
          appearance.Changed = true;
          break;
        case "Text":
        // These names are set as geometry without checking IsGeometrieNode.
        case "Extrusion":
        case "ElevationGrid":
        case "IndexedLineSet":
          geometry = node;
          geometry.Changed = true;
          break;
        default:
          if (VrmlUtil.IsGeometrieNode(node))
          {
            geometry = node;
            geometry.Changed = true;
          }
          else
            MessageBox.Show("Subnode " + xNode.Name + " in Shape not supported");
          break;
      }
    }

    public override Hashtable ToCollection()
    {
      Hashtable li = new Hashtable();
      li.Add("appearance", appearance);
      li.Add("geometry", geometry);
      return li;
    }
  }
}
