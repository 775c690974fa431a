/*
 * Builds a list of ints from any mix of arguments and renders it as "[ a, b ]".
 */
using System.Collections;

namespace Gardanor.Scripting
{
    public class MFInt32 : TransferType
    {
        public ArrayList sfint32_list = new ArrayList();
        public MFInt32(params object[] os)
        {
            
            TransferType transferValue = null;
            foreach (object o in os)
            {
                // Nulls are skipped and unparsable values dropped; each value is parsed as a
                // double and then cast, so fractions truncate toward zero: "2.7" gives 2 and
                // "-2.7" gives -2.
                if (o != null)
                {
                    try
                    {
                        transferValue = (TransferType)o;
                        sfint32_list.Add((int)double.Parse(transferValue.ValueAsString()));
                    }
                    catch { transferValue = null; };
                    // Falls back to the argument's own ToString() only when the TransferType path
                    // failed.
                    try
                    {
                        if (transferValue == null)
                        {
                            sfint32_list.Add((int)double.Parse(o.ToString()));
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
            foreach (int f in sfint32_list)
            {
                // Commas fall only between items: 3 and 4 give "[ 3, 4 ]".
                if (first_iter) ret += ", ";
                first_iter = true;
                ret += f;
            }
            ret += " ]";
            return ret;
        }
    }
}
