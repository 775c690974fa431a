using System.Collections;

namespace Gardanor.X3d
{
  /// <summary>
  /// point light node
  /// </summary>
  public class PointLight : SFNode
  {
    /// <summary>
    /// intensity in lights own ambient color
    /// </summary>
    public SFFloat ambientIntensity;
    /// <summary>
    /// light attenuation
    /// </summary>
    public SFVec3f attenuation;
    /// <summary>
    /// light color
    /// </summary>
    public SFColor color;
    /// <summary>
    /// light intensity
    /// </summary>
    public SFFloat intensity;
    /// <summary>
    /// light position
    /// </summary>
    public SFVec3f location;
    /// <summary>
    /// light switch
    /// </summary>
    public SFBool on;
    /// <summary>
    /// light radius
    /// </summary>
    public SFFloat radius;

    /// <summary>
    /// default constructor
    /// </summary>
    /// <param name="predecessor">predecessor node in the X3d/VRML scene graph</param>
    /// <param name="World">WorldInfo node</param>
    public PointLight(SFNode predecessor, ParentNode World) : base(predecessor, World)
    {
      init();
    }

    /// <summary>
    /// constructor, sets the Vrml type to PointLight
    /// </summary>
    public void init()
    {
      name = "PointLight";
      VrmlDatatype = VrmlDef.PointLight;

      // Default values: white light, full intensity, radius 100, constant attenuation 1, switched
      // on, at the origin.
      ambientIntensity = new SFFloat("exposedField", "ambientIntensity", 0, this);
      attenuation = new SFVec3f("exposedField", "attenuation", 1, 0, 0, this);
      color = new SFColor("exposedField", "color", 1, 1, 1, this);
      intensity = new SFFloat("exposedField", "intensity", 1, this);
      location = new SFVec3f("exposedField", "location", 0, 0, 0, this);
      on = new SFBool("exposedField", "on", true, this);
      radius = new SFFloat("exposedField", "radius", 100, this);
    }

    /// <summary>
    /// Returns all seven fields by name; the values are the node's own field objects, not copies.
    /// </summary>
    public override Hashtable ToCollection()
    {
      Hashtable li = new Hashtable();
      li.Add("ambientIntensity", ambientIntensity);
      li.Add("attenuation", attenuation);
      li.Add("color", color);
      li.Add("intensity", intensity);
      li.Add("location", location);
      li.Add("on", on);
      li.Add("radius", radius);
      return li;
    }
  }
}
