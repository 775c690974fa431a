/*
 * Describes a VRML node or field as an XmlNode with names, values, descriptions and routes.
 * GetInfoAsAttribute puts everything on one element as attributes. GetInfo builds Properties,
 * Fields and Routes child elements whose entries each carry Value, Description and ReadOnly
 * attributes, with descriptions from NodeInfo summaries or passed through Dict.Get. Routes come
 * from scene.Routes, whose values are RouteEntry items with one From and a list of To strings of
 * the form "DefName.fieldName"; a field is matched by joining its predecessor's DefName with its
 * own name. Each call creates its own XmlDocument, so the returned node must be imported before it
 * can be appended to another document.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using Gardanor.X3d;

namespace Gardanor.X3d
{
	public class VrmlInfo
	{
		public VrmlInfo()
		{
		}
		
		
		/// <summary>
		/// The element is named after field.Name. A node (SFNode bit set) gets Type, which repeats
		/// field.Name, and Name from its DefName. Any other field gets Name, DataType, Type, Value
		/// and the two route attributes.
		/// </summary>
		public static XmlNode GetInfoAsAttribute(VRMLDatatype field,ParentNode scene)
		{
			XmlDocument doc=new XmlDocument();
			
			XmlNode node=doc.CreateNode(XmlNodeType.Element,field.Name,"");
			if((field.VrmlDatatype & VrmlDef.SFNode)==VrmlDef.SFNode)
			{
				SFNode sfnode=(SFNode)field;
				XmlAttribute attribute=doc.CreateAttribute("Type");
				attribute.Value=field.Name;
				node.Attributes.Append(attribute);
				attribute=doc.CreateAttribute("Name");
				attribute.Value=sfnode.DefName;
				node.Attributes.Append(attribute);
			}else
			{
				XmlAttribute attribute=doc.CreateAttribute("Name");
				attribute.Value=field.Name;
				node.Attributes.Append(attribute);
				attribute=doc.CreateAttribute("DataType");
				attribute.Value=field.DataType;
				node.Attributes.Append(attribute);
				attribute=doc.CreateAttribute("Type");
				attribute.Value=field.Type;
				node.Attributes.Append(attribute);
				attribute=doc.CreateAttribute("Value");
				attribute.Value=field.FieldString;
				node.Attributes.Append(attribute);
				
				// RouteFrom lists the targets of routes that start at this field, each followed by
				// a space. With predecessor DefName "A", field "value" and a route From "A.value"
				// To ["B.set","C.set"], the value is "B.set C.set ". A field without a predecessor
				// gets an empty value.
				attribute=doc.CreateAttribute("RouteFrom");
				attribute.Value="";
				
				if(field.predecessor!=null)
				{
					if(scene.Routes!=null)
					{
						foreach(DictionaryEntry entry in scene.Routes)
						{
						RouteEntry routeEntry=(RouteEntry)entry.Value;
							if(field.predecessor!=null  && routeEntry.From==field.predecessor.DefName+"."+ field.Name)
							{
								foreach(String str in routeEntry.To)
								{
									attribute.Value+=str+" ";
								}
							}
						}
					}
				}
				node.Attributes.Append(attribute);
				
				// RouteTo holds the sources of routes ending in this field, each followed by a
				// space.
				attribute=doc.CreateAttribute("RouteTo");
				attribute.Value="";
					
					if(field.predecessor!=null  && scene.Routes!=null)
					{
						foreach(DictionaryEntry entry in scene.Routes)
						{
							RouteEntry routeEntry=(RouteEntry)entry.Value;
							if(field.predecessor!=null)
							{
								foreach(String str in routeEntry.To)
								{
									if(str==field.predecessor.DefName+"."+field.Name)
									{
										attribute.Value+=routeEntry.From+" ";
									}
								}
							}
							
						}
					}
					node.Attributes.Append(attribute);
			}

			return node;
		}
		
		
		/// <summary>
		/// For a node the element gets Properties (Type, Name), Fields and Routes children; the
		/// scene graph gets only Routes. For a plain field it gets Properties (Name, DataType,
		/// Type, Value) and Routes with RouteTo and RouteFrom entries.
		/// </summary>
		public static XmlNode GetInfo(VRMLDatatype field,ParentNode scene)
		{
			XmlDocument doc=new XmlDocument();
			XmlAttribute attribute=null;
			XmlNode subNode=null;
			XmlNode node=doc.CreateNode(XmlNodeType.Element,field.Name,"");
			
			if((field.VrmlDatatype & VrmlDef.SFNode)==VrmlDef.SFNode || field.VrmlDatatype==VrmlDef.SceneGraph)
			{
				
				SFNode sfnode=(SFNode)field;

				if(field.VrmlDatatype!=VrmlDef.SceneGraph)
				{
					XmlNode propertiesNode=doc.CreateNode(XmlNodeType.Element,"Properties","");
					node.AppendChild(propertiesNode);
					subNode=doc.CreateNode(XmlNodeType.Element,"Type","");
					propertiesNode.AppendChild(subNode);
					attribute=doc.CreateAttribute("Value");
					attribute.Value=field.Name;
					subNode.Attributes.Append(attribute);
					attribute=doc.CreateAttribute("Description");

					String desc="";
					// The Type description is the NodeInfo summary followed by a line naming the
					// prototype, or the extern prototype's url and external name, joined by a
					// newline. When none of these apply, the generic text is used.
					NodeInfo nodeInfo=new NodeInfo(VrmlUtil.GetInfoString(sfnode));
					if(nodeInfo.Summary!="")
					{
						desc=nodeInfo.Summary;
					}
					if(sfnode.VrmlDatatype==VrmlDef.ProtoType)
					{
						ProtoType protoType=(ProtoType)sfnode;
						if(desc!="")
						{
							desc+="\n";
						}
						desc+=Dict.Get("Bezug auf den in dieser Datei definierten Prototypen ")+protoType.Name;
					}
					if(sfnode.VrmlDatatype==VrmlDef.ExternProtoType)
					{
						ExternProtoType externProtoType=(ExternProtoType)sfnode;
						if(desc!="")
						{
							desc+="\n";
						}
						desc+=Dict.Get("Bezug auf den in ")+externProtoType.url+Dict.Get(" definierten Prototypen ")+externProtoType.external_name;
					}
					if(desc=="")
					{
						desc=Dict.Get("Der Vrml-Datentyp des Knotens");
					}
					attribute.Value=desc;
					subNode.Attributes.Append(attribute);
					attribute=doc.CreateAttribute("ReadOnly");
					attribute.Value=Dict.Get("true");
					subNode.Attributes.Append(attribute);
					
					subNode=doc.CreateNode(XmlNodeType.Element,"Name","");
					propertiesNode.AppendChild(subNode);
					attribute=doc.CreateAttribute("Value");
					attribute.Value=sfnode.DefName;
					subNode.Attributes.Append(attribute);
					
					attribute=doc.CreateAttribute("Description");
					
					attribute.Value=Dict.Get("Der mit dem Schlüsselwort DEF festgelegte Name des Knotens. Nur die Felder eines mit einem Namen versehenen Knotens können mit Prozessvariablen verknüpft werden.");
					
					subNode.Attributes.Append(attribute);
					
					XmlNode fieldsNode=doc.CreateNode(XmlNodeType.Element,"Fields","");
					node.AppendChild(fieldsNode);
					
					// Node-valued fields (SFNode or MFNode bit) are left out, so Fields lists only
					// plain values, each as an element named after its key. Without a NodeInfo
					// summary the description is built from the field itself, for example
					// "exposedField SFFloat radius. ".
					foreach(FieldListEntry entry in sfnode. ToArrayList())
					{
						if(entry!=null && entry.Value!=null && (entry.Value.VrmlDatatype & VrmlDef.SFNode)!=VrmlDef.SFNode && (entry.Value.VrmlDatatype & VrmlDef.MFNode)!=VrmlDef.MFNode)
						{
						
							subNode=doc.CreateNode(XmlNodeType.Element,entry.Key,"");
							fieldsNode.AppendChild(subNode);
							attribute=doc.CreateAttribute("Value");
							attribute.Value=entry.Value.FieldString;
							subNode.Attributes.Append(attribute);
							attribute=doc.CreateAttribute("Description");
							nodeInfo=new NodeInfo(VrmlUtil.GetInfoString(sfnode,entry.Key));
							if(nodeInfo.Summary!="")
							{
								attribute.Value=nodeInfo.Summary;
							}else
							{
								attribute.Value=entry.Value.Type+" "+entry.Value.DataType+" "+entry.Key+". ";
							}
							subNode.Attributes.Append(attribute);
							attribute=doc.CreateAttribute("ReadOnly");
							attribute.Value=Dict.Get("false");
							subNode.Attributes.Append(attribute);
						}
						
					}


				}
				//routen
				if(sfnode.DefName!="" || field.VrmlDatatype==VrmlDef.SceneGraph)
				{
					XmlNode routesNode=doc.CreateNode(XmlNodeType.Element,"Routes","");
					node.AppendChild(routesNode);
					// routeCount is shared by outgoing and incoming routes, so the elements are
					// named Route, Route2, Route3 and so on, and no name repeats inside Routes.
					int routeCount=0;
					
					if(scene.Routes!=null)
					{
						foreach(DictionaryEntry entry in  scene.Routes)
						{
							RouteEntry routeEntry=(RouteEntry)entry.Value;
							// The match is on "DefName.", so a node named "Box" does not take the
							// routes of "Box2"; for the scene graph every route is taken.
							if(routeEntry.From.StartsWith(sfnode.DefName+".") || field.VrmlDatatype==VrmlDef.SceneGraph )
							{
								foreach(String str in routeEntry.To)
								{
									routeCount++;
									if(routeCount==1)
									{
										subNode=doc.CreateNode(XmlNodeType.Element,"Route","");
									}else
									{
										subNode=doc.CreateNode(XmlNodeType.Element,"Route"+routeCount.ToString(),"");
									}
									routesNode.AppendChild(subNode);
									attribute=doc.CreateAttribute("Value");
									attribute.Value=routeEntry.From+ " TO "+str;
									subNode.Attributes.Append(attribute);
									attribute=doc.CreateAttribute("Description");
									attribute.Value=Dict.Get("Routenverbindung, die von diesem Knoten startet.");
									subNode.Attributes.Append(attribute);
									attribute=doc.CreateAttribute("ReadOnly");
									attribute.Value=Dict.Get("false");
									subNode.Attributes.Append(attribute);

								}
							}
						}
					}
					
					// Incoming routes are those with a target starting with "DefName.". They are
					// skipped for the scene graph, whose outgoing loop has already listed every
					// route.
					if(scene.Routes!=null  && field.VrmlDatatype!=VrmlDef.SceneGraph)
					{
						foreach(DictionaryEntry entry in scene.Routes)
						{
						RouteEntry routeEntry=(RouteEntry)entry.Value;
							foreach(String str in routeEntry.To)
							{
								if(str.StartsWith(sfnode.DefName+"."))
								{
									routeCount++;
									if(routeCount==1)
									{
										subNode=doc.CreateNode(XmlNodeType.Element,"Route","");
									}else
									{
										subNode=doc.CreateNode(XmlNodeType.Element,"Route"+routeCount.ToString(),"");
									}
									routesNode.AppendChild(subNode);
									attribute=doc.CreateAttribute("Value");
									attribute.Value=routeEntry.From+ " TO "+str;
									subNode.Attributes.Append(attribute);
									attribute=doc.CreateAttribute("Description");
									attribute.Value=Dict.Get("Routenverbindung, die in in einem Feld dieses Knotens endet.");
									subNode.Attributes.Append(attribute);
									attribute=doc.CreateAttribute("ReadOnly");
									attribute.Value=Dict.Get("false");
									subNode.Attributes.Append(attribute);

								}
							}
						}
					}
					
					// RouteToAdd is always appended after all existing routes, with an empty
					// Value.
					subNode=doc.CreateNode(XmlNodeType.Element,"RouteToAdd","");
					routesNode.AppendChild(subNode);
					attribute=doc.CreateAttribute("Value");
					attribute.Value="";
					subNode.Attributes.Append(attribute);
					attribute=doc.CreateAttribute("Description");
					attribute.Value=Dict.Get("Routenverbindung");
					subNode.Attributes.Append(attribute);
					attribute=doc.CreateAttribute("ReadOnly");
					attribute.Value=Dict.Get("false");
					subNode.Attributes.Append(attribute);
				}

			}else
			{
				// NodeInfo is looked up from the owning node and the field name. Its Name, when
				// present, replaces the default description of the Name entry, and its Summary
				// replaces that of the Value entry.
				NodeInfo nodeInfo=new NodeInfo(VrmlUtil.GetInfoString(field.predecessor,field.Name));
				XmlNode propertiesNode=doc.CreateNode(XmlNodeType.Element,"Properties","");
					node.AppendChild(propertiesNode);
				subNode=doc.CreateNode(XmlNodeType.Element,"Name","");
				propertiesNode.AppendChild(subNode);
				attribute=doc.CreateAttribute("Value");
				attribute.Value=field.Name;
				subNode.Attributes.Append(attribute);
				attribute=doc.CreateAttribute("Description");
				
				String displayNameText="";
				if(field.predecessor!=null)
				{
					String s=nodeInfo.Name;
					if(s!="")
					{
						displayNameText=" Im Steuerelement erscheint hier "+s+".";
					}
				}
				// Without a NodeInfo name, the description depends on the owner: one text for a
				// prototype, one for an extern prototype, and the standard field-name text for any
				// other owner or none.
				if(displayNameText!="")
				{
					attribute.Value=displayNameText;
				}else
				{
					attribute.Value=Dict.Get("Der Feldname, wie er vom X3D-Standard festgelegt wurde.");
					if(field.predecessor!=null)
					{
						if(field.predecessor.VrmlDatatype==VrmlDef.ProtoType )
						{
							attribute.Value=Dict.Get("Der Feldname, wie er in der ProtoType Definition festgelegt wurde.");
						}else if(field.predecessor.VrmlDatatype==VrmlDef.ExternProtoType )
						{
							attribute.Value=Dict.Get("Der Feldname, wie er in der ExternProtoType Definition festgelegt wurde.");
						}
					}
				}
				subNode.Attributes.Append(attribute);				
				attribute=doc.CreateAttribute("ReadOnly");
				attribute.Value=Dict.Get("true");
				subNode.Attributes.Append(attribute);
				
				
				
				
				
				subNode=doc.CreateNode(XmlNodeType.Element,"DataType","");
				propertiesNode.AppendChild(subNode);
				attribute=doc.CreateAttribute("Value");
				attribute.Value=field.DataType;
				subNode.Attributes.Append(attribute);
				attribute=doc.CreateAttribute("Description");
				attribute.Value=Dict.Get("Der Datentyp.");
				subNode.Attributes.Append(attribute);				
				attribute=doc.CreateAttribute("ReadOnly");
				attribute.Value=Dict.Get("true");
				subNode.Attributes.Append(attribute);
				
				subNode=doc.CreateNode(XmlNodeType.Element,"Type","");
				propertiesNode.AppendChild(subNode);
				attribute=doc.CreateAttribute("Value");
				attribute.Value=field.Type;
				subNode.Attributes.Append(attribute);
				attribute=doc.CreateAttribute("Description");
				attribute.Value=Dict.Get("Hier werden die Zugriffsrechte festgelegt.");
				subNode.Attributes.Append(attribute);				
				attribute=doc.CreateAttribute("ReadOnly");
				attribute.Value=Dict.Get("true");
				subNode.Attributes.Append(attribute);
				
				
				// Value is the only property of a field marked writable (ReadOnly "false"); Name,
				// DataType and Type are read-only.
				subNode=doc.CreateNode(XmlNodeType.Element,"Value","");
				propertiesNode.AppendChild(subNode);
				attribute=doc.CreateAttribute("Value");
				attribute.Value=field.FieldString;
				subNode.Attributes.Append(attribute);
				attribute=doc.CreateAttribute("Description");
				attribute.Value=Dict.Get("Der Inhalt des Feldes als String.");
				if(nodeInfo.Summary!="")
				{
					attribute.Value=nodeInfo.Summary;
				}
				subNode.Attributes.Append(attribute);				
				attribute=doc.CreateAttribute("ReadOnly");
				attribute.Value=Dict.Get("false");
				subNode.Attributes.Append(attribute);
				
				//routen
				XmlNode routesNode=doc.CreateNode(XmlNodeType.Element,"Routes","");
				node.AppendChild(routesNode);
				// Outgoing routes of this field become RouteTo, RouteTo2 and so on, each holding
				// one target. With predecessor DefName "A" and field "value", a route From
				// "A.value" To ["B.set","C.set"] gives RouteTo "B.set" and RouteTo2 "C.set".
				int routeCount=0;
				if(field.predecessor!=null  && scene.Routes!=null)
				{
					foreach(DictionaryEntry entry in scene.Routes)
					{
					RouteEntry routeEntry=(RouteEntry)entry.Value;
						if(field.predecessor!=null  && routeEntry.From==field.predecessor.DefName+"."+ field.Name)
						{
							foreach(String str in routeEntry.To)
							{
								routeCount++;
								if(routeCount==1)
								{
									subNode=doc.CreateNode(XmlNodeType.Element,"RouteTo","");
								}else
								{
									subNode=doc.CreateNode(XmlNodeType.Element,"RouteTo"+routeCount.ToString(),"");
								}
								routesNode.AppendChild(subNode);
								attribute=doc.CreateAttribute("Value");
								attribute.Value=str;
								subNode.Attributes.Append(attribute);
								attribute=doc.CreateAttribute("Description");
								attribute.Value=Dict.Get("Ziel einer Routenverbindung, die von diesem Feld startet.");
								subNode.Attributes.Append(attribute);				
								attribute=doc.CreateAttribute("ReadOnly");
								attribute.Value=Dict.Get("false");
								subNode.Attributes.Append(attribute);
								
							}
						}
								
					}
				}
				
				// With no outgoing route, one empty RouteTo is still written, so Routes always has
				// at least one RouteTo and, further down, at least one RouteFrom.
				if(routeCount==0)
				{
					subNode=doc.CreateNode(XmlNodeType.Element,"RouteTo","");
					routesNode.AppendChild(subNode);
					attribute=doc.CreateAttribute("Value");
					attribute.Value="";
					subNode.Attributes.Append(attribute);
					attribute=doc.CreateAttribute("Description");
					attribute.Value=Dict.Get("Ziel einer Routenverbindung, die von diesem Feld startet.");
					subNode.Attributes.Append(attribute);				
					attribute=doc.CreateAttribute("ReadOnly");
					attribute.Value=Dict.Get("false");
					subNode.Attributes.Append(attribute);
				}
				
				// The counter restarts, so incoming routes are numbered RouteFrom, RouteFrom2 and
				// so on, apart from the RouteTo entries. Each holds the From of a route whose
				// target is this field.
				routeCount=0;
				
				if(field.predecessor!=null  && scene.Routes!=null)
				{
					foreach(DictionaryEntry entry in scene.Routes)
					{
						RouteEntry routeEntry=(RouteEntry)entry.Value;
						if(field.predecessor!=null)
						{
							foreach(String str in routeEntry.To)
							{
								if(str==field.predecessor.DefName+"."+field.Name)
								{
									routeCount++;
									if(routeCount==1)
									{
										subNode=doc.CreateNode(XmlNodeType.Element,"RouteFrom","");
									}else
									{
										subNode=doc.CreateNode(XmlNodeType.Element,"RouteFrom"+routeCount.ToString(),"");
									}
									routesNode.AppendChild(subNode);
									attribute=doc.CreateAttribute("Value");
									attribute.Value=routeEntry.From;
									subNode.Attributes.Append(attribute);
									attribute=doc.CreateAttribute("Description");
									attribute.Value=Dict.Get("Quelle einer Routenverbindung, die in diesem Feld endet.");
									subNode.Attributes.Append(attribute);				
									attribute=doc.CreateAttribute("ReadOnly");
									attribute.Value=Dict.Get("false");
									subNode.Attributes.Append(attribute);
								}
							}
						}
					}
				}
				
				if(routeCount==0)
				{
					subNode=doc.CreateNode(XmlNodeType.Element,"RouteFrom","");
					routesNode.AppendChild(subNode);
					attribute=doc.CreateAttribute("Value");
					attribute.Value="";
					subNode.Attributes.Append(attribute);
					attribute=doc.CreateAttribute("Description");
					attribute.Value=Dict.Get("Quelle einer Routenverbindung, die in diesem Feld endet.");
					subNode.Attributes.Append(attribute);				
					attribute=doc.CreateAttribute("ReadOnly");
					attribute.Value=Dict.Get("false");
					subNode.Attributes.Append(attribute);
				}				
				
				
				
				
			}
			return node;
		}
		
	
	}
}
