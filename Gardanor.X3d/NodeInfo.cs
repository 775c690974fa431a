/*
 * Parses a block of tagged XML comment text about a node into display names, summaries, value
 * choices, range, flags, tags, connections and parameters, and writes the simple settings back as
 * comment lines starting with "#@ ". The constructor wraps the text in a NodeInfo root, loads it
 * with XmlDocument and switches on each child element's lowercased name. A later element of the
 * same kind overwrites a single setting, while tags, connections, parameters and delete actions
 * accumulate. The properties read the parsed state, with Name and Summary choosing among the ger,
 * eng and spa texts by Dict.Lang. GetCommentString is the writing side of the constructor.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using System.Security;

namespace Gardanor.X3d
{
    /// <summary>
    /// Zusatzinformationen zu einem Knoten
    /// Additional informations to a node
    /// </summary>
    public class NodeInfo
    {
        /// <summary>
        /// Maps each tag key of a connection to every connection carrying that key; null until the
        /// first Connection element is read, so callers must check for null.
        /// </summary>
        protected Dictionary<string, List<ConnectionPointInfo>> connectionsByTag;
        /// <summary>
        /// All connections in reading order; a connection with several tags is listed once here but
        /// appears in several ConnectionsByTag lists.
        /// </summary>
        protected List<ConnectionPointInfo> connections;
        /// <summary>
        /// Parameter type to all values given for it, in order; null until a Parameter element or
        /// the indexer setter creates it.
        /// </summary>
        protected Dictionary<string, List<String>> mParameters;
        /// <summary>
        /// Keyed by the routeEvent attribute of each DeleteAction element; null until such an
        /// element is read.
        /// </summary>
        protected Dictionary<string, ActionInfo> mDeleteActions;

        protected bool mWriteOnlyIfUsed;
        protected bool mNeedGeometryInterface;
        /// <summary>
        /// Stays null unless a Position element is read; GetCommentString writes Position only when
        /// it is set.
        /// </summary>
        private     SFVec3f mPosition;
        /// <summary>
        /// Set by any Range element, even one whose bounds fail to parse.
        /// </summary>
        protected bool isRange;
        /// <summary>
        /// Used as a set: keys are the tag texts and every value is "1"; null until a Tag element
        /// is read.
        /// </summary>
        protected Dictionary<string, string> tags;

        /// <summary>
        /// Dictionary of ConnectionPoints by tag value to introduce connections between different Nodes
        /// </summary>
        public Dictionary<string, List<ConnectionPointInfo>> ConnectionsByTag
        {
            get { return connectionsByTag; }
        }

        /// <summary>
        /// List of Info about connections to establish when new edges are introduced in the world scene string.
        /// </summary>
        public List<ConnectionPointInfo> Connections
        {
            get { return connections; }
        }

        /// <summary>
        /// Parameterliste. Man erhält z.B. alle Positions Parameter der Art
        /// <pos>3 4 5</pos> mit dem Wert "Position"
        /// </summary>
        public Dictionary<string, List<String>> Parameters
        {
            get { return mParameters; }
        }

        /// <summary>
        /// In der DeleteActions Liste stehen die Aktionen die vor dem löschen des Knotens ausgeführt
        /// werden müssen. Z.B. Informationen aus dem System entfernen.
        /// The list of actions to execute before deleting this node. E.g. remove information from the system.
        /// </summary>
        public Dictionary<string, ActionInfo> DeleteActions
        {
            get { return mDeleteActions; }
        }

        protected string defaultValue = "";
        /// <summary>
        /// Kept as raw text; the Visible property decides which spellings count as true.
        /// </summary>
        protected string visible = "true";
        protected string mCategory = "";
        /// <summary>
        /// Defaults to true, which is why GetCommentString writes ShowInterface only when it is
        /// false.
        /// </summary>
        protected bool mShowInterface = true;
        protected string mNodeType = "";
        protected string mIcon = "";
        protected string mBigIcon = "";
        protected string interfaceName = "";
        protected string ger = "";
        protected string eng = "";
        protected string spa = "";
        protected string gerSummary = "";
        protected string engSummary = "";
        protected string spaSummary = "";
        /// <summary>
        /// Both bounds stay -1 unless a Range element supplies them.
        /// </summary>
        protected double minRange = -1;
        protected double maxRange = -1;

        /// <summary>
        /// ValueEntry items from the last Values element, in document order.
        /// </summary>
        public ArrayList Values = new ArrayList();

        /// <summary>
        /// Erstellt einen Node anhand der Informationen
        /// aus einem String eines mit speziellen Tags versehenen Kommentars.
        /// </summary>
        /// <param name="x3dComments">Der Kommentar String</param>
        public NodeInfo(string x3dComments)
        {
            // Parse summary and names

            ValueEntry Entry = new ValueEntry();
            // The whole parse sits in this try: an exception after a successful load is swallowed
            // by the outer catch, leaving the fields read so far set and the rest at their
            // defaults.
            try
            {
                // Entities are decoded before parsing because the XML parser only knows the five
                // predefined XML entities, and a bare "&auml;" would make LoadXml throw.
                // TransformToAsc does the reverse when writing.
                x3dComments = x3dComments.Replace("&auml;", "ä");
                x3dComments = x3dComments.Replace("&uuml;", "ü");
                x3dComments = x3dComments.Replace("&ouml;", "ö");
                x3dComments = x3dComments.Replace("&Auml;", "Ä");
                x3dComments = x3dComments.Replace("&Uuml;", "Ü");
                x3dComments = x3dComments.Replace("&Ouml;", "Ö");
                x3dComments = x3dComments.Replace("&szlig;", "ß");
                x3dComments = x3dComments.Replace("&deg;", "°");
                x3dComments = x3dComments.Replace("&#176;", "°");



                // The comment text may hold several top level elements, so it is wrapped in one
                // NodeInfo root to form a single document that LoadXml accepts.
                string FullComments = "<?xml version=\"1.0\" encoding=\"utf-8\"?><NodeInfo>\n" + x3dComments + "</NodeInfo>\n";
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.LoadXml(FullComments);
                }
                catch (System.Exception ex)
                {
                    // On a parse failure the error and the text after entity decoding are logged,
                    // and the constructor returns with every field at its default.
                    ErrorView.Exemplar.AddError("LoadXMLDesc", ex.ToString() + " original=\"" + x3dComments + "\"");
                    return;
                }

                XmlNode root = doc.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode child in root.ChildNodes)
                    {
                        XmlNode attribute = null;
                        // Names are compared lowercased, so Summary, summary and SUMMARY are read
                        // alike; elements with any other name are skipped.
                        switch (child.Name.ToLower())
                        {
                            case "summary":
                                // Only ger, eng and spa children are taken; a text missing here
                                // stays empty, and Summary then falls back to another one.
                                foreach (XmlNode sub1Child in child.ChildNodes)
                                {
                                    switch (sub1Child.Name.ToLower())
                                    {
                                        case "ger":
                                            gerSummary = sub1Child.InnerText;
                                            break;
                                        case "eng":
                                            engSummary = sub1Child.InnerText;
                                            break;
                                        case "spa":
                                            spaSummary = sub1Child.InnerText;
                                            break;
                                    }
                                }
                                break;
                            case "name":
                                // Same three child names as for summary; the Name property picks
                                // one of them by Dict.Lang.
                                foreach (XmlNode sub1Child in child.ChildNodes)
                                {
                                    switch (sub1Child.Name.ToLower())
                                    {
                                        case "ger":
                                            ger = sub1Child.InnerText;
                                            break;
                                        case "eng":
                                            eng = sub1Child.InnerText;
                                            break;
                                        case "spa":
                                            spa = sub1Child.InnerText;
                                            break;
                                    }
                                }
                                break;
                            case "deleteaction":
                                string routeEventName = "";
                                // The routeEvent attribute name is matched in any case; without it
                                // routeEventName stays empty.
                                foreach (XmlAttribute at in child.Attributes)
                                {
                                    switch (at.Name.ToLower())
                                    {
                                        case "routeevent":
                                            routeEventName = at.Value;
                                            break;
                                    }
                                }
                                // The dictionary is created and the action read even when
                                // routeEvent is absent, but only an action with a routeEvent is
                                // stored; a repeated routeEvent replaces the earlier action.
                                if (mDeleteActions == null)
                                    mDeleteActions = new Dictionary<string, ActionInfo>();

                                ActionInfo info = new ActionInfo();
                                info.Read(child);
                                if (routeEventName != "")
                                {
                                    mDeleteActions[routeEventName] = info;
                                }
                                break;
                            case "interface":
                                interfaceName = child.InnerText;
                                break;
                            case "category":
                                mCategory = child.InnerText;
                                break;
                            case "showinterface":
                                // Any text other than "true", in any case, gives false; the same
                                // holds for the next two flags.
                                mShowInterface = (child.InnerText.ToLower() == "true");
                                break;
                            case "writeonlyifused":
                                mWriteOnlyIfUsed = (child.InnerText.ToLower() == "true");
                                break;
                            case "needgeometryinterface":
                                mNeedGeometryInterface = (child.InnerText.ToLower() == "true");
                                break;
                            case "position":
                                // The text is parsed by SFVec3f's own FieldString setter, so it
                                // must be in the format that setter accepts.
                                mPosition = new SFVec3f();
                                mPosition.FieldString = child.InnerText;
                                break;
                            case "nodetype":
                                // Lowercased on reading, so NodeType and the NodeType element
                                // written back are lowercase.
                                mNodeType = child.InnerText.ToLower();
                                break;
                            case "icon":
                                mIcon = child.InnerText;
                                break;
                            case "bigicon":
                                mBigIcon = child.InnerText;
                                break;
                            case "default":
                                defaultValue = child.InnerText;
                                break;
                            case "visible":
                                visible = child.InnerText;
                                break;
                            case "range":
                                isRange = true;
                                // A Range element missing Min or Max, or with a bound that is not
                                // a number, throws here; the bounds not yet read keep their values,
                                // and the elements after it are still read. isRange is already
                                // true at that point.
                                try
                                {
                                    minRange = double.Parse(child.Attributes.GetNamedItem("Min").InnerText, SceneGraph.X3dNumberFormatInfo);
                                    maxRange = double.Parse(child.Attributes.GetNamedItem("Max").InnerText, SceneGraph.X3dNumberFormatInfo);
                                }
                                catch (System.Exception)
                                {
                                }
                                break;
                            case "values":
                                // Each Values element clears the list first, so only the last one
                                // in the text counts.
                                Values.Clear();
                                foreach (XmlNode valueNode in child.ChildNodes)
                                {
                                    if (valueNode.Name.ToLower() == "value")
                                    {
                                        // One Entry is reused across iterations, so its three
                                        // texts are reset before each value is read.
                                        Entry.ger = "";
                                        Entry.eng = "";
                                        Entry.spa = "";
                                        // Missing texts fall back: ger to eng, eng to ger, spa to
                                        // eng. For <Value eng="Red">1</Value> all three become Red
                                        // with val 1; for <Value ger="Rot">1</Value> eng and spa
                                        // become Rot.
                                        attribute = valueNode.Attributes.GetNamedItem("ger");
                                        if (attribute != null)
                                            Entry.ger = attribute.InnerText;
                                        attribute = valueNode.Attributes.GetNamedItem("eng");
                                        if (attribute != null)
                                        {
                                            Entry.eng = attribute.InnerText;
                                            if (Entry.ger == "")
                                                Entry.ger = Entry.eng;
                                        }
                                        else
                                            Entry.eng = Entry.ger;
                                        attribute = valueNode.Attributes.GetNamedItem("spa");
                                        if (attribute != null)
                                            Entry.spa = attribute.InnerText;
                                        else
                                            Entry.spa = Entry.eng;
                                        Entry.val = valueNode.InnerText;
                                        // ValueEntry is a struct, so each Add stores a copy and
                                        // the entries do not share state.
                                        Values.Add(Entry);
                                    }
                                }
                                break;
                            case "tag":
                                if (tags == null)
                                    tags = new Dictionary<string, string>();
                                // A repeated tag text collapses into one key.
                                tags[child.InnerText] = "1"; // defaulting to no value.
                                break;
                            case "connection":
                                // Each connection goes into the flat list once and into the
                                // ConnectionsByTag list of each of its tag keys, a list being
                                // created the first time a key is seen.
                                ConnectionPointInfo newConnection = new ConnectionPointInfo();
                                newConnection.Read(child);

                                if (connectionsByTag == null)
                                    connectionsByTag = new Dictionary<string, List<ConnectionPointInfo>>();
                                if (connections == null)
                                    connections = new List<ConnectionPointInfo>();

                                connections.Add(newConnection);

                                // Add to all matching connection lists.
                                foreach (KeyValuePair<string,string> thisTag in newConnection.Tags)
                                {
                                    if (!connectionsByTag.ContainsKey(thisTag.Key))
                                        connectionsByTag[thisTag.Key] = new List<ConnectionPointInfo>();

                                    connectionsByTag[thisTag.Key].Add(newConnection);
                                }
                                break;
                                
                            case "parameter":
                                if (mParameters == null)
                                    mParameters = new Dictionary<string, List<String>>();

                                // The type and value attributes must both be present and
                                // non-empty, or the element is ignored, though mParameters has
                                // already been created; a repeated type adds a further value to
                                // the same list.
                                string typeVal = "";
                                string paramValue = "";
                                attribute = child.Attributes.GetNamedItem("type");
                                if (attribute != null)
                                    typeVal = attribute.Value;
                                attribute = child.Attributes.GetNamedItem("value");
                                if (attribute != null)
                                    paramValue = attribute.Value;
                                if ((typeVal != "") && (paramValue != ""))
                                    AddParameter(typeVal, paramValue);
                                break;
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
        }


        /// <summary>
        /// Returns one parameter type as text. It gives "" when no parameters exist, the type is
        /// unknown or its list is empty. A single value comes back as is, and several are joined by
        /// single spaces, so ["1", "2"] gives "1 2".
        /// </summary>
        public string this[string name]
        {
            get
            {
                if (mParameters == null)
                    return "";
                if (mParameters.ContainsKey(name))
                {
                    List<String> values = mParameters[name];
                    if (values.Count == 1)
                        return values[0];
                    else
                    {
                        StringBuilder ret = new StringBuilder();
                        foreach (string val in values)
                        {
                            if (ret.Length != 0)
                                ret.Append(" ");
                            ret.Append(val);
                        }
                        return ret.ToString();
                    }
                }
                return "";
            }
            set
            {
                if (mParameters == null)
                    mParameters = new Dictionary<string, List<string>>();

                // The setter replaces any earlier values, so the type ends up holding only this
                // one value.
                mParameters[name] = new List<string>();
                AddParameter(name, value);
            }
        }



        /// <summary>
        /// Gets or creates the list for name and appends value; duplicate values are kept, so the
        /// indexer getter would repeat them.
        /// </summary>
        protected void AddParameter(string name, string value)
        {
            if (mParameters == null)
                mParameters = new Dictionary<string, List<string>>();

            List<String> ValueList = null;
            if (mParameters.ContainsKey(name))
            {
                ValueList = mParameters[name];
            }
            else
            {
                ValueList = new List<String>();
                mParameters[name] = ValueList;
            }

            ValueList.Add(value);
        }

        /// <summary>
        /// Reverse of the entity decoding in the constructor, so non-ASCII letters are written as
        /// named entities; XML special characters are escaped first.
        /// </summary>
        public static string TransformToAsc(string s)
        {
            // Escape runs first so that the ampersand of each entity inserted afterwards is not
            // escaped again.
            return SecurityElement.Escape(s).Replace("ä", "&auml;").Replace("ö", "&ouml;").Replace("ü", "&uuml;")
                    .Replace("Ä", "&Auml;").Replace("Ü", "&Uuml;").Replace("Ö", "&Ouml;")
                    .Replace("ß", "&szlig;").Replace("°", "&deg;");
        }

        /// <summary>
        /// Erstellt aus den Informationen einen Kommentar String.
        /// </summary>
        /// <returns>Kommentar String</returns>
        public string GetCommentString()
        {
            // Builds lines that each start with "#@ ", using the element names the constructor
            // reads so the text can be parsed back; Connection, Parameter and DeleteAction
            // elements are not written.
            StringBuilder commentString = new StringBuilder();

            // The summary element is written only when at least one of the three texts exists.
            if (gerSummary != "" || engSummary != "" || spaSummary != "")
            {
                commentString.Append("#@ <summary>");
                if (gerSummary != "" )
                    commentString.Append("<ger>" + TransformToAsc(gerSummary.Replace("\n", "\n#@ ")) + "</ger>");
                // An eng text equal to ger is left out, as is a spa text equal to eng. With ger
                // and eng both "Baum", only <ger> is written, so reading back leaves engSummary
                // empty, and Summary's fallback then returns the ger text.
                if (engSummary != "" && engSummary != gerSummary)
                    commentString.Append("<eng>" + TransformToAsc(engSummary.Replace("\n", "\n#@ ")) + "</eng>");
                if (spaSummary != "" && spaSummary != engSummary)
                    commentString.Append("<spa>" + TransformToAsc(spaSummary.Replace("\n", "\n#@ ")) + "</spa>");
                commentString.Append("</summary>\n");
            }
            // Name and Values get no named entities for umlauts, unlike the summaries; XML
            // special characters are escaped in all of them.
            commentString.Append("#@ <Name><ger>" + SecurityElement.Escape(ger) + "</ger><eng>" + SecurityElement.Escape(eng) + "</eng><spa>" + SecurityElement.Escape(spa) + "</spa></Name>\n");
            if (Values.Count > 0)
            {
                commentString.Append("#@ <Values>\n");
                foreach (ValueEntry Entry in Values)
                {
                    commentString.Append("#@ <Value ger=\"" + SecurityElement.Escape(Entry.ger) + "\" eng=\"" + SecurityElement.Escape(Entry.eng) + "\" spa=\"" + SecurityElement.Escape(Entry.spa) + "\">" + SecurityElement.Escape(Entry.val) + "</Value>\n");
                }
                commentString.Append("#@ </Values>\n");
            }
            // Default, Interface, Category, Position, NodeType, Icon, BigIcon and Tag texts are
            // written as stored, without Escape or TransformToAsc.
            if (defaultValue != "")
                commentString.Append("#@  <Default>" + defaultValue + "</Default> \n");
            if (IsRange)
                commentString.Append("#@ <Range Min=\"" + minRange.ToString(SceneGraph.X3dNumberFormatInfo) + "\" Max=\"" + maxRange.ToString(SceneGraph.X3dNumberFormatInfo) + "\"></Range> \n");
            if (interfaceName != "")
                commentString.Append("#@ <Interface>" + interfaceName + "</Interface>\n");
            // Visible is written every time, even at its default "true".
            commentString.Append("#@  <Visible>" + visible + "</Visible> \n");
            if (mCategory != "")
                commentString.Append("#@ <Category>" + mCategory + "</Category>\n");
            // Only the non-default state of each flag is written: ShowInterface when false, the
            // other two when true.
            if (!mShowInterface)
                commentString.Append("#@ <ShowInterface>" + mShowInterface.ToString() + "</ShowInterface>\n");
            if (mWriteOnlyIfUsed)
                commentString.Append("#@ <WriteOnlyIfUsed>" + mWriteOnlyIfUsed.ToString() + "</WriteOnlyIfUsed>\n");
            if (mNeedGeometryInterface)
                commentString.Append("#@ <NeedGeometryInterface>" + mNeedGeometryInterface.ToString() + "</NeedGeometryInterface>\n");
            if (mPosition != null)
                commentString.Append("#@ <Position>" + mPosition.FieldString + "</Position>\n");
            if (mNodeType != "")
                commentString.Append("#@ <NodeType>" + mNodeType + "</NodeType>\n");
            if (mIcon != "")
                commentString.Append("#@ <Icon>" + mIcon + "</Icon>\n");
            if (mBigIcon != "")
                commentString.Append("#@ <BigIcon>" + mBigIcon + "</BigIcon>\n");

            if (tags != null)
            {
                // Only tag keys are written; their "1" values are implied on reading.
                foreach (KeyValuePair<string, string> thisTag in tags)
                {
                    commentString.Append("#@ <Tag>" + thisTag.Key + "</Tag>\n");
                }
            }
            return commentString.ToString();
        }

        /// <summary>
        /// DefaultValueString get Method
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
        }

        /// <summary>
        /// Visible get Method
        /// </summary>
        public bool Visible
        {
            // Only "true", "True", "TRUE" and "1" count as true; any other spelling, such as "yes"
            // or "tRue", gives false.
            get { if ((visible == "true") || (visible == "True") || (visible == "TRUE") || (visible == "1")) return true; else return false; }
        }

        /// <summary>
        /// Category get Method
        /// </summary>
        public string Category
        {
            get { return mCategory; }
        }

        /// <summary>
        /// ShowInterface get Method
        /// </summary>
        public bool ShowInterface
        {
            get { return mShowInterface; }
        }

        public bool WriteOnlyIfUsed
        {
            get { return mWriteOnlyIfUsed; }
        }

        public bool NeedGeometryInterface
        {
            get { return mNeedGeometryInterface; }
        }

        public SFVec3f Position
        {
            get { return mPosition; }
        }

        /// <summary>
        /// Type get Method
        /// </summary>
        public string NodeType
        {
            get { return mNodeType; }
        }

        /// <summary>
        /// Icon get Method
        /// </summary>
        public string Icon
        {
            get { return mIcon; }
        }

        public string BigIcon
        {
            get { return mBigIcon; }
        }


        public string InterfaceName
        {
            get { return interfaceName; }
        }

        /// <summary>
        /// Name get Method
        /// </summary>
        public string Name
        {
            get
            {
                // Dict.Lang picks the text; any other language gets the eng name, which may be
                // empty.
                if (Dict.Lang == "ger")
                    return ger;
                if (Dict.Lang == "eng")
                    return eng;
                if (Dict.Lang == "spa")
                    return spa;
                return eng;
            }
        }

        /// <summary>
        /// Summary get and set Method
        /// </summary>
        public string Summary
        {
            get
            {
                // Starts from the summary for Dict.Lang. When that is empty, or the language is
                // none of the three, it falls back to eng, then ger, then spa. It returns "" only
                // when all three are empty.
                string str = "";
                if (Dict.Lang == "ger")
                    str = gerSummary;
                if (Dict.Lang == "eng")
                    str = engSummary;
                if (Dict.Lang == "spa")
                    str = spaSummary;
                if (str == "")
                {
                    if (engSummary != "")
                        return engSummary;
                    if (gerSummary != "")
                        return gerSummary;
                    if (spaSummary != "")
                        return spaSummary;
                }
                return str;
            }
            set
            {
                // Only the summary of the current language is set; a language other than the three
                // is ignored.
                switch (Dict.Lang)
                {
                    case "ger":
                        gerSummary = value;
                        break;
                    case "eng":
                        engSummary = value;
                        break;
                    case "spa":
                        spaSummary = value;
                        break;
                }
            }
        }
        /// <summary>
        /// Range get Method
        /// </summary>
        public bool IsRange
        {
            get { return isRange; }
        }

        /// <summary>
        /// Min get Method
        /// </summary>
        public double MinRange
        {
            get { return minRange; }
        }

        /// <summary>
        /// Max get Method
        /// </summary>
        public double MaxRange
        {
            get { return maxRange; }
        }
        /// <summary>
        /// Tag get Method
        /// </summary>
        public Dictionary<string, string> Tags
        {
            get { return tags; }
        }

    }
}
