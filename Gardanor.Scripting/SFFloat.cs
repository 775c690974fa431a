namespace Gardanor.Scripting
{
    /// <summary>
    /// Single float field; stays 0 when the argument is null or cannot be parsed.
    /// </summary>
    public class SFFloat : TransferType
    {
        public double value = 0;
        public SFFloat(object o)
        {            
            TransferType ttt = null;
            if (o != null)
            {
                try
                {
                    ttt = (TransferType)o;
                    value = double.Parse(ttt.ValueAsString());
                }
                catch { ttt = null; };
                // Only tried when the TransferType path failed, so a bad value never overwrites a
                // good one.
                try
                {
                    if (ttt == null)
                    {
                        value = double.Parse(o.ToString());
                    }
                }
                catch { };
            }
        }

        public string ValueAsString()
        {            
           return value.ToString();
        }
    }
}
