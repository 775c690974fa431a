/*
 * Models links between named server tags and scene fields, reads and writes them as XML, and shows
 * them as WinForms tree nodes. An OPCTag owns a dictionary of FieldTag objects. Each FieldTag is
 * built either from a VrmlEventInfo or from a Field XML element, and when added to a tag it is
 * also registered in a caller-supplied Hashtable of scene events. FieldTag's XML constructor
 * resolves transforms by name through PluginCollection.GlobalPluginCollection, so a
 * PluginCollection must be constructed before any XML is read. Whatever FieldTag.ToXml leaves out
 * for a default value is restored by the constructor's defaults on reading.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using Gardanor.EPluginLib;

namespace Gardanor.Xml
{
    public class PluginTagInfo
    {
        public string Server = "";
        public string Name = "";
        public string Path = "";

        public PluginTagInfo(string pServer, string pName, string pPath)
        {
            Server = pServer;
            Name = pName;
            Path = pPath;
        }

        /// <summary>
        /// Builds the key from server and path only: Server "S1" with Path "a.b" gives "S1/a.b".
        /// Two infos that differ only in Name produce the same key.
        /// </summary>
        public string GetUniqueString()
        {
            return Server + "/" + Path;
        }
    }

    /******************************************************
     * 
     * Field Type
     * 
     * *****************************************************/
    public class FieldTypeHelper_old
    {
        /// <summary>
        /// Maps a field access keyword to its FieldType value as an int. Any other string,
        /// including a different casing such as "EventIn", returns -1.
        /// </summary>
        public static int GetTypeIndex(string type)
        {

            switch (type)
            {
                case "exposedField":
                    return (int)FieldType.ExposedField;
                case "field":
                    return (int)FieldType.Field;

                case "eventIn":
                    return (int)FieldType.EventIn;
                case "eventOut":
                    return (int)FieldType.EventOut;
                default:
                    break;
            }
            return -1;
        }
        /// <summary>
        /// Translates a VRML field type name such as "SFVec3f" into shorter type text ("float[3]");
        /// names not in the table come back unchanged. SFVec3f and SFColor both give "float[3]",
        /// and their MF forms both give "float[][3]", so a result cannot be mapped back to one
        /// source name.
        /// </summary>
        public static string ConvertFieldName(string fieldName)
        {

            switch (fieldName)
            {
                case "SFBool":
                    return "bool";
                case "SFInt32":
                    return "int";
                case "SFFloat":
                    return "float";
                case "SFVec2f":
                    return "float[2]";
                case "SFVec3f":
                    return "float[3]";
                case "SFColor":
                    return "float[3]";
                case "SFRotation":
                    return "float[4]";
                case "SFString":
                    return "text";

                case "MFFloat":
                    return "float[]";
                case "MFBool":
                    return "bool[]";
                case "MFInt32":
                    return "int[]";
                case "MFVec2f":
                    return "float[][2]";
                case "MFColor":
                    return "float[][3]";
                case "MFVec3f":
                    return "float[][3]";
                case "MFRotation":
                    return "float[][4]";
                case "SFNode":
                    return "SFNode";
                case "MFNode":
                    return "MFNode";
                case "MFString":
                    return "text[]";
            }
            return fieldName;
        }
    }

    /**********************************************************************
     * 
     * FieldTag
     * 
     * ********************************************************************/
    public class FieldTag
    {
        /// <summary>
        /// Optional transform attached to this field; while it is null, ToXml writes no
        /// TagTransform element.
        /// </summary>
        private Gardanor.EPluginLib.ITagTransform mTagTransform;
        /// <summary>
        /// Copies every value from the event info. Route falls back to a direction derived from the
        /// event type only when the info carries an empty route.
        /// </summary>
        public FieldTag(VrmlEventInfo eventInfo)
        {
            NodeName = eventInfo.nodeName;
            FieldName = eventInfo.eventName;
            FieldNum = eventInfo.index;
            FieldType = eventInfo.eventDataType;

            Max = eventInfo.Max;
            Min = eventInfo.Min;
            Multiplicator = eventInfo.Multiplicator;
            Offset = eventInfo.Offset;
            UseRestrictions = eventInfo.UseRestrictions;
            Route = eventInfo.Route;

            // Only an empty route is replaced. "eventOut" becomes "source", and every other event
            // type, including "eventIn", "exposedField" and "field", becomes "sink"; a null route
            // stays null.
            if (Route == "")
            {
                if (eventInfo.eventType == "eventOut")
                {
                    Route = "source";
                }
                else
                {
                    Route = "sink";
                }
            }

            TagTransform = (Gardanor.EPluginLib.ITagTransform)eventInfo.TagTransform;
        }

        public Gardanor.EPluginLib.ITagTransform TagTransform
        {
            get
            {
                return mTagTransform;
            }
            set
            {
                mTagTransform = value;
            }
        }



        /// <summary>
        /// Reads a Field element child by child, matching on element name. Unknown children are
        /// skipped and missing ones keep their defaults, so NodeName, FieldType, FieldName and
        /// Route stay null when absent.
        /// </summary>
        public FieldTag(XmlNode xnode)
        {
            // A missing Multiplicator element must mean 1, because ToXml leaves the element out
            // when the value is 1.
            Multiplicator = 1;

            foreach (XmlNode n in xnode.ChildNodes)
            {
                switch (n.Name)
                {
                    case "TagTransform":
                        {
                            if (n.Attributes != null)
                            {
                                XmlNode nameAttribute = n.Attributes.GetNamedItem("name");
                                
                                if (nameAttribute != null)
                                {
                                    string transformName = nameAttribute.Value;
                                    // Needs the global plugin collection to exist. An unknown
                                    // transform name leaves the field without a transform and
                                    // raises no error.
                                    if (PluginCollection.GlobalPluginCollection.InstalledTagTransforms.ContainsKey(transformName))
                                    {
                                        ITagTransform tagTransform = PluginCollection.GlobalPluginCollection.InstalledTagTransforms[transformName];
                                        // The dictionary hands out the same installed object for
                                        // every field naming this transform, so the field stores a
                                        // clone and the parameters below are set on that clone.
                                        mTagTransform = tagTransform.Clone();

                                        foreach (XmlNode nodeTransform in n.ChildNodes)
                                        {
                                            // Only a child named "Parameters" is used. It is the
                                            // node ToXml writes from the transform's
                                            // XmlDescription, so parameters survive a save and
                                            // reload.
                                            if (nodeTransform.Name == "Parameters")
                                            {
                                                mTagTransform.GetParameterList().XmlDescription = nodeTransform;
                                    
                                            }
                                        }
                                    }
                                     
                                    
                                }
                            }
                        }
                        break;
                    case "NodeName": this.NodeName = n.InnerText; break;

                    case "FieldType": this.FieldType = n.InnerText; break;
                    case "FieldName": this.FieldName = n.InnerText; break;
                    // Int32.Parse and Double.Parse throw FormatException on malformed text, and
                    // the exception leaves the constructor. Both use the current culture, as does
                    // the ToString that ToXml uses to format numbers.
                    case "FieldNum": this.FieldNum = Int32.Parse(n.InnerText); break;
                    case "Route": this.Route = n.InnerText; break;

                    case "Offset": this.Offset = Double.Parse(n.InnerText); break;
                    case "Multiplicator": this.Multiplicator = Double.Parse(n.InnerText); break;

                    // Either Min or Max alone turns restrictions on, and the missing bound stays
                    // 0. A file with only <Max>10</Max> yields Min 0, Max 10 and UseRestrictions
                    // true.
                    case "Max":
                        this.Max = Double.Parse(n.InnerText);
                        this.UseRestrictions = true;
                        break;
                    case "Min":
                        this.Min = Double.Parse(n.InnerText);
                        this.UseRestrictions = true;
                        break;

                }
            }

        }

        public string NodeName;

        public string FieldType;
        public string FieldName;
        public int FieldNum;
        public string Route;

        public double Offset;
        public bool UseRestrictions;
        /// <summary>
        /// Defaults to 1, the value ToXml does not write out.
        /// </summary>
        public double Multiplicator = 1;
        public double Min;
        public double Max;

        /// <summary>
        /// Joins node, field and index: NodeName "Box", FieldName "translation" and FieldNum 2 give
        /// "Box/translation/2". SceneTag keys fields read from XML by this string.
        /// </summary>
        public string getUniqueString()
        {
            return this.NodeName + "/" + this.FieldName + "/" + this.FieldNum.ToString();
        }

        /// <summary>
        /// Builds a fresh event info from the stored values with "unknown" as its fourth argument;
        /// Max, Min, Route and the transform are not passed on. OPCTag keys its fields by this
        /// info's unique string.
        /// </summary>
        public VrmlEventInfo GetEventInfo()
        {
            return new VrmlEventInfo(NodeName, FieldName, FieldNum, "unknown", FieldType);
        }

        /// <summary>
        /// Writes one Field element. WriteRaw inserts NodeName, FieldType, FieldName and Route as
        /// they are, without escaping XML characters.
        /// </summary>
        public void ToXml(ref XmlTextWriter xmlText)
        {
            xmlText.WriteStartElement("Field");

            xmlText.WriteStartElement("NodeName");
            xmlText.WriteRaw(this.NodeName);
            xmlText.WriteEndElement();

            xmlText.WriteStartElement("FieldType");
            xmlText.WriteRaw(this.FieldType);
            xmlText.WriteEndElement();

            xmlText.WriteStartElement("FieldName");
            xmlText.WriteRaw(this.FieldName);
            xmlText.WriteEndElement();

            xmlText.WriteStartElement("FieldNum");
            xmlText.WriteRaw(this.FieldNum.ToString());
            xmlText.WriteEndElement();

            xmlText.WriteStartElement("Route");
            xmlText.WriteRaw(this.Route);
            xmlText.WriteEndElement();

            // Offset, Multiplicator and the bounds are written only when they differ from what the
            // constructor assumes for a missing element (0, 1 and no restrictions). This keeps
            // files short and still reads back the same values.
            if (Offset != 0)
            {
                xmlText.WriteStartElement("Offset");
                xmlText.WriteRaw(this.Offset.ToString());
                xmlText.WriteEndElement();
            }

            if (Multiplicator != 1)
            {
                xmlText.WriteStartElement("Multiplicator");
                xmlText.WriteRaw(this.Multiplicator.ToString());
                xmlText.WriteEndElement();
            }

            // Both bounds are written together, so on reading both come back and UseRestrictions
            // is set again.
            if (UseRestrictions)
            {
                xmlText.WriteStartElement("Min");
                xmlText.WriteRaw(this.Min.ToString());
                xmlText.WriteEndElement();
                xmlText.WriteStartElement("Max");
                xmlText.WriteRaw(this.Max.ToString());
                xmlText.WriteEndElement();
            }

            if (mTagTransform != null)
            {
                xmlText.WriteStartElement("TagTransform");

                // The name attribute must come straight after WriteStartElement and before the raw
                // parameter XML, because the writer accepts attributes only before element
                // content.
                xmlText.WriteAttributeString("name", this.mTagTransform.GetTagTransformName());
                System.Xml.XmlNode iDescription = this.mTagTransform.GetParameterList().XmlDescription;
                if (iDescription != null)
                xmlText.WriteRaw(iDescription.OuterXml);

                xmlText.WriteEndElement();
            }

            xmlText.WriteEndElement();

            
        }

        /// <summary>
        /// Builds a display node labelled "Node.Field" with one child for each identifying value.
        /// Each child text uses the same tag text on both sides, for example
        /// "&lt;Route&gt;sink&lt;Route&gt;".
        /// </summary>
        public TreeNode ToTreeNode()
        {

            TreeNode treeNode = new TreeNode(this.NodeName + "." + this.FieldName);

            treeNode.Nodes.Add("VRML", "<NodeName>" + this.NodeName + "<NodeName>", (int)TreeIcons.ForeignNodes, (int)TreeIcons.ForeignNodes);
            treeNode.Nodes.Add("VRML", "<FieldType>" + this.FieldType + "<FieldType>", (int)TreeIcons.ForeignNodes, (int)TreeIcons.ForeignNodes);
            treeNode.Nodes.Add("VRML", "<FieldName>" + this.FieldName + "<FieldName>", (int)TreeIcons.ForeignNodes, (int)TreeIcons.ForeignNodes);
            treeNode.Nodes.Add("VRML", "<FieldNum>" + this.FieldNum.ToString() + "<FieldNum>", (int)TreeIcons.ForeignNodes, (int)TreeIcons.ForeignNodes);
            treeNode.Nodes.Add("VRML", "<Route>" + this.Route + "<Route>", (int)TreeIcons.ForeignNodes, (int)TreeIcons.ForeignNodes);
            // Icon 1 is the default. Routes "sink" and "source" switch it to 4 and 5, and any
            // other route, such as a custom value read from XML, keeps 1.
            treeNode.ImageIndex = 1;
            treeNode.SelectedImageIndex = 1;
            if (Route == "sink")
            {
                treeNode.ImageIndex = 4;
                treeNode.SelectedImageIndex = 4;
            }
            if (Route == "source")
            {
                treeNode.ImageIndex = 5;
                treeNode.SelectedImageIndex = 5;
            }


            // The node's Tag carries the field's event info and scene node name; the info gets an
            // empty fourth argument here, where GetEventInfo passes "unknown".
            TreeNodeTag tagField = new TreeNodeTag();
            tagField.EventInfo = new VrmlEventInfo(NodeName, FieldName, FieldNum, "", FieldType);
            tagField.VrmlNode = NodeName;
            treeNode.Tag = tagField;

            return treeNode;
        }
    }

    /***************************************************************
     * 
     * OpcTag
     * 
     * *************************************************************/
    public class OPCTag : ITagConnection
    {


        protected string mTagName = "";

        protected string mServerName = "";

        /// <summary>
        /// Keyed by each field's event-info unique string. The same FieldTag objects are also held
        /// in the caller's event table.
        /// </summary>
        protected Dictionary<string, FieldTag> mFields;

        /// <summary>
        /// Starts a tag with no fields from the server and tag name in the info.
        /// </summary>
        public OPCTag(OpcTagInfo tagInfo)
        {
            this.ServerName = tagInfo.server;
            this.TagName = tagInfo.name;
            this.mFields = new Dictionary<string, FieldTag>();
        }

        /// <summary>
        /// Reads an Item element. The name attribute is required: without it GetNamedItem returns
        /// null and reading InnerText throws NullReferenceException. Only the Fields child is used.
        /// </summary>
        public OPCTag(XmlNode xnode, string serverName, ref Hashtable vrmlEvents)
        {
            this.ServerName = serverName;
            this.mFields = new Dictionary<string, FieldTag>();
            this.TagName = xnode.Attributes.GetNamedItem("name").InnerText;

            foreach (XmlNode n in xnode.ChildNodes)
            {
                switch (n.Name)
                {
                    case "Fields":
                        foreach (XmlNode i in n.ChildNodes)
                        {
                            FieldTag field = new FieldTag(i);
                            try
                            {
                                // Each Add is guarded separately, so a duplicate key skips the
                                // field only in that collection. The first field read under a key
                                // wins in both the dictionary and the event table.
                                this.Fields.Add(field.GetEventInfo().GetUniqueString(), field);
                            }
                            catch (Exception)
                            {
                                //  ignored exception
                            }
                            try
                            {
                                vrmlEvents.Add(field.GetEventInfo().GetUniqueString(), field);
                            }
                            catch (Exception)
                            {
                                //  ignored exception
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Joins server and tag name: ServerName "S1" and TagName "Level" give "S1/Level".
        /// </summary>
        public string GetUniqueString()
        {
            return this.ServerName + "/" + this.TagName;
        }

        /// <summary>
        /// Creates a FieldTag from the event and registers it. A duplicate key in Fields throws
        /// ArgumentException before the event table is touched.
        /// </summary>
        public void AddField(VrmlEventInfo eventInfo, ref Hashtable vrmlEvents)
        {
            FieldTag f = new FieldTag(eventInfo);
            this.Fields.Add(f.GetEventInfo().GetUniqueString(), f);
            // The event table uses the indexer, so it overwrites any earlier entry under this key.
            // It is keyed by the incoming event info, while Fields is keyed by the info rebuilt in
            // GetEventInfo.
            vrmlEvents[eventInfo.GetUniqueString()] = f;
            return;
        }

        /// <summary>
        /// Adds every field of another tag to this one; the FieldTag objects are shared by
        /// reference, not copied. A key already present throws ArgumentException partway through,
        /// and the fields before it stay added in both collections.
        /// </summary>
        public void Append(OPCTag opcTag, ref Hashtable vrmlEvents)
        {
            // Boxing the dictionary enumerator as IDictionaryEnumerator makes Value an object,
            // hence the FieldTag cast below.
            IDictionaryEnumerator ide = (IDictionaryEnumerator)opcTag.Fields.GetEnumerator();
            while (ide.MoveNext())
            {
                FieldTag f = (FieldTag)ide.Value;
                this.Fields.Add(f.GetEventInfo().GetUniqueString(), f);
                vrmlEvents[f.GetEventInfo().GetUniqueString()] = f;

            }

        }

        /// <summary>
        /// Writes an Item element holding a Fields element, whose num attribute is the field count;
        /// the reader does not use it. ServerName is not written, because the XML constructor takes
        /// it as a parameter.
        /// </summary>
        public void ToXml(ref XmlTextWriter xmlText)
        {
            xmlText.WriteStartElement("Item");
            xmlText.WriteAttributeString("name", this.TagName);

            xmlText.WriteStartElement("Fields");
            xmlText.WriteAttributeString("num", this.Fields.Count.ToString());

            IDictionaryEnumerator ie = (IDictionaryEnumerator)Fields.GetEnumerator();
            while (ie.MoveNext())
            {
                FieldTag f = (FieldTag)ie.Value;
                f.ToXml(ref xmlText);
            }
            xmlText.WriteEndElement();
            // The two WriteEndElement calls close Fields first and then Item.
            xmlText.WriteEndElement();
        }

        /// <summary>
        /// Returns an expanded node for the tag with one child per field. Its Tag carries a new
        /// OpcTagInfo built from the server and tag names.
        /// </summary>
        public TreeNode ToTreeNode()
        {
            TreeNode treeNode = new TreeNode(this.TagName);
            treeNode.ImageIndex = 1;
            treeNode.SelectedImageIndex = 1;

            TreeNodeTag tn = new TreeNodeTag();
            tn.OpcInfo = new OpcTagInfo(this.ServerName, this.TagName);
            treeNode.Tag = tn;

            IDictionaryEnumerator ie = (IDictionaryEnumerator)Fields.GetEnumerator();
            while (ie.MoveNext())
            {
                FieldTag f = (FieldTag)ie.Value;
                treeNode.Nodes.Add(f.ToTreeNode());
            }
            treeNode.Expand();
            return treeNode;
        }

        public string TagName
        {
            get
            {
                return this.mTagName;
            }
            set
            {
                this.mTagName = value;
            }
        }

        public string ServerName
        {
            get
            {
                return this.mServerName;
            }
            set
            {
                this.mServerName = value;
            }
        }

        /// <summary>
        /// Getter only: the dictionary instance is fixed at construction, while its contents change
        /// through AddField, Append and callers.
        /// </summary>
        public Dictionary<string, FieldTag> Fields
        {
            get
            {
                return this.mFields;
            }
        }
    }

}
