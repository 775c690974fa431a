/*
 * Describes a VRML field or node as a standalone XmlNode. GetInfoAsAttribute puts everything into
 * attributes of one element, while GetInfo builds nested Properties, Fields and Routes elements
 * whose children each carry Value, Description and ReadOnly attributes. Both find routes in
 * scene.Routes by comparing the text DefName.FieldName with each RouteEntry's From and To strings.
 * Each call creates its own XmlDocument, so the returned node belongs to that document and must be
 * brought in with ImportNode before it is appended elsewhere.
 */
using System.Xml;
using Gardanor.X3d;

namespace Gardanor.Xml
{
	public class VrmlInfo_old
	{
		public VrmlInfo_old()
		{
		}

		/// <summary>
		/// Flat form: node fields get Type and Name, and every other field gets Name, DataType,
		/// Type, Value and two space-separated route lists.
		/// </summary>
		static public XmlNode GetInfoAsAttribute(VRMLDatatype field, ParentNode scene)
		{
			XmlDocument doc=new XmlDocument();
			XmlNode node=doc.CreateNode(XmlNodeType.Element, (field.Name), ""); 
			// Any field whose type includes the eNode bit is cast to SFNode; Type then holds the
			// field name and Name the DEF name.
			if ((field.VrmlDatatype & VRMLDatatype.eNode)==VRMLDatatype.eNode)
			{
				SFNode sfnode=(SFNode) field;
				XmlAttribute structinfo=doc.CreateAttribute("Type");
				structinfo.Value = field.Name;
				node.Attributes.Append(structinfo);
				structinfo=doc.CreateAttribute("Name");
				structinfo.Value = sfnode.DefName;
				node.Attributes.Append(structinfo);
			}
			else
			{
				XmlAttribute structinfo=doc.CreateAttribute("Name");
				structinfo.Value = field.Name;
				node.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("DataType");
				structinfo.Value = field.DataType;
				node.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("Type");
				structinfo.Value = field.Type;
				node.Attributes.Append(structinfo);
			
				// value
				structinfo=doc.CreateAttribute("Value");
				structinfo.Value = field.FieldString;		
				node.Attributes.Append(structinfo);

				// routes
				structinfo=doc.CreateAttribute("RouteFrom");
				// RouteFrom lists the targets of each route whose From equals this field's
				// DefName.FieldName, each followed by a space; e.g. a route from Lamp.on to
				// Light.on and Bell.ring gives "Light.on Bell.ring ".
				structinfo.Value="";
				// Without a predecessor there is no DEF name to match, so both route attributes
				// stay empty.
				if (field.predecessor!=null && scene.Routes!=null)
				{
					foreach (System.Collections.DictionaryEntry pair in scene.Routes)
					{
						RouteEntry entry=(RouteEntry) pair.Value;
						if (field.predecessor!=null && entry.From==field.predecessor.DefName+"."+field.Name)
						{
							foreach (string str in entry.To)
							{
								structinfo.Value=structinfo.Value+str+" ";
							}
						}
					}
				}
				node.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("RouteTo");
				// RouteTo collects the From of every route that lists this field among its
				// targets.
				structinfo.Value="";
				if (field.predecessor!=null && scene.Routes!=null)
				{
					foreach (System.Collections.DictionaryEntry pair in scene.Routes)
					{
						RouteEntry entry=(RouteEntry) pair.Value;
						if (field.predecessor!=null)
						{
							foreach (string str in entry.To)
							{
								if (str==field.predecessor.DefName+"."+field.Name)
								{
									// Like RouteFrom, every source is followed by a space.
									structinfo.Value+=entry.From+" ";
								}
							}
						}
					}
				}
				node.Attributes.Append(structinfo);
			}
			return node;
		}
		
		/// <summary>
		/// Nested form: node-like fields get their type, DEF name, non-node fields and routes;
		/// plain fields get their properties and the routes that start or end at them.
		/// </summary>
		static public XmlNode GetInfo(VRMLDatatype field, ParentNode scene)
		{
			XmlDocument doc=new XmlDocument();
			XmlAttribute structinfo=null;
			XmlNode sn = null;
			XmlNode node=doc.CreateNode(XmlNodeType.Element, (field.Name), "");


			// HTML nodes take this branch too, but for them only the Routes section is built.
			if ((field.VrmlDatatype & VRMLDatatype.eNode)==VRMLDatatype.eNode || field.VrmlDatatype==VRMLDatatype.eHTMLNode)
			{			
				SFNode sfnode=(SFNode) field;

				// This block runs to the end of the Fields loop, so Type, Name and Fields are
				// built for every node kind except eHTMLNode.
				if (field.VrmlDatatype!=VRMLDatatype.eHTMLNode)
				{

					XmlNode properties=doc.CreateNode(XmlNodeType.Element, ("Properties"), "");
					node.AppendChild(properties);

					sn = doc.CreateNode(XmlNodeType.Element, ("Type"), "");
				properties.AppendChild(sn);

				structinfo=doc.CreateAttribute("Value");
				structinfo.Value = field.Name;
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("Description");		
				// Built from the NodeInfo summary, then any prototype reference appended on a new
				// line, with a fixed Dict.Get text used only when both are empty.
				string description = "";
				NodeInfo nodeInfo = new NodeInfo(VrmlUtil.GetInfoString(sfnode));
				if (nodeInfo.Summary != "")
				{
					description = nodeInfo.Summary;
				}

				if (sfnode.VrmlDatatype==VRMLDatatype.eProtoType)
				{
					ProtoType protonode=(ProtoType) sfnode;
					if (description!="")
					{
						description+="\n";
					}
					// A ProtoType adds its name; an ExternProtoType adds its url and external
					// name.
					description=description+Dict.Get("Bezug auf den in dieser Datei definierten Prototypen ")+protonode.Name;
				}				

				if (sfnode.VrmlDatatype==VRMLDatatype.eExternProtoType)
				{
					ExternProtoType protonode=(ExternProtoType) sfnode;
					if (description!="")
					{
						description+="\n";
					}
					description=description+Dict.Get("Bezug auf den in ")+protonode.url+Dict.Get(" definierten Prototypen ")+protonode.external_name;
				}				
	
				if (description=="")
				{
					description=Dict.Get("Der Vrml-Datentyp des Knotens");
				}
				structinfo.Value = description;
				sn.Attributes.Append(structinfo);

				// The node type is flagged ReadOnly true, while the fields and routes below get
				// false.
				structinfo=doc.CreateAttribute("ReadOnly");
				structinfo.Value = Dict.Get("true");
				sn.Attributes.Append(structinfo);

				sn = doc.CreateNode(XmlNodeType.Element, ("Name"), "");
				properties.AppendChild(sn);

				structinfo=doc.CreateAttribute("Value");
				structinfo.Value = sfnode.DefName;
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("Description");
				structinfo.Value = Dict.Get("Der mit dem Schlüsselwort DEF festgelegte Name des Knotens. Nur die Felder eines mit einem Namen versehenen Knotens können mit Prozessvariablen verknüpft werden.");
				sn.Attributes.Append(structinfo);

				XmlNode fields=doc.CreateNode(XmlNodeType.Element, ("Fields"), "");
				node.AppendChild(fields);

				// Null entries and values whose type includes the eNode or eMFNode bit, which are
				// child nodes, are skipped. Each remaining field becomes an element named after
				// its key.
				foreach(FieldListEntry entry in sfnode.ToArrayList())
				{
					if (entry!=null && entry.Value!=null && (entry.Value.VrmlDatatype & VRMLDatatype.eNode)!=VRMLDatatype.eNode && (entry.Value.VrmlDatatype & VRMLDatatype.eMFNode)!=VRMLDatatype.eMFNode)
					{
						sn = doc.CreateNode(XmlNodeType.Element, (entry.Key), "");
						fields.AppendChild(sn);

						structinfo=doc.CreateAttribute("Value");
						structinfo.Value = entry.Value.FieldString;
						sn.Attributes.Append(structinfo);

						structinfo=doc.CreateAttribute("Description");						
						// Uses the NodeInfo summary for this node and key, falling back to "Type
						// DataType Key. " built from the field itself.
						nodeInfo = new NodeInfo(VrmlUtil.GetInfoString(sfnode, entry.Key));
						if (nodeInfo.Summary != "")
						{
							structinfo.Value = nodeInfo.Summary;
						}
						else
						{
							structinfo.Value = entry.Value.Type+" "+entry.Value.DataType+" "+entry.Key+". ";
						}
						sn.Attributes.Append(structinfo);
						structinfo=doc.CreateAttribute("ReadOnly");
						structinfo.Value = Dict.Get("false");
						sn.Attributes.Append(structinfo);
					}
				}
				}

				// Routes are listed only for nodes with a DEF name, since routes are matched as
				// DEF.field, or for HTML nodes.
				if (sfnode.DefName!="" || sfnode.VrmlDatatype==VRMLDatatype.eHTMLNode)
				{
					XmlNode routes=doc.CreateNode(XmlNodeType.Element, ("Routes"), "");
					node.AppendChild(routes);
					// One counter numbers both the outgoing and incoming loops, so names run
					// Route, Route2, Route3 without repeats; e.g. two outgoing targets and one
					// incoming route give Route, Route2 and Route3.
					int count=0;

					if (scene.Routes!=null)
					{
						foreach (System.Collections.DictionaryEntry pair in scene.Routes)
						{
							RouteEntry entry=(RouteEntry) pair.Value;
							// The trailing dot keeps DEF name Lamp from matching a route from
							// Lamp2.on. For an HTML node every route in the scene is listed, each
							// target as its own element valued "From TO target".
							if (entry.From.StartsWith(sfnode.DefName+".") || sfnode.VrmlDatatype==VRMLDatatype.eHTMLNode)
							{
								foreach (string str in entry.To)
								{
									count++;
									if (count==1)
									{
										sn = doc.CreateNode(XmlNodeType.Element, ("Route"), "");
									}
									else
									{
										sn = doc.CreateNode(XmlNodeType.Element, ("Route" + count), "");
									}
								
									routes.AppendChild(sn);

									structinfo=doc.CreateAttribute("Value");
									structinfo.Value = entry.From+" TO "+str;
									sn.Attributes.Append(structinfo);				

									structinfo=doc.CreateAttribute("Description");
									structinfo.Value = Dict.Get("Routenverbindung, die von diesem Knoten startet.");
									sn.Attributes.Append(structinfo);

									structinfo=doc.CreateAttribute("ReadOnly");
									structinfo.Value = Dict.Get("false");
									sn.Attributes.Append(structinfo);
								}
							}
						}
					}

					// Incoming routes are matched on each target string and are not listed for
					// HTML nodes.
					if (scene.Routes!=null && sfnode.VrmlDatatype!=VRMLDatatype.eHTMLNode)
					{
						foreach (System.Collections.DictionaryEntry pair in scene.Routes)
						{
							RouteEntry entry=(RouteEntry) pair.Value;
							foreach (string str in entry.To)
							{
								if (str.StartsWith(sfnode.DefName+"."))
								{
									count++;
									if (count==1)
									{
										sn = doc.CreateNode(XmlNodeType.Element, ("Route"), "");
									}
									else
									{
										sn = doc.CreateNode(XmlNodeType.Element, ("Route" + count), "");
									}
								
									routes.AppendChild(sn);

									structinfo=doc.CreateAttribute("Value");
									structinfo.Value = entry.From+" TO "+str;
									sn.Attributes.Append(structinfo);				

									structinfo=doc.CreateAttribute("Description");
									structinfo.Value = Dict.Get("Routenverbindung, die in in einem Feld dieses Knotens endet.");
									sn.Attributes.Append(structinfo);

									structinfo=doc.CreateAttribute("ReadOnly");
									structinfo.Value = Dict.Get("false");
									sn.Attributes.Append(structinfo);
								}
							}
						}
					}

					// allow to add a route
					sn = doc.CreateNode(XmlNodeType.Element, ("RouteToAdd"), "");
					// It always comes after the numbered Route elements and has an empty Value.
					routes.AppendChild(sn);

					structinfo=doc.CreateAttribute("Value");
					structinfo.Value = "";
					sn.Attributes.Append(structinfo);				

					structinfo=doc.CreateAttribute("Description");
					structinfo.Value = Dict.Get("Routenverbindung");
					sn.Attributes.Append(structinfo);

					structinfo=doc.CreateAttribute("ReadOnly");
					structinfo.Value = Dict.Get("false");
					sn.Attributes.Append(structinfo);
				}
			}
			else
			{
				// Plain field: NodeInfo is looked up from the owning node and the field name, and
				// supplies both the Name description and the Value description.
				NodeInfo nodeInfo = new NodeInfo(VrmlUtil.GetInfoString(field.predecessor, field.Name));
				XmlNode properties=doc.CreateNode(XmlNodeType.Element, ("Properties"), "");
				node.AppendChild(properties);

				sn = doc.CreateNode(XmlNodeType.Element, ("Name"), "");
				properties.AppendChild(sn);

				structinfo=doc.CreateAttribute("Value");
				structinfo.Value = field.Name;
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("Description");
				string description = "";
				// When NodeInfo gives a name, the description refers to it; otherwise a fixed text
				// is used, with its own variant for fields of ProtoType or ExternProtoType owners.
				if (field.predecessor!=null)
				{
					string methodname = nodeInfo.Name;
					if (methodname != "")
					{
						description = " Im Steuerelement erscheint hier "+methodname+".";
					}
				}
				if (description!="")
				{
					structinfo.Value = description;
				}
				else
				{
					structinfo.Value = Dict.Get("Der Feldname, wie er vom X3D-Standard festgelegt wurde.");
					if (field.predecessor != null)
					{
						if (field.predecessor.VrmlDatatype==VRMLDatatype.eProtoType)
						{
							structinfo.Value = Dict.Get("Der Feldname, wie er in der ProtoType Definition festgelegt wurde.");
						}
						else if (field.predecessor.VrmlDatatype==VRMLDatatype.eExternProtoType)
						{
							structinfo.Value = Dict.Get("Der Feldname, wie er in der ExternProtoType Definition festgelegt wurde.");
						}
					}
				}
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("ReadOnly");
				structinfo.Value = Dict.Get("true");
				sn.Attributes.Append(structinfo);

				// DataType and Type are flagged ReadOnly true; only Value and the route entries
				// get false.
				sn = doc.CreateNode(XmlNodeType.Element, ("DataType"), "");
				properties.AppendChild(sn);

				structinfo=doc.CreateAttribute("Value");
				structinfo.Value = field.DataType;
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("Description");
				structinfo.Value = Dict.Get("Der Datentyp.");
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("ReadOnly");
				structinfo.Value = Dict.Get("true");
				sn.Attributes.Append(structinfo);

				sn = doc.CreateNode(XmlNodeType.Element, ("Type"), "");
				properties.AppendChild(sn);
				
				structinfo=doc.CreateAttribute("Value");
				structinfo.Value = field.Type;
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("Description");
				structinfo.Value = Dict.Get("Hier werden die Zugriffsrechte festgelegt.");
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("ReadOnly");
				structinfo.Value = Dict.Get("true");
				sn.Attributes.Append(structinfo);

				sn = doc.CreateNode(XmlNodeType.Element, ("Value"), "");
				properties.AppendChild(sn);
			
				// value
				structinfo=doc.CreateAttribute("Value");
				structinfo.Value = field.FieldString;		
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("Description");
				structinfo.Value = Dict.Get("Der Inhalt des Feldes als String.");
				// A NodeInfo summary, when present, replaces the generic value description.
				if (nodeInfo.Summary!="")
				{
					structinfo.Value = nodeInfo.Summary;
				}
				sn.Attributes.Append(structinfo);

				structinfo=doc.CreateAttribute("ReadOnly");
				structinfo.Value = Dict.Get("false");
				sn.Attributes.Append(structinfo);

				// routes
				XmlNode routes=doc.CreateNode(XmlNodeType.Element, ("Routes"), "");
				node.AppendChild(routes);

				// RouteTo elements hold the targets of routes starting at this field, named
				// RouteTo, RouteTo2 and so on.
				int count=0;
				if (field.predecessor!=null && scene.Routes!=null)
				{
					foreach (System.Collections.DictionaryEntry pair in scene.Routes)
					{
						RouteEntry entry=(RouteEntry) pair.Value;
						// Only exact matches of DefName.FieldName count, so another field of the
						// same node is not picked up.
						if (field.predecessor!=null && entry.From==field.predecessor.DefName+"."+field.Name)
						{
							foreach (string str in entry.To)
							{
								count++;
								if (count==1)
								{
									sn = doc.CreateNode(XmlNodeType.Element, ("RouteTo"), "");
								}
								else
								{
									sn = doc.CreateNode(XmlNodeType.Element, (("RouteTo"+count)), "");
								}
								
								routes.AppendChild(sn);

								structinfo=doc.CreateAttribute("Value");
								structinfo.Value = str;
								sn.Attributes.Append(structinfo);				

								structinfo=doc.CreateAttribute("Description");
								structinfo.Value = Dict.Get("Ziel einer Routenverbindung, die von diesem Feld startet.");
								sn.Attributes.Append(structinfo);

								structinfo=doc.CreateAttribute("ReadOnly");
								structinfo.Value = Dict.Get("false");
								sn.Attributes.Append(structinfo);
							}
						}
					}
				}

				// With no outgoing routes an empty RouteTo is added, so Routes always has at least
				// one RouteTo and one RouteFrom.
				if (count==0)
				{
					sn = doc.CreateNode(XmlNodeType.Element, ("RouteTo"), "");
					routes.AppendChild(sn);

					structinfo=doc.CreateAttribute("Value");
					structinfo.Value = "";
					sn.Attributes.Append(structinfo);				

					structinfo=doc.CreateAttribute("Description");
					structinfo.Value = Dict.Get("Ziel einer Routenverbindung, die von diesem Feld startet.");
					sn.Attributes.Append(structinfo);

					structinfo=doc.CreateAttribute("ReadOnly");
					structinfo.Value = Dict.Get("false");
					sn.Attributes.Append(structinfo);
				}

				// Reset so RouteFrom numbering starts again at RouteFrom, independent of the
				// RouteTo count.
				count=0;
				if (field.predecessor!=null && scene.Routes!=null)
				{
					foreach (System.Collections.DictionaryEntry pair in scene.Routes)
					{
						RouteEntry entry=(RouteEntry) pair.Value;
						if (field.predecessor!=null)
						{
							foreach (string str in entry.To)
							{
								// A route adds one element for each entry in its To list that
								// names this field.
								if (str==field.predecessor.DefName+"."+field.Name)
								{
									count++;
									if (count==1)
									{
										sn = doc.CreateNode(XmlNodeType.Element, ("RouteFrom"), "");
									}
									else
									{
										sn = doc.CreateNode(XmlNodeType.Element, ("RouteFrom"+count), "");
									}

									routes.AppendChild(sn);
								
									structinfo=doc.CreateAttribute("Value");
									structinfo.Value = entry.From;
									sn.Attributes.Append(structinfo);

									structinfo=doc.CreateAttribute("Description");
									structinfo.Value = Dict.Get("Quelle einer Routenverbindung, die in diesem Feld endet.");
									sn.Attributes.Append(structinfo);

									structinfo=doc.CreateAttribute("ReadOnly");
									structinfo.Value = Dict.Get("false");
									sn.Attributes.Append(structinfo);
								}
							}
						}
					}
				}

				// Empty RouteFrom placeholder, as for RouteTo above.
				if (count==0)
				{
					sn = doc.CreateNode(XmlNodeType.Element, ("RouteFrom"), "");
					routes.AppendChild(sn);

					structinfo=doc.CreateAttribute("Value");
					structinfo.Value = "";
					sn.Attributes.Append(structinfo);

					structinfo=doc.CreateAttribute("Description");
					structinfo.Value = Dict.Get("Quelle einer Routenverbindung, die in diesem Feld endet.");
					sn.Attributes.Append(structinfo);

					structinfo=doc.CreateAttribute("ReadOnly");
					structinfo.Value = Dict.Get("false");
					sn.Attributes.Append(structinfo);
				}
			}
			return node;
		}
	}   
}
