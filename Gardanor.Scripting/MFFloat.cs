/*
 * Builds a list of doubles from any mix of arguments and renders it as "[ a, b ]".
 */
using System.Collections;

namespace Gardanor.Scripting
{
    public class MFFloat : TransferType
    {
        public ArrayList sffloat_list = new ArrayList();
        public MFFloat(params object[] os)
        {
            
            TransferType transferValue = null;
            foreach (object o in os)
            {
                // Nulls are skipped, and a value that parses neither from a TransferType's text
                // nor from its own ToString() is silently dropped, so the list can be shorter than
                // the argument count.
                if (o != null)
                {
                    try
                    {
                        transferValue = (TransferType)o;
                        sffloat_list.Add(double.Parse(transferValue.ValueAsString()));
                    }
                    catch { transferValue = null; };
                    // Runs only when the cast or the parse above failed, retrying with the
                    // argument's ToString(); double.Parse uses the current culture.
                    try
                    {
                        if (transferValue == null)
                        {
                            sffloat_list.Add(double.Parse(o.ToString()));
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
            foreach (double f in sffloat_list)
            {
                // first_iter is true after the first item, so commas fall only between items: 1.5
                // and 2 give "[ 1.5, 2 ]", and an empty list gives "[  ]".
                if (first_iter) ret += ", ";
                first_iter = true;
                ret += f;
            }
            ret += " ]";
            return ret;
        }
    }
}
