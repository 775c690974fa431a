/*
 * Single boolean field value that converts between its flag and field text. The FieldString setter
 * calls FromString, marks the field changed and calls UseRoutes. The getter writes TRUE, FALSE or
 * an IS reference.
 */
using System;

namespace Gardanor.X3d
{
    /// <summary>
    /// The SFBool VRML datatype. Holds 1 boolean value.
    /// </summary>
    public class SFBool : VRMLDatatype
    {
        public bool flag;	

        public SFBool()
        {
            VrmlDatatype = VrmlDef.SFBool;
        }
        
        public SFBool(string type, string name, bool flag, SFNode parent)
            : base(type, name, parent)
        {
            VrmlDatatype = VrmlDef.SFBool;
            this.flag = flag;
        }

        /// <summary>
        /// An empty entry counts as true; otherwise bool.Parse accepts true or false in any case
        /// and throws FormatException on other text.
        /// </summary>
        public SFBool(string type, string name, string entry, SFNode parent)
            : base(type, name, parent)
        {
            VrmlDatatype = VrmlDef.SFBool;
            if (entry == "")
                flag = true;
            else
                flag = bool.Parse(entry);
        }

        public SFBool(string type, string name, SFNode parent)
            : base(type, name, parent)
        {
            VrmlDatatype = VrmlDef.SFBool;
        }

        public int FromString(string value)
        {
            // Text containing IS returns -1 and leaves the flag unchanged. Words match as
            // substrings in three spellings, so "tRue" matches none. Unmatched text sets the flag
            // from "1" and returns -1 either way.
            if (value.IndexOf("IS") != -1)
                return -1;
            else if (value.IndexOf("TRUE") != -1 || value.IndexOf("True") != -1 || value.IndexOf("true") != -1)
                this.flag = true;
            else if (value.IndexOf("FALSE") != -1 || value.IndexOf("False") != -1 || value.IndexOf("false") != -1)
                this.flag = false;
            else
            {
                if (value == "1")
                    this.flag = true;
                else
                    this.flag = false;
                return -1;
            }
            return 0;
        }

        public override string FieldString
        {
            get
            {
                if (isflag)
                    return "IS " + isname;
                else if (flag)
                    return "TRUE";
                else
                    return "FALSE";
            }
            // The FromString result is not checked, so changed is set and routes run even for text
            // it did not understand.
            set
            {
                FromString(value);
                changed = true;
                UseRoutes();
            }
        }

        public override int NoFields
        {
            get
            {
                return 1;
            }
        }
    }
}
