namespace Gardanor.Scripting
{
    /// <summary>
    /// Rotation as axis x, y, z plus angle a; any null or unparseable argument leaves that part at
    /// 0.
    /// </summary>
    public class SFRotation : TransferType
    {        
        private double x, y, z, a;
        public SFRotation(object o1, object o2, object o3, object o4)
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
            // Cleared before each argument so the earlier success does not skip this fallback.
            ttt = null;
            if (o2 != null)
            {
                try{
                    ttt = (TransferType)o2;
                    y = double.Parse(ttt.ValueAsString());                    
                }catch{ ttt = null; };
                try
                {
                    if (ttt == null)
                    {                        
                        y = double.Parse(o2.ToString());                        
                    }
                }
                catch { };
            }
            ttt = null;
            if (o3 != null)
            {
                try{
                    ttt = (TransferType)o3;
                    z = double.Parse(ttt.ValueAsString());                    
                }catch{ ttt = null; };
                try
                {
                    if (ttt == null)
                    {                        
                        z = double.Parse(o3.ToString());                        
                    }
                }
                catch { };
            }
            ttt = null;
            if (o4 != null)
            {
                try{
                    ttt = (TransferType)o4;
                    a = double.Parse(ttt.ValueAsString());                    
                }catch{ ttt = null; };
                try
                {
                    if (ttt == null)
                    {                        
                        a = double.Parse(o4.ToString());                        
                    }
                }
                catch { };
            }
        }

        /// <summary>
        /// Commas are turned into dots so output under a comma-decimal culture still reads as
        /// numbers, e.g. "0,5" becomes "0.5".
        /// </summary>
        public string ValueAsString()
        {
            return x.ToString().Replace(",", ".") + " " + y.ToString().Replace(",", ".") + " " + z.ToString().Replace(",", ".") + " " + a.ToString().Replace(",", ".");
        }
        
        public override string ToString()
        {
            return this.ValueAsString();
        }
    }
}
