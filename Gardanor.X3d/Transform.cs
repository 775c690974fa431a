using System.Collections;

namespace Gardanor.X3d
{
  /// <summary>
  /// transform (group) node
  /// </summary>
  public class Transform : SFNode
  {
    /// <summary>
    /// Field: may add children
    /// </summary>
    public MFNode addChildren;
    /// <summary>
    /// Field: may remove children
    /// </summary>
    public MFNode removeChildren;
    /// <summary>
    /// position of the transform origin
    /// </summary>
    public SFVec3f center;
    /// <summary>
    /// Field: array of children to be transformed
    /// </summary>
    public MFNode children;
    /// <summary>
    /// rotation around an axis
    /// </summary>
    public SFRotation rotation;
    /// <summary>
    /// scale in 3 directions
    /// </summary>
    public SFVec3f scale;
    /// <summary>
    /// further scale rotation
    /// </summary>
    public SFRotation scaleOrientation;
    /// <summary>
    /// translation in 3 directions
    /// </summary>
    public SFVec3f translation;
    /// <summary>
    /// field for speed up bounding box calculations
    /// </summary>
    public SFVec3f bboxCenter;
    /// <summary>
    /// field for speed up bounding box calculations
    /// </summary>
    public SFVec3f bboxSize;

    /// <summary>
    /// constructor, sets the Vrml type to Transform
    /// </summary>
    protected void init()
    {
      // Defaults are identity: no rotation, unit scale, zero translation; bboxSize -1 marks the
      // box as not given.
      name = "Transform";
      VrmlDatatype = VrmlDef.Transform;

      addChildren = new MFNode("eventIn", "addChildren");
      addChildren.predecessor = this;

      removeChildren = new MFNode("eventIn", "removeChildren");
      removeChildren.predecessor = this;

      center = new SFVec3f("exposedField", "center", 0, 0, 0, this);
      children = new MFNode("exposedField", "children");
      children.predecessor = this;

      rotation = new SFRotation("exposedField", "rotation", 0, 0, 1, 0, this);
      scale = new SFVec3f("exposedField", "scale", 1, 1, 1, this);
      scaleOrientation = new SFRotation("exposedField", "scaleOrientation", 0, 0, 1, 0, this);
      translation = new SFVec3f("exposedField", "translation", 0, 0, 0, this);

      bboxCenter = new SFVec3f("field", "bboxCenter", 0, 0, 0, this);
      bboxSize = new SFVec3f("field", "bboxSize", -1, -1, -1, this);
    }

    /// <summary>
    /// default constructor
    /// </summary>
    /// <param name="predecessor">predecessor node in the X3d/VRML scene graph</param>
    /// <param name="World">WorldInfo node</param>
    public Transform(SFNode predecessor, ParentNode World) : base(predecessor, World)
    {
      init();
    }

    /// <summary>
    /// The order here sets the order fields are listed in, with translation first and the child
    /// lists last.
    /// </summary>
    public override ArrayList ToArrayList()
    {
      ArrayList li = new ArrayList();
      li.Add(new FieldListEntry("translation", translation));
      li.Add(new FieldListEntry("center", center));
      li.Add(new FieldListEntry("rotation", rotation));
      li.Add(new FieldListEntry("scale", scale));
      li.Add(new FieldListEntry("scaleOrientation", scaleOrientation));
      li.Add(new FieldListEntry("bboxCenter", bboxCenter));
      li.Add(new FieldListEntry("bboxSize", bboxSize));
      li.Add(new FieldListEntry("addChildren", addChildren));
      li.Add(new FieldListEntry("removeChildren", removeChildren));
      li.Add(new FieldListEntry("children", children));

      return li;
    }

    /// <summary>
    /// returns the fields by name
    /// </summary>
    public override Hashtable ToCollection()
    {
      Hashtable li = new Hashtable();
      li.Add("center", center);
      li.Add("rotation", rotation);
      li.Add("scale", scale);
      li.Add("scaleOrientation", scaleOrientation);
      li.Add("bboxCenter", bboxCenter);
      li.Add("bboxSize", bboxSize);
      li.Add("addChildren", addChildren);
      li.Add("removeChildren", removeChildren);
      li.Add("children", children);
      li.Add("translation", translation);
      return li;
    }

    /// <summary>
    /// Unknown ids or component indices return 0 instead of failing; for rotation, index 3 is the
    /// angle.
    /// </summary>
    public override double GetFloatValue(VrmlDef id, int field)
    {
      switch (id)
      {
        case VrmlDef.translation:
          if (field == 0)
            return translation.x;
          else if (field == 1)
            return translation.y;
          else if (field == 2)
            return translation.z;
          break;
        case VrmlDef.scale:
          if (field == 0)
            return scale.x;
          else if (field == 1)
            return scale.y;
          else if (field == 2)
            return scale.z;
          break;
        case VrmlDef.rotation:
          if (field == 0)
            return rotation.x;
          else if (field == 1)
            return rotation.y;
          else if (field == 2)
            return rotation.z;
          else if (field == 3)
            return rotation.angle;
          break;
        case VrmlDef.center:
          if (field == 0)
            return center.x;
          else if (field == 1)
            return center.y;
          else if (field == 2)
            return center.z;
          break;
      }
      return 0;
    }

    /// <summary>
    /// Only children is exposed here; addChildren and removeChildren return null.
    /// </summary>
    public override MFNode GetMFNode(VrmlDef id)
    {
      switch (id)
      {
        case VrmlDef.children:
          return children;
      }
      return null;
    }

    /// <summary>
    /// applies the transform on a MFVec3f list
    /// </summary>
    /// <param name="points">List of 3d position</param>
    /// <returns>transformed position list</returns>
    public MFVec3f Apply(MFVec3f points)
    {
      if (points == null)
        return null;

      MFVec3f transformed = new MFVec3f("exposedField", points.Name, null);
      foreach (SmallSFVec3f p in points.vec3flist)
        transformed.Add(Apply(p));

      return transformed;
    }

    /// <summary>
    /// apply the transform on a 3d position
    /// </summary>
    /// <param name="point">position</param>
    /// <returns>transformed position</returns>
    public SmallSFVec3f Apply(SmallSFVec3f point)
    {
      SmallSFVec3f p2;

      p2.x = point.x;
      p2.y = point.y;
      p2.z = point.z;

      //center
      p2.x -= center.x;
      p2.y -= center.y;
      p2.z -= center.z;

      //scale
      p2.x = p2.x * scale.x;
      p2.y = p2.y * scale.y;
      p2.z = p2.z * scale.z;

      //rotate
      p2 = rotation.getTransform(p2);

      p2.x += center.x;
      p2.y += center.y;
      p2.z += center.z;

      //translation
      p2.x += translation.x;
      p2.y += translation.y;
      p2.z += translation.z;

      return p2;
    }

    /// <summary>
    /// get the 4d matrix of the translation 
    /// </summary>
    public MatrixTransform GetTranslationMatrix()
    {
      MatrixTransform mt = new MatrixTransform();
      mt[0, 3] = translation.x;
      mt[1, 3] = translation.y;
      mt[2, 3] = translation.z;
      mt[3, 3] = 1;
      return mt;
    }

    /// <summary>
    /// get the 4d matrix of the rotation
    /// </summary>
    public MatrixTransform GetRotationMatrix()
    {
      MatrixTransform mt = new MatrixTransform();
      double qax = 0, qay = 0, qaz = 0, qaw = 0;

      rotation.toQuaternion(ref qax, ref qay, ref qaz, ref qaw);

      double xy = qax * qay;
      double zw = qaz * qaw;
      double xz = qax * qaz;
      double yw = qay * qaw;
      double yz = qay * qaz;
      double xw = qax * qaw;

      double x2 = qax * qax;
      double z2 = qaz * qaz;
      double y2 = qay * qay;
      double w2 = qaw * qaw;

      mt[0, 0] = x2 - y2 - z2 + w2;
      mt[1, 1] = (-x2 + y2 - z2 + w2);
      mt[2, 2] = (-x2 - y2 + z2 + w2);

      mt[0, 1] = 2.0 * (xy - zw);
      mt[1, 0] = (2.0 * (xy + zw));

      mt[0, 2] = 2.0 * (xz + yw);
      mt[2, 0] = 2.0 * (xz - yw);

      mt[1, 2] = 2.0 * (yz - xw);
      mt[2, 1] = 2.0 * (yz + xw);

      double tcx, tcy, tcz;

      if (center == null)
        tcx = tcy = tcz = 0;
      else
      {
        tcx = center.x;
        tcy = center.y;
        tcz = center.z;
      }

      // Translation column is c - R·c, so the center point maps onto itself.
      mt[0, 3] = (tcx - (tcx * mt[0, 0]) - (tcy * mt[0, 1]) - (tcz * mt[0, 2]));
      mt[1, 3] = (tcy - (tcx * mt[1, 0]) - (tcy * mt[1, 1]) - (tcz * mt[1, 2]));
      mt[2, 3] = (tcz - (tcx * mt[2, 0]) - (tcy * mt[2, 1]) - (tcz * mt[2, 2]));

      mt[3, 0] = mt[3, 1] = mt[3, 2] = 0;
      mt[3, 3] = 1;

      return mt;
    }

    /// <summary>
    /// combine this transform with another 
    /// </summary>
    /// <param name="trans">transform to merge with</param>
    /// <returns>new transform</returns>
    public Transform Apply(Transform trans)
    {
      Transform newtrans = new Transform(null, World);
      // Cloned so that combining does not change this node's rotation.
      SFRotation combinedRotation = (SFRotation)rotation.FieldClone();

      newtrans.translation.x = translation.x + trans.translation.x;
      newtrans.translation.y = translation.y + trans.translation.y;
      newtrans.translation.z = translation.z + trans.translation.z;

      combinedRotation.combine(trans.rotation);
      newtrans.rotation = combinedRotation;

      newtrans.scale.x = scale.x * trans.scale.x;
      newtrans.scale.y = scale.y * trans.scale.y;
      newtrans.scale.z = scale.z * trans.scale.z;

      return newtrans;
    }
  }
}
