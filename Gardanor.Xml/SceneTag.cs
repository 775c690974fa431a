/*
 * Holds a scene tag with its numeric id, type, update cycle, path and a set of FieldTag objects,
 * and reads, writes and displays it in the same way as OPCTag. The XML constructor expects each
 * property element to hold its value as a child node. ToXml writes UpdateCycle and Path only when
 * they differ from their defaults. ToTreeNode shortens the names of tags from the "PlcSimPlugin"
 * server and hides four of that server's tags.
 */
using System;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Gardanor.Xml
{
    public class SceneTag : ITagConnection
    {
        /// <summary>
        /// -1 means no update cycle; ToXml does not write it.
        /// </summary>
        public long UpdateCycle = -1;
        public long TagId = -1;
        public long TagType = (long)PluginTagType.Scene;
        protected string mTagName = "";
        protected string mServerName = "";

        public string Path = "";

        /// <summary>
        /// Keyed by FieldTag.getUniqueString when fields come from XML or Append, but by the event
        /// info's unique string in AddField.
        /// </summary>
        protected Dictionary<string, FieldTag> mFields = new Dictionary<string, FieldTag>();

        public SceneTag(long TagId, string TagName)
        {
            this.TagId = TagId;
            this.TagName = TagName;
        }

        /// <summary>
        /// Loops over each element's children and switches on the parent's name. "TagId" and the
        /// other value elements parse their inner text node, while "Fields" turns each child
        /// element into a FieldTag. An empty element has no children and leaves its default.
        /// ServerName is not read and stays "".
        /// </summary>
        public SceneTag(XmlNode xnode)
        {
            foreach (XmlNode n in xnode.ChildNodes)
            {
                foreach (XmlNode i in n.ChildNodes)
                {
                    switch (n.Name)
                    {
                        case "TagId": this.TagId = Int64.Parse(i.InnerText); break;
                        case "UpdateCycle": this.UpdateCycle = Int64.Parse(i.InnerText); break;
                        case "Path": this.Path = i.InnerText; break;
                        // Int32.Parse limits TagType to the int range even though the field is
                        // long. Malformed numbers throw FormatException out of the constructor.
                        case "TagType": this.TagType = Int32.Parse(i.InnerText); break;
                        case "TagName": this.TagName = i.InnerText; break;
                        case "Fields":
                            FieldTag field = new FieldTag(i);
                            try
                            {
                                // A duplicate key is dropped silently, so the first field read is
                                // kept.
                                this.Fields.Add(field.getUniqueString(), field);
                            }
                            catch (Exception)
                            {
                                //  ignored exception
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the other tag's fields by reference. A key already present throws ArgumentException
        /// after the earlier fields were added. Unlike OPCTag.Append, this updates no event table.
        /// </summary>
        public void Append(SceneTag sTag)
        {
            IDictionaryEnumerator ide = (IDictionaryEnumerator)sTag.Fields.GetEnumerator();
            while (ide.MoveNext())
            {
                FieldTag f = (FieldTag)ide.Value;
                this.Fields.Add(f.getUniqueString(), f);
            }
        }

        /// <summary>
        /// Works like OPCTag.AddField: Fields.Add throws on a duplicate before the event table is
        /// touched, and the table overwrites any earlier entry.
        /// </summary>
        public void AddField(VrmlEventInfo eventInfo, ref Hashtable vrmlEvents)
        {
            FieldTag f = new FieldTag(eventInfo);
            this.Fields.Add(f.GetEventInfo().GetUniqueString(), f);
            vrmlEvents[eventInfo.GetUniqueString()] = f;
            return;
        }

        public void ToXml(ref XmlTextWriter xmlText)
        {
            xmlText.WriteStartElement("Tag");

            xmlText.WriteStartElement("TagId");
            xmlText.WriteRaw(this.TagId.ToString());
            xmlText.WriteEndElement();

            xmlText.WriteStartElement("TagType");
            xmlText.WriteRaw(this.TagType.ToString());
            xmlText.WriteEndElement();

            xmlText.WriteStartElement("TagName");
            // TagName and Path go through WriteString, which escapes XML characters, while the
            // numbers are written raw.
            xmlText.WriteString(this.TagName);
            xmlText.WriteEndElement();

            if (UpdateCycle >= 0)
            {
                xmlText.WriteStartElement("UpdateCycle");
                xmlText.WriteRaw(this.UpdateCycle.ToString());
                xmlText.WriteEndElement();
            }

            if (this.Path != "")
            {
                xmlText.WriteStartElement("Path");
                xmlText.WriteString(this.Path);
                xmlText.WriteEndElement();
            }

            xmlText.WriteStartElement("Fields");
            // num records only the count; the reader ignores it.
            xmlText.WriteAttributeString("num", this.Fields.Count.ToString());

            IDictionaryEnumerator ie = (IDictionaryEnumerator)Fields.GetEnumerator();
            while (ie.MoveNext())
            {
                FieldTag f = (FieldTag)ie.Value;
                f.ToXml(ref xmlText);
            }
            xmlText.WriteEndElement();
            xmlText.WriteEndElement();
        }

        /// <summary>
        /// Builds an expanded node with one child per field. It returns null for the four hidden
        /// PlcSimPlugin tags, so callers must handle a null node.
        /// </summary>
        public TreeNode ToTreeNode()
        {
            TreeNode treeNode = null;
            if (ServerName == "PlcSimPlugin")
            {
                if (TagName == ".PlcSimPlugin.ErrorInScene") return null;
                if (TagName == ".PlcSimPlugin.ErrorInSceneMessageItem") return null;

                if (TagName == ".PlcSimPlugin.NodeSelected") return null;
                if (TagName == ".PlcSimPlugin.Initialisation") return null;

                string name = "";
                if (TagName.Length == 21)
                {
                    name = TagName.Substring(17);
                    name = name.Replace("I", "I 0");
                    name = name.Replace("Q", "Q 0");
                    name = name.Replace("_", ".");
                }
                else
                {
                    name = TagName.Substring(18);
                    name = name.Replace("I", "I ");
                    name = name.Replace("Q", "Q ");
                    name = name.Replace("_", ".");
                }
                treeNode = new TreeNode(name);
            }
            else
            {
                treeNode = new TreeNode(this.TagName);
            }
            // Scene tags use icon 2, and the node's Tag points back at this tag object.
            treeNode.ImageIndex = 2;
            treeNode.SelectedImageIndex = 2;

            TreeNodeTag tn = new TreeNodeTag();
            tn.ConnectionTag = this;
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

        [Browsable(false)]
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

        [Browsable(false)]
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

        public Dictionary<string, FieldTag> Fields
        {
            get
            {
                return this.mFields;
            }
        }
    }
}
