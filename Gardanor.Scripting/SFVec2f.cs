namespace Gardanor.Scripting
{
    /// <summary>
    /// Two-component vector; each component stays 0 unless its argument parses.
    /// </summary>
    public class SFVec2f : TransferType
    {        
        private double x,y;
        public SFVec2f(object o1, object o2)
        {            
            TransferType ttt = null;
            if (o1 != null)
            {
                try{
                    ttt = (TransferType)o1;
                    x = double.Parse(ttt.ValueAsString());                    
                }catch{ ttt = null; };
                try
                {
                    if (ttt == null)
                    {         
                        x = double.Parse(o1.ToString());                        
                    }
                }
                catch { };
            }
            // Reset per argument so the fallback parse still runs for the second component.
            ttt = null;
            if (o2 != null)
            {
                try{
                    ttt = (TransferType)o2;
                    y = double.Parse(ttt.ValueAsString());
                }catch { ttt = null; };
                try
                {
                    if (ttt == null)
                    {                        
                        y = double.Parse(o2.ToString());                        
                    }
                }
                catch { };

            }
        }

        /// <summary>
        /// Writes "x y" using the current culture's formatting.
        /// </summary>
        public string ValueAsString()
        {
            return x.ToString() + " " + y.ToString();
        }
        
        public override string ToString()
        {
            return this.ValueAsString();
        }
    }
}
