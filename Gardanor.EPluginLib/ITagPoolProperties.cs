using System;
using System.Collections.Generic;
using System.Xml;

namespace Gardanor.EPluginLib
{
    public interface ITagPoolProperties : ITagProperties, ITagElement, ITagPool
    {
        /// <summary>
        /// Returns only the raw loaded data; entries added later are not merged in.
        /// </summary>
        XmlNode GetData(); // complete loaded from xml file data stream, no adding data or compiling data
        /// <summary>
        /// After this the pool reports itself as disconnected.
        /// </summary>
        void Clear(); // delete memory and set connection state back to FALSE 
        void AddData(String entryName, String entryValue);
        void AddElementData(String elementPath, String entryName, String entryValue);
        /// <summary>
        /// Names of design-time details; each is read back through ReadAdditonalInfoInDesignTime.
        /// </summary>
        String[] AdditonalInfoInDesignTime { get; }
        void ReadAdditonalInfoInDesignTime(String infoName, string infoText);
        Dictionary<String, String> OriginalNames { get; }
    }
}
