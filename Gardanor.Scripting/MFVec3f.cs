/*
 * Collects the text of TransferType arguments, such as SFVec3f values, and renders it as a
 * comma-separated, bracketed list.
 */
using System.Collections;

namespace Gardanor.Scripting
{
    public class MFVec3f : TransferType
    {
        public ArrayList sfvec3f_list = new ArrayList();
        public MFVec3f(params object[] os)
        {
            TransferType transferValue = null;
            foreach (object o in os)
            {
                // Values that are not TransferType fail the cast and are dropped; nulls are
                // skipped.
                if (o != null)
                {
                    try
                    {
                        transferValue = (TransferType)o;
                        sfvec3f_list.Add(transferValue.ValueAsString());
                    }
                    catch { transferValue = null; };
                }
            }      
        }

        public string ValueAsString()
        {
            string ret = "[ ";
            bool first_iter = false;
            foreach (string f in sfvec3f_list)
            {
                if (first_iter) ret += ", ";
                first_iter = true;
                // Vectors (1,2,3) and (4,5,6) render as "[ 1 2 3, 4 5 6 ]".
                ret += f;
            }
            ret += " ]";
            return ret;
        }
    }
}
