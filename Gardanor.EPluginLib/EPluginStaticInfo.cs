/*
 * Holds one static counter, MachineTime, shared program-wide and starting at zero.
 */
namespace Gardanor.EPluginLib
{
    public class EPluginStaticInfo
    {
        public static ulong MachineTime = 0;


    }
}
