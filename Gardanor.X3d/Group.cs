using System.Collections;

namespace Gardanor.X3d
{
  /// <summary>
  /// Group node: holds its children without transforming them.
  /// </summary>
  public class Group : SFNode
  {
    /// <summary>
    /// create new Group node
    /// </summary>
    /// <param name="predecessor"></param>
    /// <param name="World"></param>
    public Group(SFNode predecessor, ParentNode World) : base(predecessor, World)
    {
      this.init();
    }

    /// <summary>
    /// initialize with defaults
    /// </summary>
    public void init()
    {
      this.name = "Group";
      this.VrmlDatatype = VrmlDef.Group;
      this.addChildren = new MFNode("eventIn", "addChildren");
      this.removeChildren = new MFNode("eventIn", "removeChildren");
      this.children = new MFNode("exposedField", "children");
      // The MFNode constructor takes no parent, so the parent is set here.
      this.addChildren.predecessor = this;
      this.removeChildren.predecessor = this;
      this.children.predecessor = this;
      this.bboxCenter = new SFVec3f("field", "bboxCenter", 0, 0, 0, this);
      // A bboxSize of -1 in every component marks the box as not given.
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
    /// Returns every field under its file-format name.
    /// </summary>
    public override Hashtable ToCollection()
    {
      Hashtable node = new Hashtable();
      node.Add("addChildren", this.addChildren);
      node.Add("removeChildren", this.removeChildren);
      node.Add("children", this.children);
      node.Add("bboxCenter", this.bboxCenter);
      node.Add("bboxSize", this.bboxSize);
      return node;
    }
  }
}
