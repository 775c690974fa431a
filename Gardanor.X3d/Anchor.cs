using System.Collections;

namespace Gardanor.X3d
{
  /// <summary>
  /// Anchor node: a group whose children, when clicked, load the url.
  /// </summary>
  public class Anchor : SFNode
  {
    /// <summary>
    /// create new Anchor node
    /// </summary>
    /// <param name="predecessor"></param>
    /// <param name="World"></param>
    public Anchor(SFNode predecessor, ParentNode World) : base(predecessor, World)
    {
      this.init();
    }

    /// <summary>
    /// initialize with defaults
    /// </summary>
    public void init()
    {
      this.name = "Anchor";
      this.VrmlDatatype = VrmlDef.Anchor;
      this.addChildren = new MFNode("eventIn", "addChildren");
      this.removeChildren = new MFNode("eventIn", "removeChildren");
      this.children = new MFNode("exposedField", "children");
      // The MFNode constructor takes no parent, so the parent is set here.
      this.addChildren.predecessor = this;
      this.removeChildren.predecessor = this;
      this.children.predecessor = this;
      this.description = new SFString("exposedField", "description", "", this);
      this.parameter = new MFString("exposedField", "parameter", this);
      this.url = new MFString("exposedField", "url", this);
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
    /// description field
    /// </summary>
    public SFString description;
    /// <summary>
    /// parameter field
    /// </summary>
    public MFString parameter;
    /// <summary>
    /// url field
    /// </summary>
    public MFString url;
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
      node.Add("description", this.description);
      node.Add("parameter", this.parameter);
      node.Add("url", this.url);
      node.Add("bboxCenter", this.bboxCenter);
      node.Add("bboxSize", this.bboxSize);
      return node;
    }
  }
}
