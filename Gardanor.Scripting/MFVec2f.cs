/*
 * Collects the text of TransferType arguments, such as SFVec2f values, and renders it as a
 * comma-separated, bracketed list.
 */
using System.Collections;

namespace Gardanor.Scripting
{
    public class MFVec2f : TransferType
    {
        public ArrayList sfvec2f_list = new ArrayList();
        public MFVec2f(params object[] os)
        {            
            TransferType transferValue = null;
            foreach (object o in os)
            {
                // Only TransferType arguments are kept, stored as their ValueAsString() text; any
                // other value fails the cast and is dropped, and nulls are skipped.
                if (o != null)
                {
                    try
                    {
                        transferValue = (TransferType)o;
                        sfvec2f_list.Add(transferValue.ValueAsString());
                    }
                    catch { transferValue = null; };
                }
            }      
        }

        public string ValueAsString()
        {
            string ret = "[ ";
            bool first_iter = false;
            foreach (string f in sfvec2f_list)
            {
                if (first_iter) ret += ", ";
                first_iter = true;
                // Two vectors (1,2) and (3,4) render as "[ 1 2, 3 4 ]".
                ret += f;
            }
            ret += " ]";
            return ret;
        }
    }
}
