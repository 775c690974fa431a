/*
 * Holds a list of RGB colors as decimal triples and converts it to and from VRML97 text.
 * FromStringParser clears the list and reads either one bare triple or a bracketed, comma
 * separated list. It then marks the field changed and fires its routes, and the FieldString setter
 * feeds a string through the same path. The getter writes the list back in the same notation, or
 * as an IS reference when isflag is set.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace Gardanor.X3d
{


    public class MFColor  : MFDatatype
    {

        /// <summary>
        /// SmallSFColor is a struct, so the list holds its entries by value.
        /// </summary>
        public List<SmallSFColor> colorlist;

        public MFColor()
            : base()
        {
            VrmlDatatype = VrmlDef.MFColor;
            colorlist = new List<SmallSFColor>();
        }

        public MFColor(String type, String name, SFNode parent)
            : base(type, name, parent)
        {
            VrmlDatatype = VrmlDef.MFColor;
            colorlist = new List<SmallSFColor>();
        }

        public void Add(params SFColor[] colors)
        {
            foreach (SFColor c in colors)
                colorlist.Add(c.ToSmallSFColor());
        }

        public void Add(decimal red, decimal green, decimal blue)
        {
            SmallSFColor c;
            c.red = red;
            c.green = green;
            c.blue = blue;
            colorlist.Add(c);
        }
        
        /// <summary>
        /// Value of a MFColor as a String representation in VRML97 notation using
        /// [r g b, r g b, ...]
        /// </summary>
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
                    foreach (SmallSFColor c in colorlist)
                    {
                        if (first != true)
                            sb.Append(",");
                        else
                            first = false;
                        // clength grows by four per color, so at the 251st color it passes 1000
                        // (251 × 4 = 1004). A line break is then written after that comma and
                        // before the color, and counting restarts.
                        clength += 4;
                        if (clength > 1000)
                        {
                            sb.Append("\n");
                            clength = 0;
                        }
                       // Each component is written with a leading space, so two colors come out as
                       // "[ 1 0 0, 0 0 1]".
                       sb.Append(" " + c.red.ToString(SceneGraph.X3dNumberFormatInfo) + " " + c.green.ToString(SceneGraph.X3dNumberFormatInfo) + " " + c.blue.ToString(SceneGraph.X3dNumberFormatInfo));
                    }
                    return sb.ToString() + "]";

                }
            }
            set {FromStringParser(new StringParser(value));}
        }

        public override void FromStringParser(StringParser sp)
        {
            string t;
            decimal red = 0;
            decimal green = 0;
            decimal blue = 0;
            int mode = 1;
            colorlist.Clear();

            t = sp.NextIdentifier();
            // Without an opening bracket exactly one triple is read; if any of the three fails to
            // parse, nothing is added and the list stays empty.
            if (t != "[")
            {
                try {
                  red = decimal.Parse(t, SceneGraph.X3dNumberFormatInfo);
                  green = decimal.Parse(sp.NextIdentifier(), SceneGraph.X3dNumberFormatInfo);
                  blue = decimal.Parse(sp.NextIdentifier(), SceneGraph.X3dNumberFormatInfo);
                  Add(red, green, blue);
                } catch (Exception) { }
            }
            else
            {
                t = sp.NextIdentifier();
                // The try wraps the whole loop, so the first token that fails to parse ends
                // reading and keeps only the colors added before it.
                try
                {
                    while ((sp.IsEnd() == false) && (t != "]"))
                    {
                        // A comma resets to the red slot, so an incomplete triple before it is
                        // dropped; "[1 0 0, 0 1 0]" adds two colors.
                        if (t == ",")
                            mode = 1;
                        else if (t != "")
                        {
                            if (mode == 1)
                            {
                                red = decimal.Parse(t, SceneGraph.X3dNumberFormatInfo);
                                mode = 2;
                            }
                            else if (mode == 2)
                            {
                                green = decimal.Parse(t, SceneGraph.X3dNumberFormatInfo);
                                mode = 3;
                            }
                            else if (mode == 3)
                            {
                                blue = decimal.Parse(t, SceneGraph.X3dNumberFormatInfo);
                                Add(red, green, blue);
                                mode = 1;
                            }
                        }
                        t = sp.NextIdentifier();
                    }
                } catch (Exception) { }
            }
            // Runs even after a parse failure, so a partly read value is still marked changed and
            // routed.
            changed = true;
            UseRoutes();
        }
    	
        public override VRMLDatatype  FieldClone()
        {
	        MFColor dt = (MFColor)this.MemberwiseClone();
	        // The clone gets its own list; since the entries are struct values, edits to either
	        // list leave the other alone.
	        dt.colorlist = new List<SmallSFColor>();
	        foreach (SmallSFColor l in colorlist)
	            dt.colorlist.Add(l);
	        return dt;
        }

        public override VRMLDatatype GetSubfield(int index)
        {
            SmallSFColor t;
            // Pads the list with black (0 0 0) entries until index exists, so reading past the end
            // grows the field.
            while (colorlist.Count <= index)
            {
                t.red = 0;
                t.green = 0;
                t.blue = 0;
                colorlist.Add(t);
            }
            return new SFColor(colorlist[index]);
        }
        public override int lenght { get { return colorlist.Count; } }
    }
}
