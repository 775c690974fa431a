/*
 * Defines a tag pool: tags looked up by path, XML pool info, connect and subscribe calls with
 * Int32 results, and a change event.
 */
using System;

using System.Xml; 

namespace Gardanor.EPluginLib
{
    public interface ITagPool
    {
        XmlNode GetPoolInfo();
        ITagElement GetTag(string path);
        Int32 Connect();
        Int32 Subscribe();
        void SubscribeTo(string tagId);
        Int32 UnSubscribe();
        event TagChangeEventHandler TagChanged;
        /// <summary>
        /// The overloads differ only in whether the new value is a string, Int64 or double.
        /// </summary>
        Int32 SetTagValue(string tagName, string value);
        Int32 SetTagValue(string tagName, Int64 value);
        Int32 SetTagValue(string tagName, double value);
    }

}
