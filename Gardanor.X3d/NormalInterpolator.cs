using System.Collections;

namespace Gardanor.X3d
{
  /// <summary>
  /// Linearly interpolate among a set of SFVec3f values
  /// </summary>
  public class NormalInterpolator : SFNode
  {
    /// <summary>
    /// create new NormalInterpolator node
    /// </summary>
    /// <param name="predecessor"></param>
    /// <param name="World"></param>
    public NormalInterpolator(SFNode predecessor, ParentNode World)
      : base(predecessor, World)
    {
      this.init();
    }

    /// <summary>
    /// initialize with defaults
    /// </summary>
    public void init()
    {
      // set_fraction is an input, key and keyValue are exposed fields, and value_changed is an
      // output.
      this.VrmlDatatype = VrmlDef.NormalInterpolator;
      this.name = "NormalInterpolator";
      set_fraction = new SFFloat("eventIn", "set_fraction", this);
      key = new MFFloat("exposedField", "key", this);
      keyValue = new MFVec3f("exposedField", "keyValue", this);
      // value_changed is an MFVec3f, so the output holds a list of vectors rather than a single
      // one.
      value_changed = new MFVec3f("eventOut", "value_changed", this);
    }

    public SFFloat set_fraction;
    public MFFloat key;
    public MFVec3f keyValue;
    public MFVec3f value_changed;
    /// <summary>
    /// node as collection
    /// </summary>
    /// <returns></returns>
    public override System.Collections.Hashtable ToCollection()
    {
      // Collection keys are the field names used in the file format.
      System.Collections.Hashtable node = new System.Collections.Hashtable();
      node.Add("set_fraction", set_fraction);
      node.Add("key", key);
      node.Add("keyValue", keyValue);
      node.Add("value_changed", value_changed);
      return node;
    }
  }
}
