/*
 * Reads an XML description element into the lists and flags that describe a miniscript connection
 * point. Attributes on the element set the run condition and whether positions are applied. Each
 * child element is sent, by its lowercased name, into tags, points, lines, fields, other fields,
 * actions or routes. Every collection except Tags stays null until a matching child appears, so
 * callers of the getters must expect null. Read only appends or overwrites, so calling it twice on
 * one instance collects the entries of both descriptions.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Gardanor.X3d
{
/// <summary>
///   Speichert Daten, mit denen man ein Miniscript mit Mitteln der xsl-Schnittstelle
///   vollständig beschreiben kann.
///   Enthaltenen Strings können Variablen enthalten, die zu einer tatsächlschen Nutzung
///   in der xml-Beschreibung ersetzt werden müssen. Variablen werden mit @ dargestellt.
/// </summary>
public class ConnectionPointInfo {
	/// <summary>
	/// Stays null until Read meets a point child, and each entry keeps the raw attribute strings
	/// unparsed.
	/// </summary>
	protected List<PointAsStrings> points;
	protected List<LineAsString> lines;
	protected List<ActionInfo> mActions;
	protected List<KeyValuePair<string, string>> fields;
	protected List<KeyValuePair<string, string>> otherFields;
	/// <summary>
	/// Filled only from addroute children that carry all four route attributes.
	/// </summary>
	protected List<RouteEntry> routesToAdd;
	/// <summary>
	///   Diese Einträge dürfen nur im Update auf dem Node ausgeführt werden.
	/// </summary>
	protected Dictionary<string, bool> mUpdateOnly;

	/// <summary>
	/// Unlike the other lists, tags is created with the object, so this getter is non-null even
	/// before Read runs.
	/// </summary>
	public Dictionary<string, string> Tags { get { return tags; } }
	public List <PointAsStrings> Points { get { return points; } }
	public List <LineAsString> Lines    { get { return lines;  } }
	public List<ActionInfo> Actions { get { return mActions; } }
	public List<KeyValuePair<string, string>> Fields      { get { return fields;      } }
	public List<KeyValuePair<string, string>> OtherFields { get { return otherFields; } }
	public List<RouteEntry> RoutesToAdd { get { return routesToAdd; } }
	public string ConditionVariable { get { return mConditionVariable; } }
	public string ConditionValue    { get { return mConditionValue;    } }
	/// <summary>
	/// Null unless at least one named field child carried an updateonly attribute.
	/// </summary>
	public Dictionary<string, bool> UpdateOnly { get { return mUpdateOnly; } }
	// Tags sind bisher einfach Variablen ohne bestimmten Datentyp
	// Eigentlich sind es also eher die Constraints für einen Proto.
	protected Dictionary <string, string> tags = new Dictionary<string, string>();

	// Bedingung für das Ausführen des Scriptes.
	protected string mConditionVariable = "";
	/// <summary>
	/// Both stay empty strings when the description has no condition attributes.
	/// </summary>
	protected string mConditionValue    = "";

	/// <summary>
	///   Koordinaten aus dem Miniscript im x3d-Dokument einsetzen?
	///   Es kann sinnvoll sein, zB eine Farbe aus dem Script anzunehmen, aber
	///   die vom Miniscript ermittelten Koordinaten ungenutzt zu lassen, die der
	///   Benutzer per click und drag bestimmt.
	/// </summary>
	protected bool mSetPositions = true;
	public bool SetPositions { get { return mSetPositions; } }

	/// <summary>
	/// Attribute and element names are matched case-insensitively through ToLower, and names that
	/// match no case are ignored without error.
	/// </summary>
	public void Read (XmlNode description) {
		if (description.Attributes != null) {
			foreach (XmlAttribute ConditionAttribute in description.Attributes) {
				switch (ConditionAttribute.Name.ToLower()) {
					case "conditionvariable": mConditionVariable = ConditionAttribute.Value;		break;
					case "conditionvalue":    mConditionValue    = ConditionAttribute.Value;		break;
					case "setposition":
						// TryParse writes false when parsing fails, so setposition="yes" switches
						// positions off rather than keeping the default true; only a missing
						// attribute keeps true.
						Boolean.TryParse(ConditionAttribute.Value, out mSetPositions);
						break;
				}
			}
		}
		foreach (XmlNode child in description.ChildNodes) {
			switch (child.Name.ToLower()) {
				// The tag text is the key, so a repeated tag just overwrites the same entry with
				// "1".
				case "tag" :   tags[child.InnerText] = "1";		break;
				case "point":
					if (points == null) { points = new List<PointAsStrings>(); }
					PointAsStrings pointAsStrings = new PointAsStrings();
					// A point is added even when it has none of the x, y or z attributes.
					foreach (XmlAttribute coord in child.Attributes) {
						switch (coord.Name.ToLower()) {
							case "x":  pointAsStrings.x = coord.Value; break;
							case "y":  pointAsStrings.y = coord.Value; break;
							case "z":  pointAsStrings.z = coord.Value; break;
						}
					}
					points.Add(pointAsStrings);
					break;
				case "line":
					if (lines == null) { lines = new List<LineAsString>(); }
					LineAsString line = new LineAsString();
					foreach (XmlAttribute xyz in child.Attributes) {
						switch (xyz.Name.ToLower()) {
							// x1 to z1 fill point1 and x2 to z2 fill point2, and any other
							// attribute name is dropped.
							case "x1": line.point1.x = xyz.Value; break;
							case "y1": line.point1.y = xyz.Value; break;
							case "z1": line.point1.z = xyz.Value; break;
							case "x2": line.point2.x = xyz.Value; break;
							case "y2": line.point2.y = xyz.Value; break;
							case "z2": line.point2.z = xyz.Value; break;
						}
					}
					lines.Add(line);
					break; 
				case "field":
				// otherproperty goes into Fields, while property goes into OtherFields further
				// down.
				case "otherproperty":
					if (fields == null) { fields = new List<KeyValuePair<string, string>>();}
					string fieldName = "";
					string fieldValue = "";
					bool fieldUpdateOnly = false;
					foreach (XmlAttribute attr in child.Attributes) {
						switch (attr.Name.ToLower()) {
							case "name":		fieldName     = attr.Value; break; 
							case "value":		fieldValue    = attr.Value; break; 
							// Only the presence of updateonly counts; its value is not read, so
							// even updateonly="false" marks the field.
							case "updateonly":	fieldUpdateOnly = true;     break;
						}
					}
					// A field without a name is dropped together with its updateonly flag.
					// Repeated names give repeated list entries but only one UpdateOnly key.
					if (fieldName != "") {
						fields.Add(new KeyValuePair<string, string>(fieldName,fieldValue));
						if (fieldUpdateOnly) {
							if (mUpdateOnly == null) {
								mUpdateOnly = new Dictionary<string, bool>();
							}
							mUpdateOnly[fieldName] = true;
						}
					}
					break;
				case "action":
					if (mActions == null) { mActions = new List<ActionInfo>(); }
					ActionInfo ai = new ActionInfo();
					// ActionInfo parses the child element itself. The Actions property used next
					// returns this same mActions list.
					ai.Read (child);
					Actions.Add(ai);
					break;
				case "otherfield":
				case "property":
					if (otherFields == null) { 
						otherFields = new List<KeyValuePair<string, string>>();
					}
					string Name  = "";
					string Value = "";
					foreach (XmlAttribute attr in child.Attributes) {
						switch (attr.Name.ToLower()) {
							case "name":	Name  = attr.Value; break; 
							case "value":	Value = attr.Value; break; 
						}
					}
					// Unnamed entries are skipped, while an empty value is kept.
					if (Name != "") {
						otherFields.Add(new KeyValuePair<string, string>(Name, Value));
					}
					break;
				case "addroute":
					if (routesToAdd == null) { 
						routesToAdd = new List<RouteEntry>();
					}
					string fromNode   = "";
					string toNode     = "";
					string fromField  = "";
					string toField    = "";
					foreach (XmlAttribute attr in child.Attributes) {
						switch (attr.Name.ToLower()) {
							case "fromnode":   fromNode  = attr.Value;		break; 
							case "tonode":     toNode    = attr.Value;		break; 
							case "fromfield":  fromField = attr.Value;		break; 
							case "tofield":    toField   = attr.Value;		break; 
						}
					}
					// All four attributes are required. For example, fromNode A, fromField x,
					// toNode B and toField y give From "A.x" with the single target "B.y", the
					// Node.Field form that RouteEntry.GetNode and GetField split at the first dot.
					if (fromNode != "" && toNode != "" && fromField != "" && toField != "") {
						RouteEntry newRoute = new RouteEntry();
						newRoute.From = fromNode + "." + fromField;
						// The RouteEntry constructor creates To, so Add can be called right away.
						newRoute.To.Add (toNode + "." + toField);
						routesToAdd.Add(newRoute);
					}
					break;
			}
		}
	}
}
}
