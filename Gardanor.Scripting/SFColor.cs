/*
 * Holds three doubles taken from any mix of arguments and renders them separated by spaces. Each
 * argument goes through the same two steps: parse a TransferType's text, otherwise parse its
 * ToString(). A null or unparsable argument leaves that component at 0.
 */
namespace Gardanor.Scripting
{
    public class SFColor : TransferType
    {        
        private double x,y,z;
        public SFColor(object o1, object o2, object o3)
        {
            TransferType transferValue = null;            
            // Example in a culture with dot decimals: arguments 1, "0.5" and null give x=1, y=0.5
            // and z=0.
            if (o1 != null)
            {
                try{
                    transferValue = (TransferType)o1;
                    x = double.Parse(transferValue.ValueAsString());                    
                }catch{ transferValue = null; };
                try
                {
                    // Reached when o1 is not a TransferType or its text did not parse.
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
                try{
                    transferValue = (TransferType)o2;
                    y = double.Parse(transferValue.ValueAsString());                    
                }catch { transferValue = null; };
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
                try{
                    transferValue = (TransferType)o3;
                    z = double.Parse(transferValue.ValueAsString());                    
                }catch{ transferValue = null; };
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
            // Plain ToString() follows the current culture, so a culture with comma decimals
            // prints 0,5 here; SFRotation instead replaces commas with dots.
            return x.ToString() + " " + y.ToString() + " " + z.ToString();
        }


        /// <summary>
        /// Returns the same text as ValueAsString, so concatenating a color into a string yields "x
        /// y z".
        /// </summary>
        public override string ToString()
        {
            return this.ValueAsString();
        }

    }
}
