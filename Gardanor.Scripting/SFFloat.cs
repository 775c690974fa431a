/*
 * Wraps one double parsed from a TransferType's text or from the argument's ToString(); a null or
 * unparsable input leaves 0.
 */
namespace Gardanor.Scripting
{
    public class SFFloat : TransferType
    {
        public double value = 0;
        public SFFloat(object o)
        {            
            TransferType transferValue = null;
            if (o != null)
            {
                try
                {
                    transferValue = (TransferType)o;
                    value = double.Parse(transferValue.ValueAsString());
                }
                catch { transferValue = null; };
                // Second attempt, made only when the argument was not a TransferType or its text
                // failed to parse.
                try
                {
                    if (transferValue == null)
                    {
                        value = double.Parse(o.ToString());
                    }
                }
                catch { };
            }
        }

        public string ValueAsString()
        {            
           // Formatted with the current culture.
           return value.ToString();
        }
    }
}
