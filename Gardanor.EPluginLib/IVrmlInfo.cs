/*
 * Takes connection event info, as a string array, for one tag id.
 */
using System;

namespace Gardanor.EPluginLib
{
    public interface IVrmlInfo
    {
        void AddVrmlConnectionInfo(String tagId, String[] eventInfo);
    }
}
