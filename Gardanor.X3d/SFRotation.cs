using System;

namespace Gardanor.X3d
{
  /// <summary>
  /// Field: rotation around an axis
  /// </summary>
  public class SFRotation : VRMLDatatype
  {
    /// <summary>
    /// rotation angle
    /// </summary>
    public double angle;
    /// <summary>
    /// x axis direction component
    /// </summary>
    public double x;
    /// <summary>
    /// y axis direction component
    /// </summary>
    public double y;
    /// <summary>
    /// z axis direction component
    /// </summary>
    public double z = 1;

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="other"></param>
    public SFRotation(SFRotation other)
    {
      x = other.x;
      y = other.y;
      z = other.z;
      angle = other.angle;
      VrmlDatatype = VrmlDef.SFRotation;
      Type = other.Type;
      name = other.Name;
    }

    /// <summary>
    /// constructor
    /// </summary>
    public SFRotation()
    {
      VrmlDatatype = VrmlDef.SFRotation;
      x = y = 0; z = 1;
      angle = 0;
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="name">proto field name</param>
    public SFRotation(string name)
    {
      VrmlDatatype = VrmlDef.SFRotation;
      this.name = name;
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="type">field type</param>
    /// <param name="name">field name</param>
    /// <param name="x">x axis direction component</param>
    /// <param name="y">y axis direction component</param>
    /// <param name="z">z axis direction component</param>
    /// <param name="angle">angle of roation around direction axis</param>
    /// <param name="parent">parent node</param>
    public SFRotation(string type, string name, double x, double y,
      double z, double angle, SFNode parent) : base(type, name, parent)
    {
      VrmlDatatype = VrmlDef.SFRotation;
      this.angle = angle;
      this.x = x;
      this.y = y;
      this.z = z;
      changed = false;
    }

    /// <summary>
    /// constructor, parses the string values
    /// </summary>
    /// <param name="type">field type</param>
    /// <param name="name">field name</param>
    /// <param name="entries">string values</param>
    /// <param name="parent">parent node</param>
    public SFRotation(string type, string name, string entries, SFNode parent) : base(type, name, parent)
    {
      VrmlDatatype = VrmlDef.SFRotation;
      FromStringParser(new StringParser(entries));
      changed = false;
    }

    /// <summary>
    /// access rotation components
    /// </summary>
    public double this[int i]
    {
      get
      {
        switch (i)
        {
          case 0:
            return x;
          case 1:
            return y;
          case 2:
            return z;
          case 3:
            return angle;
          default:
            throw new IndexOutOfRangeException();

        }
      }
      set
      {
        switch (i)
        {
          case 0:
            x = value;
            break;
          case 1:
            y = value;
            break;
          case 2:
            z = value;
            break;
          case 3:
            angle = value;
            break;
          default:
            throw new IndexOutOfRangeException();
        }
      }
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="type">field type</param>
    /// <param name="name">field name</param>
    /// <param name="parent">parent node</param>
    public SFRotation(string type, string name, SFNode parent)
      : base(type, name, parent)
    {
      VrmlDatatype = VrmlDef.SFRotation;
      angle = x = y = 0;
      z = 1;
    }

    /// <summary>
    /// sets the 4 rotation property values in a string
    /// </summary>
    public override String FieldString
    {
      // Returns "IS name" for a proto-linked field; otherwise the axis then the angle in the
      // X3D number format.
      get
      {
        if (isflag)
          return "IS " + isname;
        else
          return x.ToString(SceneGraph.X3dNumberFormatInfo) + " " + y.ToString(SceneGraph.X3dNumberFormatInfo) + " " + z.ToString(SceneGraph.X3dNumberFormatInfo) + " " + angle.ToString(SceneGraph.X3dNumberFormatInfo);
      }
      set
      {
        FromStringParser(new StringParser(value));
      }
    }

    /// <summary>
    /// sets the property values from the StringParser
    /// </summary>
    /// <param name="sp"></param>
    public override void FromStringParser(StringParser sp)
    {
      // Stops at the first bad token; earlier values stay set and the later ones keep their old
      // values.
      try
      {
        x = Double.Parse(sp.NextIdentifier(), SceneGraph.X3dNumberFormatInfo);
        y = Double.Parse(sp.NextIdentifier(), SceneGraph.X3dNumberFormatInfo);
        z = Double.Parse(sp.NextIdentifier(), SceneGraph.X3dNumberFormatInfo);
        angle = Double.Parse(sp.NextIdentifier(), SceneGraph.X3dNumberFormatInfo);
      }
      catch (Exception)
      {
      }

      // Marked changed and routed even if parsing failed.
      changed = true;
      UseRoutes();
    }

    /// <summary>
    /// gets the transformed point
    /// </summary>
    /// <param name="p1">point</param>
    /// <returns>transformed point</returns>
    public SmallSFVec3f getTransform(SmallSFVec3f p1)
    {
      double qax, qay, qaz, qaw;
      double insina;
      double outx, outy, outz;

      insina = Math.Sin(angle / 2);
      qax = x * insina;
      qay = y * insina;
      qaz = z * insina;
      qaw = Math.Cos(angle / 2);

      outx = qaw * qaw * p1.x + 2 * qay * qaw * p1.z - 2 * qaz * qaw * p1.y +
             qax * qax * p1.x + 2 * qay * qax * p1.y + 2 * qaz * qax * p1.z -
             qaz * qaz * p1.x - qay * qay * p1.x;

      outy = 2 * qax * qay * p1.x + qay * qay * p1.y + 2 * qaz * qay * p1.z + 2 * qaw * qaz * p1.x - qaz * qaz * p1.y
             + qaw * qaw * p1.y - 2 * qax * qaw * p1.z - qax * qax * p1.y;

      outz = 2 * qax * qaz * p1.x + 2 * qay * qaz * p1.y + qaz * qaz * p1.z - 2 * qaw * qay * p1.x - qay * qay * p1.z +
      2 * qaw * qax * p1.y - qax * qax * p1.z + qaw * qaw * p1.z;

      SmallSFVec3f p2;
      p2.x = outx;
      p2.y = outy;
      p2.z = outz;
      return p2;
    }

    /// <summary>
    /// from euler angles
    /// </summary>
    /// <param name="heading"></param>
    /// <param name="attitude"></param>
    /// <param name="bank"></param>
    public void FromEuler(double heading, double attitude, double bank)
    {
      // Assuming the angles are in radians.

      double c1 = Math.Cos(heading / 2);
      double s1 = Math.Sin(heading / 2);
      double c2 = Math.Cos(attitude / 2);
      double s2 = Math.Sin(attitude / 2);
      double c3 = Math.Cos(bank / 2);
      double s3 = Math.Sin(bank / 2);

      double c1c2 = c1 * c2;
      double s1s2 = s1 * s2;
      // The quaternion w value is held in angle until toAxisAngle turns it back.
      this.angle = c1c2 * c3 + s1s2 * s3;
      this.x = c1c2 * s3 - s1s2 * c3;
      this.y = c1 * s2 * c3 + s1 * c2 * s3;
      this.z = s1 * c2 * c3 - c1 * s2 * s3;

      toAxisAngle();
    }

    /// <summary>
    /// combines the rotation with another rotation
    /// </summary>
    /// <param name="r"></param>
    public void combine(SFRotation r)
    {
      // A null argument leaves the rotation as it is.
      if (r == null) return;
      toQuaternion();

      double qax, qay, qaz, qaw, qbx, qby, qbz, qbw;

      qax = x;
      qay = y;
      qaz = z;
      qaw = angle;

      double insina;

      insina = Math.Sin(r.angle / 2);
      qbx = r.x * insina;
      qby = r.y * insina;
      qbz = r.z * insina;
      qbw = Math.Cos(r.angle / 2);

      // Quaternion product this * r; swapping the order gives a different rotation.
      angle = qaw * qbw - qax * qbx - qay * qby - qaz * qbz;
      x = qax * qbw + qaw * qbx + qay * qbz - qaz * qby;
      y = qaw * qby - qax * qbz + qay * qbw + qaz * qbx;
      z = qaw * qbz + qax * qby - qay * qbx + qaz * qbw;

      toAxisAngle();
    }

    /// <summary>
    /// combines the rotation with an euler angle
    /// </summary>
    /// <param name="heading"></param>
    /// <param name="attitude"></param>
    /// <param name="bank"></param>
    public void combine(double heading, double attitude, double bank)//euler as a quaternion
    {
      // Assuming the angles are in radians.
      
      double c1 = Math.Cos(heading / 2);
      double s1 = Math.Sin(heading / 2);
      double c2 = Math.Cos(attitude / 2);
      double s2 = Math.Sin(attitude / 2);
      double c3 = Math.Cos(bank / 2);
      double s3 = Math.Sin(bank / 2);

      double c1c2 = c1 * c2;
      double s1s2 = s1 * s2;

      double nangle;
      double nx;
      double ny;
      double nz;
      double qax, qay, qaz, qaw;

      nangle = (c1c2 * c3 + s1s2 * s3);
      nx = (c1c2 * s3 - s1s2 * c3);
      ny = (c1 * s2 * c3 + s1 * c2 * s3);
      nz = (s1 * c2 * c3 - c1 * s2 * s3);

      toQuaternion();
      qax = x;
      qay = y;
      qaz = z;
      qaw = angle;

      angle = qaw * nangle - qax * nx - qay * ny - qaz * nz;
      x = qax * nangle + qaw * nx + qay * nz - qaz * ny;
      y = qaw * ny - qax * nz + qay * nangle + qaz * nx;
      z = qaw * nz + qax * ny - qay * nx + qaz * nangle;

      toAxisAngle();
    }

    /// <summary>
    /// transform from quaternion back to axis angle
    /// </summary>
    protected void toAxisAngle()
    {
      // sin(angle/2) rebuilt from w; near zero rotation the scale is set to 1 to avoid dividing by
      // about zero. Example: w=0.7071 gives scale 0.7071 and an angle of pi/2.
      double scale = Math.Sqrt(1 - angle * angle);
      if (Math.Abs(scale) < 0.001)
        scale = 1;

      // Math.Acos returns NaN if w drifts above 1 from rounding.
      angle = 2 * Math.Acos(angle);

      x = x / scale;
      y = y / scale;
      z = z / scale;
    }

    /// <summary>
    /// transform from axis angle to quaternion
    /// </summary>
    protected void toQuaternion()
    {
      double insina;

      insina = Math.Sin(angle / 2);
      x = x * insina;
      y = y * insina;
      z = z * insina;
      angle = Math.Cos(angle / 2);
    }

    /// <summary>
    /// transform from axis angle to quaternion
    /// </summary>
    /// <param name="qax">x component</param>
    /// <param name="qay">y component</param>
    /// <param name="qaz">z component</param>
    /// <param name="qaw">w component</param>
    public void toQuaternion(ref double qax, ref double qay, ref double qaz, ref double qaw)
    {
      double insina;

      insina = Math.Sin(angle / 2);
      qax = x * insina;
      qay = y * insina;
      qaz = z * insina;
      qaw = Math.Cos(angle / 2);
    }

    /// <summary>
    /// get the inverted rotation
    /// </summary>
    /// <returns></returns>
    public SFRotation inverse()
    {
      SFRotation r2 = new SFRotation(this);
      r2.angle = -r2.angle;
      return r2;
    }

    /// <summary>
    /// number of rotation properties
    /// </summary>
    public override int NoFields
    {
      get
      {
        return 4;
      }
    }

    /// <summary>
    /// transform from quaternion to euler angles
    /// </summary>
    /// <param name="heading"></param>
    /// <param name="attitude"></param>
    /// <param name="bank"></param>
    public void toEuler(ref double heading, ref double attitude, ref double bank)
    {
      toQuaternion();
      double pw, px, py, pz;

      pw = angle;
      px = x;
      py = y;
      pz = z;

      // Only the upper bound is clamped; a value below -1 makes Asin return NaN.
      double test = 2 * pw * py - 2 * px * pz;
      if (test > 1.0)
        attitude = Math.Asin(1.0);
      else
        attitude = Math.Asin(2 * pw * py - 2 * px * pz);

      heading = Math.Atan2(2 * pw * pz + 2 * px * py, pw * pw + px * px - py * py - pz * pz);
      bank = Math.Atan2(2 * pw * px + 2 * py * pz, pw * pw - px * px - py * py + pz * pz);
      // Restores axis-angle form; the fields must not be read between toQuaternion and this call.
      toAxisAngle();
    }

    /// <summary>
    /// sets a component of the rotation
    /// </summary>
    /// <param name="index">component index</param>
    /// <param name="o">value</param>
    public override void SetSubfield(int index, object o)
    {
      double p = 0;

      // Unboxing works only for a boxed double; other types such as float or string are parsed
      // from their text.
      bool failedcast = false;
      try
      {
        p = (double)o;
      }
      catch
      {
        failedcast = true;
      }
      if (failedcast)
        try
        {
          // Parsed as float, so precision is lost; if parsing fails the value 0 is stored.
          p = float.Parse(o.ToString(), SceneGraph.X3dNumberFormatInfo);
        }
        catch (Exception)
        {
        }

      // Indices outside 0..3 are ignored.
      if (index == 0)
        x = p;
      else if (index == 1)
        y = p;
      else if (index == 2)
        z = p;
      else if (index == 3)
        angle = p;
    }

    /// <summary>
    /// returns a component of the rotation
    /// </summary>
    /// <param name="index">component index</param>
    /// <returns>field containing the component</returns>
    public override VRMLDatatype GetSubfield(int index)
    {
      SFFloat f = new SFFloat();
      if (index == 0)
        f.value = x;
      else if (index == 1)
        f.value = y;
      else if (index == 2)
        f.value = z;
      else if (index == 3)
        f.value = angle;

      // Outside 0..3 a default SFFloat is returned.
      return f;
    }

    /// <summary>
    /// creates a copy of the rotation
    /// </summary>
    /// <returns></returns>
    public override VRMLDatatype FieldClone()
    {
      // Shallow copy; the parent reference is shared with the original.
      return (SFRotation)this.MemberwiseClone();
    }

  }//~SFRotation()
}
