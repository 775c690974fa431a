/*
 * Holds a list of SFRotation objects and converts it to and from VRML97 text, where each rotation
 * is written and read as axis x y z followed by the angle. FromStringParser clears the list and
 * reads one bare rotation or a bracketed list, then marks the field changed and fires routes. The
 * FieldString setter uses the same path. GetSubfield and both SetSubfield overloads grow the list
 * with default rotations when the index lies past the end, so the slot is created before it is
 * used.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Gardanor.X3d
{

    public class MFRotation : MFDatatype
    {
        public List<SFRotation> rotationlist;
        public MFRotation()
            : base()
        {
            VrmlDatatype = VrmlDef.MFRotation;
            rotationlist = new List<SFRotation>();
        }


       
        public MFRotation(String type, String name, SFNode parent)
            : base(type, name, parent)
        {
            VrmlDatatype = VrmlDef.MFRotation;
            rotationlist = new List<SFRotation>();
        }

        public void Add(params SFRotation[] rotations)
        {
            foreach (SFRotation r in rotations)
                rotationlist.Add(r);
        }

        /// <summary>
        /// The parameters take the angle first, while the text form puts it last, so callers must
        /// keep the two orders apart.
        /// </summary>
        public void Add(double angle, double x, double y, double z)
        {
            SFRotation r = new SFRotation();
            r.angle = angle;
            r.x = x;
            r.y = y;
            r.z = z;
            rotationlist.Add(r);
        }


        public override string FieldString
        {
            get
            {
                if (isflag)
                    return "IS " + isname;
                else
                {
                    StringBuilder sb = new StringBuilder("[");
                    bool first = true;
                    int clength = 0;
                    foreach (SFRotation r in rotationlist)
                    {
                        if (first != true)
                            sb.Append(",");
                        else
                            first = false;

                        // Writes the axis before the angle, for example "[ 0 1 0 1.57, 1 0 0
                        // 3.14]" for two rotations.
                        sb.Append(" " + r.x.ToString(SceneGraph.X3dNumberFormatInfo) + " " + r.y.ToString(SceneGraph.X3dNumberFormatInfo) + " " + r.z.ToString(SceneGraph.X3dNumberFormatInfo) + " " + r.angle.ToString(SceneGraph.X3dNumberFormatInfo)); 
                        // Counts one per rotation, so a line break follows the 1001st rotation and
                        // counting restarts.
                        clength++;
                        if (clength > 1000)
                        {
                            sb.Append("\n");
                            clength = 0;
                        }
                    }
                    sb.Append("]");
                    return sb.ToString();
                }
            }
            set
            {  FromStringParser(new StringParser(value));}  
        }

        public override VRMLDatatype FieldClone()
        {
            MFRotation dt = (MFRotation)this.MemberwiseClone();
            dt.rotationlist = new List<SFRotation>();
            foreach (SFRotation l in this.rotationlist)
            {
                // The clone gets a new list that holds a new SFRotation built from each entry.
                dt.rotationlist.Add(new SFRotation(l));
            }
            return dt;

        }

        public override void FromStringParser(StringParser sp)
        {
            rotationlist.Clear();
            string t;
            double angle = 0;
            double x = 0; double y = 0; double z = 0;
            int mode = 1;
            t = sp.NextIdentifier();
            // Without an opening bracket a single rotation x y z angle is read; any parse failure
            // leaves the list empty.
            if (t != "[")
              { 
                try { 
                  x = Double.Parse(t, SceneGraph.X3dNumberFormatInfo); 
                  y = Double.Parse( sp.NextIdentifier(), SceneGraph.X3dNumberFormatInfo);
                  z = Double.Parse( sp.NextIdentifier(), SceneGraph.X3dNumberFormatInfo);
                  angle = Double.Parse( sp.NextIdentifier(), SceneGraph.X3dNumberFormatInfo);
                  Add(angle, x, y, z);
                 }  catch(Exception) { }
              }
            else
            { 
              t = sp.NextIdentifier();
              // Unlike the color parser, an empty token also ends the loop here.
              while ((sp.IsEnd() == false) && (t != "") && (t != "]"))
              {
                  // A comma returns to the x slot and discards any partly read rotation.
                  if (t == ",")
                      mode = 1;
                  else if (t != "") {
                      // Each token is parsed in its own try, so a bad token is skipped and the
                      // next token is tried for the same slot. In "[0 1 x 0 1.57]" the x is
                      // skipped and 0 becomes z.
                      try
                      {
                          if (mode == 1)
                          {
                              x = Double.Parse(t, SceneGraph.X3dNumberFormatInfo);
                              mode = 2;
                          }
                          else if (mode == 2)
                          {
                              y = Double.Parse(t, SceneGraph.X3dNumberFormatInfo);
                              mode = 3;
                          }
                          else if (mode == 3)
                          {
                              z = Double.Parse(t, SceneGraph.X3dNumberFormatInfo);
                              mode = 4;
                          }
                          else if (mode == 4)
                          {
                              angle = Double.Parse(t, SceneGraph.X3dNumberFormatInfo);
                              this.Add(angle, x, y, z);
                              mode = 1;
                          }
                      } catch (Exception) { }
                  }
                  t = sp.NextIdentifier();
              }
            }
            changed = true;
            UseRoutes();   
        }

        public override VRMLDatatype GetSubfield(int index)
        {
            while (rotationlist.Count <= index)
            {
                rotationlist.Add(new SFRotation());
            }
            // Returns the stored object itself, so changes to it change the list entry.
            return rotationlist[index];
        }
 
        public override void SetSubfield(int index, object o)
        {
 	        if (index<0)
                return;
            // Grows the list with default rotations until it holds index.
            while (rotationlist.Count <= index)
            {
                rotationlist.Add(new SFRotation());
            }
            try
            {
                // If o is not an SFRotation the cast throws, and the entry is set from o's text
                // through its FieldString instead.
                rotationlist[index] = (SFRotation)o;
            }
            catch (Exception)
            {
                rotationlist[index].FieldString = o.ToString();
            }
            Changed = true;
            UseRoutes();
        }

        public override void SetSubfield(int index, int index2, object o)
        {
            // index2 selects 0 = x, 1 = y, 2 = z, 3 = angle; any other value returns without
            // marking a change.
            if ((index2 < 0) ||  (index2 > 3))
                return;
            while (rotationlist.Count <= index)
            {
                rotationlist.Add(new SFRotation());
            }
            try
            {
                SFRotation l1 = rotationlist[index];
                // A value that does not parse is ignored, but the field is still marked changed
                // and routed.
                if (index2 == 0)
                    l1.x = double.Parse(o.ToString(), SceneGraph.X3dNumberFormatInfo);
                else if (index2 == 1)
                    l1.y = double.Parse(o.ToString(), SceneGraph.X3dNumberFormatInfo);

                else if (index2 == 2)
                    l1.z = double.Parse(o.ToString(), SceneGraph.X3dNumberFormatInfo);
                else if (index2 == 3)
                    l1.angle = double.Parse(o.ToString(), SceneGraph.X3dNumberFormatInfo);
            }
            catch (Exception) { }
            Changed = true;
            UseRoutes();
        }

        public override int lenght
        {
            get { return rotationlist.Count; }
        }

    }



}
