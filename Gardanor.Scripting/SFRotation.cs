/*
 * Holds a rotation as four doubles x, y, z and a, each parsed from a TransferType's text or from
 * the argument's ToString(); null or unparsable arguments leave 0. ValueAsString writes the four
 * values separated by spaces, with dots as decimal marks whatever the current culture, and
 * ToString returns the same text.
 */
namespace Gardanor.Scripting
{
    public class SFRotation : TransferType
    {        
        private double x, y, z, a;
        public SFRotation(object o1, object o2, object o3, object o4)
        {            
            TransferType transferValue = null;
            // Every component repeats the same pattern: try the cast and parse, and on any failure
            // retry with ToString().
            if (o1 != null)
            {
                try{
                    transferValue = (TransferType)o1;
                    x = double.Parse(transferValue.ValueAsString());                    
                }catch{ transferValue = null; };
                // Runs when the cast failed because o1 is a plain value, or when the
                // TransferType's text did not parse.
                try
                {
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
                }catch{ transferValue = null; };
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
            transferValue = null;
            // Example: arguments 0, 1, 0 and an SFFloat holding 1.57 give x=0, y=1, z=0 and
            // a=1.57.
            if (o4 != null)
            {
                try{
                    transferValue = (TransferType)o4;
                    a = double.Parse(transferValue.ValueAsString());                    
                }catch{ transferValue = null; };
                try
                {
                    if (transferValue == null)
                    {                        
                        a = double.Parse(o4.ToString());                        
                    }
                }
                catch { };
            }
        }

        public string ValueAsString()
        {
            // Unformatted ToString() adds no group separators, so any comma is a decimal mark: in
            // a culture with comma decimals 1,57 becomes 1.57, and the example above prints "0 1 0
            // 1.57".
            return x.ToString().Replace(",", ".") + " " + y.ToString().Replace(",", ".") + " " + z.ToString().Replace(",", ".") + " " + a.ToString().Replace(",", ".");
        }
        
        public override string ToString()
        {
            return this.ValueAsString();
        }
    }
}
