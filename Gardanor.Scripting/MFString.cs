/*
 * Collects strings from any mix of arguments and renders them as a bracketed list of quoted items.
 */
using System.Collections;

namespace Gardanor.Scripting
{
    public class MFString : TransferType
    {
        public ArrayList sfstringList = new ArrayList();
        public MFString(params object[] os)
        {            
            TransferType transferValue = null;
            foreach (object o in os)
            {
                if (o != null)
                {
                    try
                    {
                        transferValue = (TransferType)o;
                        // Every double quote is removed before storing, so the quotes added by
                        // ValueAsString are the only ones in the output: text "hi" with its quotes
                        // is stored as hi.
                        sfstringList.Add(transferValue.ValueAsString().Replace("\"", ""));
                    }
                    catch { transferValue = null; };
                    try
                    {
                        // Arguments that are not TransferType values use their ToString(); nulls
                        // are skipped.
                        if (transferValue == null)
                        {
                            sfstringList.Add(o.ToString().Replace("\"", ""));
                        }
                    }
                    catch { };
                }
            }      
        }

        public string ValueAsString()
        {
            string ret = "[ ";
            bool first_iter = false;
            foreach (string f in sfstringList)
            {
                if (first_iter) ret += ", ";
                first_iter = true;
                // Each item is wrapped in quotes and joined with ", ": a and b give [ "a", "b" ].
                ret += "\"" + f + "\"";
            }
            ret += " ]";
            return ret;
        }
    }
}
