/*
 * Builds and holds a scene or prototype body. It reads VRML text or X3D XML elements into node
 * lists, and keeps prototype and external prototype declarations keyed by name. DEF names go into
 * definition tables, and ROUTE statements go into a Routes table whose two ends are linked field
 * to field. Both readers ask NodeFactory for a node type first and otherwise fall back to a
 * declared prototype. GetNode resolves names through this node's tables, then World, then
 * Universe. Both named constructors call pnodeinit, which creates the tables parsing needs; the
 * parameterless constructor does not.
 */
namespace Gardanor.X3d
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Collections;
	using System.Collections.Generic;
	
	public class ParentNode : SFNode
	{
		/// <summary>
		/// ReadVRMLfromString replaces this parser with one over the text. The string overload of
		/// AddProto hands the same instance to the new ProtoType, so both share one read position.
		/// </summary>
		protected	StringParser		m_sp=null;
		/// <summary>
		/// Receives the nodes read from XML; ToArrayList lists only these.
		/// </summary>
		public	    List<SFNode>		children=null;
		/// <summary>
		/// Maps a declared name to its ExternProtoType; CloneNode, GetPrototype and ProtoInstance
		/// elements look names up here.
		/// </summary>
		public	    Hashtable			ExternProtos=null;
		public		Hashtable		    Protos=null;
		/// <summary>
		/// Searched first by GetNode and filled by AddDefinition; pnodeinit does not create it.
		/// </summary>
		public      Hashtable           Definitions=null;
		/// <summary>
		/// Every statement read from VRML text that names a type adds an entry here, including null
		/// when the type cannot be resolved.
		/// </summary>
		public		List<SFNode>		implementation=null;
		/// <summary>
		/// Last place searched by CloneNode and GetNode.
		/// </summary>
		public      ParentNode          Universe=null;
		public      object              options=null;
		public      Hashtable           Comments=null;
		/// <summary>
		/// Keeps prototypes in the order they were added, next to the name-keyed Protos; created on
		/// first use.
		/// </summary>
		public      System.Collections.ArrayList ProtoArray = null;
		public      bool                ParsePrototypes = true;
		public      bool                ParseScripts    = true;
		/// <summary>
		/// Set by ReadVRMLfromString on every call, even for empty text.
		/// </summary>
		public      bool                used=false;
		/// <summary>
		/// Type token of the statement being read; reset to empty at the start of each statement.
		/// </summary>
		public 		string			    OrigDataType="";
		public 		string			    StringRepraesentation="";
		protected	string 				path="";
		
		// Create new ParentNode with node name name
		public ParentNode(string name) : base(name)
		{
			pnodeinit();			
		}
		// Create new ParentNode with predecessor = predecessor and world = world
        public ParentNode(SFNode predecessor, ParentNode World)
            : base(predecessor, World)
		{
			pnodeinit();		
		}
		/// <summary>
		/// Public and not guarded: calling it again swaps in empty tables and a fresh parser,
		/// dropping children, prototypes and local definitions read so far.
		/// </summary>
		public void pnodeinit()
		{
			this.children		=new List<SFNode>();
			this.ExternProtos	=new Hashtable();
			this.Protos			=new Hashtable();
			m_sp				=new StringParser();
            this.localDefinitions = new Hashtable();
		}

		/// <summary>
		/// AddFromXML
		/// </summary>
        protected void AddFromXML(System.Xml.XmlNode xNode)
		{
			// A node from TestUse is taken as is; otherwise NodeFactory is asked. Only when both
			// give null are the element names ROUTE, ProtoDeclare, ExternProtoDeclare and
			// ProtoInstance handled.
			SFNode newNode=TestUse(xNode);
			
			if(newNode==null)
			{
				newNode=NodeFactory.GetNode(xNode.Name,this,World);
			}

			if(newNode==null)
			{
				if(xNode.Name=="ROUTE")
				{
					// Joins the attributes into "node.field" strings, the same form the VRML
					// reader passes to AddRoute.
					AddRoute(xNode.Attributes.GetNamedItem("fromNode").Value+"."+
						xNode.Attributes.GetNamedItem("fromField").Value,
						xNode.Attributes.GetNamedItem("toNode").Value+"."+
						xNode.Attributes.GetNamedItem("toField").Value);
				}
				else
				{
					if(xNode.Name=="ProtoDeclare")
					{
						AddProto(xNode);
					}
					else
					{
						if(xNode.Name=="ExternProtoDeclare")
						{
							AddExternProto(xNode);
						}
						else
						{
							if(xNode.Name=="ProtoInstance")
							{
								System.Xml.XmlNode nameNode=xNode.Attributes.GetNamedItem("name");
								if(nameNode!=null)
								{
									// Protos and ExternProtos are both checked, so a name declared
									// in both adds two instances.
									if(Protos.ContainsKey(nameNode.Value))
									{
										// Copies the declared prototype, then overwrites its
										// fields from this element's attributes.
										newNode=new ProtoType((ProtoType)Protos[nameNode.Value]);
										newNode.ReadFields(xNode);
										children.Add(newNode); 
									}
									if(ExternProtos.ContainsKey(nameNode.Value))
									{
										newNode=new ExternProtoType((ExternProtoType)ExternProtos[nameNode.Value]);
										newNode.ReadFields(xNode);
										children.Add(newNode); 
									}
								}
							}
							else
							{
								// XmlNode names starting with '#' are text, comment and similar
								// nodes and are skipped quietly; any other unknown element shows a
								// warning and is dropped.
								if(!xNode.Name.StartsWith("#"))
								MessageBox.Show("Warning  newNode==null nodename="+xNode.Name);
							}
						}
					}
				}
			}
			else
			{
				newNode.ReadFields(xNode);
				children.Add(newNode); 
			}
		}

		/// <summary>
		/// Returns -1 for empty text and 0 otherwise, even when parsing throws. The exception is
		/// swallowed, so statements read before the error stay in place.
		/// </summary>
		public virtual int ReadVRMLfromString(string text)
		{
               
			used=true;
			
            try
            {
				StringRepraesentation=text;
			
				SFNode newNode;
				if(text=="")
					return -1;
				m_sp=new StringParser(text);

				// Each pass reads one statement: "DEF name Type", "ROUTE a TO b", or a bare
				// "Type". For example, "DEF Lamp PointLight {...}" gives def_name "Lamp" and
				// OrigDataType "PointLight".
				string token=m_sp.NextIdentifier();
				do
				{
					string			def_name="";
					newNode=null;
					OrigDataType="";
					if(token=="DEF")
					{
						def_name=m_sp.NextIdentifier();
                        OrigDataType=m_sp.NextIdentifier();
					}
					else 
					{
						if(token=="ROUTE")
						{
							// ROUTE node1.touchTime TO node3.set_startTime
							string eventout_name=m_sp.NextIdentifier();
							// This token is the TO keyword; its value is not checked.
							string dummy=m_sp.NextIdentifier();
							string eventin_name=m_sp.NextIdentifier();
						
							AddRoute(eventout_name,eventin_name);
						}
						else
						{
							// After a ROUTE, OrigDataType stays empty, so no node is created for
							// that statement.
							OrigDataType=token;
						}
					}
					// For PROTO, AddProto reads the name and the whole declaration from the shared
					// parser.
					if(OrigDataType=="PROTO")
					{
                        AddProto(m_sp.NextIdentifier());
					}
					else if(OrigDataType!="")
					{
						newNode=NodeFactory.GetNode(OrigDataType,this,World);
                        if (newNode == null && World != null)
                        {
                            // Falls back to a prototype clone from World, which searches its own
                            // Protos, then ExternProtos, then Universe; the copy lies under this
                            // node, so its IS names resolve against this node's fields.
                            newNode = World.CloneNode(OrigDataType);
                            if (newNode != null)
                                newNode.predecessor = this;
                        }
                        implementation.Add(newNode);
						if(newNode!=null)
						{
							// Fields are read, and DefName is set, only when a "{" body follows.
							if(m_sp.TestNextIdentifier()=="{")
							{
                                newNode.ReadFields(m_sp);
								newNode.DefName=def_name;
							}

							// The DEF name is stored in World's table, in this node's table, and
							// in each predecessor up to but not including World. Both branches
							// store the node, so a repeated DEF name replaces the earlier node in
							// every table.
							if(def_name!="")
							{
// global:
								if(World != null)
								{
									if(!World.localDefinitions.Contains(def_name))
									{
										World.localDefinitions[def_name]=newNode;
									}
									else
									{
										World.localDefinitions[def_name]=newNode;
									}
								}

								// in this :
								if(!localDefinitions.Contains(def_name))
								{
									localDefinitions[def_name]=newNode;
								}
								else
								{
									localDefinitions[def_name]=newNode;
								}

								// in den Ahnen:
								
								SFNode pre;
								for(pre=Predecessor;pre!=null && pre!=World;pre=pre.Predecessor)
								{
									if(pre.localDefinitions!=null)
									{
										if(!pre.localDefinitions.Contains(def_name))
										{
											pre.localDefinitions[def_name]=newNode;
										}
										else
										{
											pre.localDefinitions[def_name]=newNode;
										}
									}
								}
								
							}
						}
					}
		
					// The loop ends when the parser reaches its end or returns an empty token.
					token=m_sp.NextIdentifier();
				
				}while((!m_sp.IsEnd()) && (token!=""));
			}
            catch(Exception)
            {
            }
        
			return 0;
		}
		

		public ParentNode() {
		}
		/// <summary>
		/// Searches Protos, then ExternProtos, then Universe.Protos, then Universe.ExternProtos,
		/// and returns a new copy of the first match or null. A local external prototype therefore
		/// wins over a Universe prototype with the same name.
		/// </summary>
		public SFNode CloneNode(string name)
		{

			ProtoType proto=null;
			if(Protos.ContainsKey(name))
			{
				proto=(ProtoType)Protos[name];			
			}     

			if(proto==null) 
			{
				ExternProtoType extproto=null;
				if(ExternProtos.ContainsKey(name))
				{
					extproto=(ExternProtoType)ExternProtos[name];			
				}     

				if(extproto==null) 
				{
					if(Universe!=null)
					{
						if(Universe.Protos.ContainsKey(name)) 
						{
							proto=(ProtoType)Universe.Protos[name];
						}
						if(proto==null) 
						{
							if(Universe.ExternProtos.ContainsKey(name)) 
							{
								extproto=(ExternProtoType)Universe.ExternProtos[name];
							}
							if(extproto==null) 
							{
								return null;
							}
							else
							{
								return new ExternProtoType(extproto);
							}
						}
						else
						{
							return new ProtoType(proto);
						}
					}
					else
					{
						return null;
					}
				}
				else
				{
					return new ExternProtoType(extproto);
				}
			}
			else
			{
				return new ProtoType(proto);
			}

		}


        /// <summary>
        /// Does nothing without a name attribute. A repeated name replaces the entry in Protos but
        /// adds a second entry to ProtoArray.
        /// </summary>
        protected virtual void AddProto(System.Xml.XmlNode xNode)
		{
			System.Xml.XmlNode nameNode=xNode.Attributes.GetNamedItem("name");
			if(nameNode!=null)
			{
				ProtoType proto=new ProtoType(this,World,nameNode.Value);
				proto.ReadFields(xNode);
				Protos[nameNode.Value]=proto;
                if (ProtoArray == null)
                {
                    ProtoArray = new System.Collections.ArrayList();
                }
			 	ProtoArray.Add(proto);
			}
		}

        protected virtual void AddExternProto(System.Xml.XmlNode xNode)
		{
			System.Xml.XmlNode nameNode=xNode.Attributes.GetNamedItem("name");
			if(nameNode!=null)
			{
				ExternProtoType extproto=new ExternProtoType(this,World,nameNode.Value);
				extproto.ReadFields(xNode);
				System.Xml.XmlNode urlNode=xNode.Attributes.GetNamedItem("url");
				if(urlNode!=null)
				{
					// Wrapping the attribute in brackets lets mURL parse it as a list. Its first
					// entry, with quotes removed, is split at '#': "lib.wrl#Tree" gives url
					// "lib.wrl" and external_name "Tree".
					extproto.mURL.FieldString="[ "+urlNode.Value+" ]";
					string s=extproto.mURL.GetSubfield(0).FieldString.Replace("\"","");
					int hashpos=s.IndexOf('#');
					if(hashpos==-1)
					{
						extproto.url=s;
					}
					else
					{
						extproto.url=s.Substring(0,hashpos);
						extproto.external_name=s.Substring(hashpos+1,s.Length-hashpos-1);
					}
				}
				ExternProtos[nameNode.Value]=extproto;
			}
		}
				
		/// <summary>
		/// Skips every token up to "[", then reads access, type and name triples until "]" or an
		/// empty token. Only field and exposedField entries take an initial value from the parser.
		/// The body block is kept as text, and the first declaration of a name wins. A parse error
		/// stores nothing.
		/// </summary>
		protected virtual void AddProto(string object_name)
		{
			try
			{
				ProtoType proto=new ProtoType(this,World,object_name);
			    proto.m_sp=m_sp;
				string s=m_sp.NextIdentifier();
				while((s!="[") && (s!=""))
				{
					s=m_sp.NextIdentifier();
				}
				// The comment in front of the interface list is stored under the key "0".
				proto.AddComment(string.Format("0"),m_sp.PopComment());
				do
				{
					string access=m_sp.NextIdentifier();
					access.Trim();
					if(access=="]" || access=="") 
						break;
					string fieldType=m_sp.NextIdentifier();
					fieldType.Trim();
					if(fieldType=="]")
						break;
					string fieldName=m_sp.NextIdentifier();
					fieldName.Trim();
					if(fieldName=="]")
						break;
					if((access=="exposedField") || (access=="field"))
					{	
						proto.AddField(access,fieldType,fieldName,m_sp);
					}
					else
					{
						proto.AddField(access,fieldType,fieldName);
					}	
				}while((s!="]")&&(s!=""));

				string block=m_sp.NextBlock();
				proto.StringRepraesentation=block;

				if(!Protos.ContainsKey(object_name))
				{
					Protos[object_name]=proto;
					if(ProtoArray==null)
					{
						ProtoArray=new System.Collections.ArrayList();
					}
					ProtoArray.Add(proto);
				}
			}
			catch(Exception) 
			{
			}

		}

		/// <summary>
		/// Under a SceneGraph node the external prototype is attached to this node and World;
		/// otherwise it is attached to World and Universe. Comma separators between fields are
		/// skipped. A later declaration with the same name replaces the earlier one. Parse errors
		/// are swallowed.
		/// </summary>
		protected void AddExternProto(string object_name)
		{
			try
			{
				ExternProtoType externproto=null;
				if(VrmlDatatype==VrmlDef.SceneGraph)
				{
					externproto=new ExternProtoType(this,World,object_name);
				}
				else
				{
					externproto=new ExternProtoType(World,Universe,object_name);
				}
				string s=m_sp.NextIdentifier();
				while((s!="[") && (s!=""))
				{
					s=m_sp.NextIdentifier();
				}
				externproto.AddComment(string.Format("0"),m_sp.PopComment());
				do
				{
					string access=m_sp.NextIdentifier();
					if(access==",")
						access=m_sp.NextIdentifier();
					access.Trim();
					if(access=="]" || access=="") break;
					string fieldType=m_sp.NextIdentifier();
					fieldType.Trim();
					if(fieldType=="]") break;
					string fieldName=m_sp.NextIdentifier();
					fieldName.Trim();
					access.Trim();
					if(fieldName=="]") break;
					externproto.AddField(access,fieldType,fieldName);
					// Keeps a separate reference to each declared field in OrigFields.
					if(externproto.Fields.Contains(fieldName))
					{		
						externproto.OrigFields.Add(externproto.Fields[fieldName]);		
					}
					externproto.AddComment(string.Format("{0}",fieldName),m_sp.PopComment());

				}while((s!="]") && (s!=""));

				// The URL list follows the interface and is split at '#' the same way as the XML
				// url attribute.
				externproto.mURL.FromStringParser(m_sp);
				s=externproto.mURL.GetSubfield(0).FieldString.Replace("\"","");
				int hashpos=s.IndexOf('#');
				if(hashpos==-1)
				{
					externproto.url=s;
				}
				else
				{
					externproto.url=s.Substring(0,hashpos);
					externproto.external_name=s.Substring(hashpos+1,s.Length-hashpos-1);
				}


				ExternProtos[object_name]=externproto;
			}
			catch(Exception) 
			{
			}
		}

		/// <summary>
		/// Protos takes precedence over ExternProtos for the same name; returns null when neither
		/// holds it.
		/// </summary>
		public		SFNode	GetPrototype(string name)
		{
			ProtoType proto=(ProtoType)Protos[name];
			if(proto==null)
				proto=(ExternProtoType)ExternProtos[name];
			return proto;
		}

		/// <summary>
		/// Only nodes without a DefName are named, as Name plus the first free counter from 0. For
		/// example, Box with Box0 and Box1 taken in Definitions or localDefinitions becomes Box2.
		/// The name is added to Definitions only.
		/// </summary>
		public void AddDefinition(SFNode node)
		{
			if(node.DefName!="")
			{
				return;
			}
			string	name=node.Name;
			long i=0;
			string s=name+i.ToString();
			while(Definitions.ContainsKey(s) || localDefinitions.ContainsKey(s) )
			{
			    i++;
			    s=name+i.ToString();					
			}
			node.DefName=s;

			Definitions.Add(node.DefName,node);
		}

		public StringParser SParser
		{
			get{return m_sp;}
		}

		/// <summary>
		/// Lists children keyed by UniqueName; nodes in implementation are not included.
		/// </summary>
		public override ArrayList ToArrayList()
		{
			ArrayList ret=new ArrayList();
			foreach(SFNode node in 	children)
			{
				ret.Add(new FieldListEntry(node.UniqueName,node));
			}
			return ret;
		}

		public string Path
		{
			get{return path;}
		}
		
		/// <summary>
		/// Pops the pending comment from the given parser and ignores empty ones. A later comment
		/// for the same field replaces the earlier one.
		/// </summary>
		protected void AddComments(string fieldName,StringParser sp)
		{
			string comment=sp.PopComment();
			if(comment!="")
			{
				if(Comments==null)
				{
					Comments=new Hashtable();
				}
				Comments[fieldName]=comment;
			}
		}

		/// <summary>
		/// Returns -1 when there are no routes, no route from the source, or the target is not
		/// among its targets. On success it removes the target, unlinks the fields and marks World
		/// changed. An entry left with no targets stays in Routes.
		/// </summary>
		public int DeleteRoute(string eventout_name, string eventin_name)
		{
			if(this.Routes==null)
			{
				return -1;
			}

			if(Routes.Contains(eventout_name))
			{
				RouteEntry route=(RouteEntry)Routes[eventout_name];
				if(route.To.Contains(eventin_name))
				{
					route.To.Remove(eventin_name);	
					LinkRoute(eventout_name,eventin_name,false);
					if(World!=null)
					{
						World.Changed=true;
					}
					return 0;
				}
			}
			return -1;
		}
		/// <summary>
		/// The first match wins, in this order: Definitions, localDefinitions, World, Universe.
		/// </summary>
		public virtual SFNode GetNode(string nodename)
		{
            if (Definitions != null)
            {
                if (Definitions.ContainsKey(nodename))
                {
                    return (SFNode)Definitions[nodename];
                }
            }

            if (localDefinitions != null)
            {
                if (localDefinitions.ContainsKey(nodename))
                {
                    return (SFNode)localDefinitions[nodename];
                }
            }

            // The World != this check keeps a node that is its own World from calling itself
            // without end.
            if (World != null && World != this)
            {
				SFNode worldnode=null;
				worldnode=World.GetNode(nodename);
				if(worldnode!=null)
				{
					return worldnode;
				}
			}
	
			if(this.Universe!=null)
			{
				return this.Universe.GetNode(nodename);
			}
			return null;
		}
		/// <summary>
		/// Targets are appended as given, with no duplicate check. LinkRoute still adds each field
		/// link only once. Unlike the string overload, this does not mark World changed.
		/// </summary>
		public void AddRoute(RouteEntry route)
		{
			if(this.Routes==null)
			{
				this.Routes=new Hashtable();	
			}
			if(Routes.ContainsKey(route.From))
			{
				RouteEntry existingRoute=(RouteEntry)Routes[route.From];	
				foreach(string target in route.To)
				{
					existingRoute.To.Add(target);
				}
			}
			else
			{
				Routes[route.From]=route;	
			}
			foreach(string target in route.To)
			{
				LinkRoute(route.From,target,true);
			}
		}
		/// <summary>
		/// Links (or unlinks) the fields at both ends of a route, so a value written to the source
		/// field is carried on to the target by VRMLDatatype.UseRoutes; ends that are not found
		/// change nothing.
		/// </summary>
		protected void LinkRoute(string eventout_name, string eventin_name, bool link)
		{
			VRMLDatatype from=NodeFactory.GetNodeField(RouteEntry.GetNode(eventout_name),RouteEntry.GetField(eventout_name),this);
			VRMLDatatype to=NodeFactory.GetNodeField(RouteEntry.GetNode(eventin_name),RouteEntry.GetField(eventin_name),this);
			if(from==null || to==null)
				return;
			// The target list is created on first use. Linking adds a field once; unlinking
			// removes it.
			if(from.RouteTargets==null)
				from.RouteTargets=new ArrayList();
			if(!link)
				from.RouteTargets.Remove(to);
			else if(!from.RouteTargets.Contains(to))
				from.RouteTargets.Add(to);
		}
		// AddRoute
		public int AddRoute(string eventout_name, string eventin_name)
		{		
			if(this.Routes==null)
			{
				this.Routes=new Hashtable();	
			}

			try
			{
				if(Routes.Contains(eventout_name))
				{
					RouteEntry route=(RouteEntry)Routes[eventout_name];	
				
					if(!route.To.Contains(eventin_name))
					{
						route.To.Add(eventin_name);
					}
				}
				else
				{
					RouteEntry route=new RouteEntry();	
					route.From=eventout_name;
					route.To.Add(eventin_name);
					Routes.Add(eventout_name,route);	
				}
				LinkRoute(eventout_name,eventin_name,true);
			}
			catch(Exception)
			{
				return -1;
			}
			
			if(World!=null)
			{
				World.Changed=true;
			}
			return 0;
		}		
	}
}
