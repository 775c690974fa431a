/*
 * Holds a 2D vector as two doubles, each parsed from a TransferType's text or from the argument's
 * ToString(); null or unparsable arguments leave 0. Both ValueAsString and ToString output "x y"
 * in the current culture.
 */
namespace Gardanor.Scripting
{
    public class SFVec2f : TransferType
    {        
        private double x,y;
        public SFVec2f(object o1, object o2)
        {            
            TransferType transferValue = null;
            // For o1, a TransferType is parsed from its ValueAsString() text, and any other value
            // from its ToString() below.
            if (o1 != null)
            {
                try{
                    transferValue = (TransferType)o1;
                    x = double.Parse(transferValue.ValueAsString());                    
                }catch{ transferValue = null; };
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
            // Same steps for o2: an argument of "abc" fails both parses and y stays 0.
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
        }

        public string ValueAsString()
        {
            // Example: x=1 and y=2.5 give "1 2.5".
            return x.ToString() + " " + y.ToString();
        }
        
        public override string ToString()
        {
            return this.ValueAsString();
        }
    }
}
