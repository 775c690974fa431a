using System.Xml;

namespace Gardanor.EPluginLib
{
    /// <summary>
    /// Handlers receive the tag that changed, so one handler can serve many tags.
    /// </summary>
    public delegate void TagChangeEventHandler(ITagElement source);

    public interface ITagElement
    {
        string Path { get;  }
        XmlNode GetXmlDesc(XmlDocument doc);

        object InternValue { get; set; }
        long GetLongVal();
        double GetDoubleVal();
        string StringVal { get; set; }
        string InfoID { get; }
        // the event should be raised after every change of eg StringVal 
        void OnChange();
        /// <summary>
        /// Links the tag to events in a 3D scene.
        /// </summary>
        string[] X3DEventInfo { get; set; }
        event TagChangeEventHandler Change;
    }
}
