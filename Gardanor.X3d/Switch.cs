using System.Collections;

namespace Gardanor.X3d
{
  /// <summary>
  /// Switch node: of its choice list only the entry whichChoice is shown; -1 shows none.
  /// </summary>
  public class Switch : SFNode
  {
    /// <summary>
    /// create new Switch node
    /// </summary>
    /// <param name="predecessor"></param>
    /// <param name="World"></param>
    public Switch(SFNode predecessor, ParentNode World) : base(predecessor, World)
    {
      this.init();
    }

    /// <summary>
    /// initialize with defaults
    /// </summary>
    public void init()
    {
      this.name = "Switch";
      this.VrmlDatatype = VrmlDef.Switch;
      this.choice = new MFNode("exposedField", "choice");
      // The MFNode constructor takes no parent, so the parent is set here.
      this.choice.predecessor = this;
      this.whichChoice = new SFInt32("exposedField", "whichChoice", -1, this);
    }

    /// <summary>
    /// choice field
    /// </summary>
    public MFNode choice;
    /// <summary>
    /// whichChoice field
    /// </summary>
    public SFInt32 whichChoice;

    /// <summary>
    /// Returns every field under its file-format name.
    /// </summary>
    public override Hashtable ToCollection()
    {
      Hashtable node = new Hashtable();
      node.Add("choice", this.choice);
      node.Add("whichChoice", this.whichChoice);
      return node;
    }
  }
}
