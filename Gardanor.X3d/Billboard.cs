using System.Collections;

namespace Gardanor.X3d
{
  /// <summary>
  /// Billboard groups its children and rotates the coordinate system it contains with respect to the world coordinate system.
  /// </summary>
  public class Billboard : SFNode
  {
    /// <summary>
    /// create new Billboard node
    /// </summary>
    /// <param name="predecessor"></param>
    /// <param name="World"></param>
    public Billboard(SFNode predecessor, ParentNode World) : base(predecessor, World)
    {
      this.init();
    }

    /// <summary>
    /// initialize with defaults
    /// </summary>
    public void init()
    {
      this.name = "Billboard";
      this.VrmlDatatype = VrmlDef.Billboard;
      this.addChildren = new MFNode("eventIn", "addChildren");
      this.removeChildren = new MFNode("eventIn", "removeChildren");
      // The default rotation axis is the y axis (0, 1, 0).
      this.axisOfRotation = new SFVec3f("exposedField", "axisOfRotation", 0, 1, 0, this);
      this.children = new MFNode("exposedField", "children");
      // These MFNode fields are built without a parent argument, so the parent is set here
      // instead.
      this.addChildren.predecessor = this;
      this.removeChildren.predecessor = this;
      this.children.predecessor = this;
      this.bboxCenter = new SFVec3f("field", "bboxCenter", 0, 0, 0, this);
      // A bboxSize of -1 in every component is the default value for this field.
      this.bboxSize = new SFVec3f("field", "bboxSize", -1, -1, -1, this);
    }

    /// <summary>
    /// addChidren field
    /// </summary>
    public MFNode addChildren;
    /// <summary>
    /// removeChildren field
    /// </summary>
    public MFNode removeChildren;
    /// <summary>
    /// axisOfRotation field
    /// </summary>
    public SFVec3f axisOfRotation;
    /// <summary>
    /// children field
    /// </summary>
    public MFNode children;
    /// <summary>
    /// bboxCenter field
    /// </summary>
    public SFVec3f bboxCenter;
    /// <summary>
    /// bboxSize field
    /// </summary>
    public SFVec3f bboxSize;
    /// <summary>
    /// Returns every field under its file-format name; children and the add/remove events appear as
    /// separate entries.
    /// </summary>
    public override System.Collections.Hashtable ToCollection()
    {
      Hashtable node = new Hashtable();
      node.Add("addChildren", this.addChildren);
      node.Add("removeChildren", this.removeChildren);
      node.Add("axisOfRotation", this.axisOfRotation);
      node.Add("children", this.children);
      node.Add("bboxCenter", this.bboxCenter);
      node.Add("bboxSize", this.bboxSize);
      return node;

    }
  }
}
