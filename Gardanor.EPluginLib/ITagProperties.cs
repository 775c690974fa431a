/*
 * Extends ITagElement so a tag can load itself from an XmlNode and write itself back, with flags
 * for only public, complete or recursive output.
 */
using System;
using System.Xml ;

namespace Gardanor.EPluginLib
{
    public interface ITagProperties : ITagElement
    {
        void Read(XmlNode node);

        XmlNode GetXmlNode(XmlDocument doc, Boolean onlyPublic) ;
        XmlNode GetXmlNode(XmlDocument doc, Boolean onlyPublic, 
            Boolean complete) ;
        XmlNode GetXmlNode(XmlDocument doc, Boolean onlyPublic, 
            Boolean complete, Boolean recursiv) ;
    }
}
