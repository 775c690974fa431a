/*
 * Holds a 3D vector as three doubles parsed one by one from the arguments and renders them as "x y
 * z". Each argument is tried first as a TransferType whose text is parsed, then as a plain value
 * through ToString(). Null or unparsable arguments leave that component at 0, and no exception
 * escapes the constructor.
 */
namespace Gardanor.Scripting
{
    public class SFVec3f : TransferType
    {        
        private double x, y, z;
        public SFVec3f(object o1, object o2, object o3)
        {
            TransferType transferValue = null;
            // An SFFloat argument goes through the first branch; a number or a numeric string goes
            // through the second.
            if (o1 != null)
            {
                try
                {
                    transferValue = (TransferType)o1;
                    x = double.Parse(transferValue.ValueAsString());
                }
                catch { transferValue = null; };
                try
                {
                    // transferValue is null here when the cast threw or the parse of its text
                    // threw, so either failure gets this second try.
                    if (transferValue == null)
                    {                        
                        x = double.Parse(o1.ToString());
                    }
                }
                catch { };
            }
            transferValue = null;
            if (o2 != null)
            {
                try
                {
                    transferValue = (TransferType)o2;
                    y = double.Parse(transferValue.ValueAsString());
                }
                catch { transferValue = null; };
                try
                {
                    if (transferValue == null)
                    {                        
                        y = double.Parse(o2.ToString());
                    }                    
                }
                catch { };
            }
            transferValue = null;
            if (o3 != null)
            {
                try
                {
                    transferValue = (TransferType)o3;
                    z = double.Parse(transferValue.ValueAsString());
                }
                catch { transferValue = null; };
                try
                {
                    if (transferValue == null)
                    {                        
                        z = double.Parse(o3.ToString());
                    }
                }
                catch { };
            }
        }

        public string ValueAsString()
        {
            // Example: 1, 2 and 3 give "1 2 3"; current-culture formatting applies, with no dot
            // replacement as in SFRotation.
            return x.ToString()+" "+y.ToString()+" "+z.ToString();
        }

        
        /// <summary>
        /// Makes string concatenation yield the same "x y z" text.
        /// </summary>
        public override string ToString()
        {
            return this.ValueAsString();
        }

    }
}
