/*
 * Represents an EXTERNPROTO declaration or instance. The declaring constructors record a name, and
 * ReadVRMLfromFile loads the url, parsing its text with m_sp and handling PROTO, DEF, EXTERNPROTO
 * and ROUTE statements. AddProto reads the interface of the PROTO named external_name into this
 * node's fields, and keeps or skips every other PROTO. The copy constructors clone fields from
 * another prototype, either directly under "Quick Loading" or by rereading the file with
 * CloneFields as fallback. FieldClone builds such a copy and transfers the field values.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.IO;
namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for ExternProtoType.
	/// </summary>
	public class ExternProtoType : ProtoType
	{
		/// <summary>
		/// Path of the external file. A value with no root is combined with Universe.Path, and a
		/// "urn:" value makes ReadVRMLfromFile return -1.
		/// </summary>
		public string url;
		/// <summary>
		/// Name of the PROTO to pick out of the external file; when empty, name is used.
		/// </summary>
		public string external_name;
		/// <summary>
		/// Set by ReadVRMLfromFile once the url is known not to be a "urn:" one.
		/// </summary>
		public bool isComplete;
		public MFString mURL=new MFString("field","url",null);
		/// <summary>
		/// Declared interface fields. The copy constructor shares this list by reference with the
		/// copy and clones each entry into the copy's own fields.
		/// </summary>
		public ArrayList OrigFields=new ArrayList();
		/// <summary>
		/// Copying marks both nodes used and clones each original field into Fields and
		/// FieldsAsArrayList, pointing each clone back at this node.
		/// </summary>
		public ExternProtoType(ExternProtoType other):base(other.Predecessor,other.World)
		{
			if(other==null)
			{
				return;
			}
			try
			{
				other.used=true;
				used=true;
				VrmlDatatype=VrmlDef.ExternProtoType;
				OrigFields=other.OrigFields;
				foreach(VRMLDatatype v in OrigFields)
				{
					VRMLDatatype f;
					f=v.FieldClone();
					f.predecessor=this;
					Fields[v.Name]=f;
					FieldsAsArrayList.Add(new FieldListEntry(v.Name,f));
				}
			
				// Comments are shared by reference with the source.
				Comments=other.Comments;

				name=other.name;
				url=other.url;
					
				if(other.external_name!=null && other.external_name!="")
				{
					external_name=other.external_name;
				}
				else
				{
					external_name=name;
				}

				// The copy is its own world, so definitions read from the file are stored on it.
				// Universe is where the source lives, and ReadVRMLfromFile resolves relative url
				// paths against its Path.
				World=this;
				Universe=other.World;
				// A copy of an instance (its own world) looks up paths in that instance's universe.
				if(other.World==other)
				{
					Universe=other.Universe;
				}
				// Under "Quick Loading", when the source's universe has options (or, lacking a
				// universe, its world does), fields are replaced by clones of the source's
				// ToCollection entries and no file is read. The two branches differ only in which
				// node's options they test.
				if(other.Universe!=null)
				{
					if(other.Universe.options!=null && Options.Exemplar.GetBool("Quick Loading"))
					{
						Fields=new Hashtable();
						Hashtable h=other.ToCollection();
						if(h!=null)
						{
							IDictionaryEnumerator en=h.GetEnumerator();
							while(en.MoveNext())
							{
								VRMLDatatype f;
								VRMLDatatype f1;
								f=(VRMLDatatype)en.Value;
								f1=f.FieldClone();
								if(f1!=null && en.Key!=null)
								{
									Fields.Add(en.Key,f1);
									f1.predecessor=this;
								}
							}
						}
						changed=false;
						return;
					}
				}
				else 
				{
					if(other.World!=null)
					{
						if(other.World.options!=null && Options.Exemplar.GetBool("Quick Loading"))
						{
							Fields=new Hashtable();
							Hashtable h=other.ToCollection();
							if(h!=null)
							{
								IDictionaryEnumerator en=h.GetEnumerator();
								while(en.MoveNext())
								{
									VRMLDatatype f;
									VRMLDatatype f1;
									f=(VRMLDatatype)en.Value;
									f1=f.FieldClone();
									if(f1!=null && en.Key!=null)
									{
										Fields.Add(en.Key,f1);
										f1.predecessor=this;
									}
								}
							}
							

							changed=false;
							return;
						}
					}

				}

				// Otherwise the file is reread, and on -1 the fields are cloned from the source
				// instead.
				if(ReadVRMLfromFile()==-1)
				{
					CloneFields(other);
				}
				// The source receives the comments read from the file when it had none.
				if(other.Comments==null)
				{
					other.Comments=Comments;
				}
		
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Turns a local PROTO into an instance. Fields are cloned in declaration order into
		/// Fields, FieldsAsArrayList and OrigFields, and the body is built from the prototype's XML
		/// or its stored text.
		/// </summary>
		public ExternProtoType(ProtoType other):base(other.Predecessor,other.World)
		{
			if(other==null)
			{
				return;
			}
			other.used=true;
			used=true;
			proto_init();
			World=other.World;
			// An instance of a prototype declared at top level, where World is null or equals the
			// universe, becomes its own world.
			if(other.World==null || other.World==other.Universe)
			{
				World=this;
			}
			Universe=other.Universe;
			DefName="";
			
			VrmlDatatype=VrmlDef.ProtoType;
			name=other.Name;
			Comments=other.Comments;
			foreach(FieldListEntry e in other.FieldsAsArrayList)
			{
				VRMLDatatype d=e.Value;
				VRMLDatatype f=d.FieldClone();
				
				// Each clone gets this node as predecessor, and entries with a null key are
				// skipped.
				f.predecessor=this;
				if(f!=null && e.Key!=null)
				{
					Fields.Add(e.Key,f);
					FieldsAsArrayList.Add(new FieldListEntry(e.Key,f));
					OrigFields.Add(f);
				}
			}
			if(Universe!=null)
			{
				if(Universe.options!=null && Options.Exemplar.GetBool("Quick Loading"))
				{
					changed=false;
					return;
				}
			}

			// The body is parsed only when the global "ParsePrototypes" option is on and the
			// source world allows it. A prototype without ProtoBody XML is parsed from
			// StringRepraesentation, and implementation is then not assigned here.
			if(Options.Exemplar.GetBool("ParsePrototypes") && (other.World==null || other.World.ParsePrototypes))
			{
				if(other.ProtoBody==null)
				{
					ReadVRMLfromString(other.StringRepraesentation);
					return;
				}
				foreach(XmlNode childNode in other.ProtoBody)
				{
					AddFromXML(childNode);
				}
				// implementation is what the exporter writes for a prototype instance.
				implementation=children;
			}
			
		}
		/// <summary>
		/// Rebuilds both field collections from clones of the source's ToArrayList entries,
		/// skipping null clones and empty names, and marks the node unchanged.
		/// </summary>
		protected void CloneFields(ExternProtoType other)
		{
			Fields=new Hashtable();
			FieldsAsArrayList.Clear();
			foreach(FieldListEntry o in (ArrayList)other.ToArrayList().Clone())
			{
				VRMLDatatype f1;
				string name1;
				name1=o.Key;
				f1=(VRMLDatatype)o.Value.FieldClone();
				
				if(f1!=null && name1!="")
				{
					Fields[name1]=f1;
					FieldsAsArrayList.Add(new FieldListEntry(name1,f1));
					f1.predecessor=this;
				}
			}
			changed=false;
		}
		/// <summary>
		/// An extern instance is copied by its own copy constructor, which reads the body again and
		/// binds it to the copy's fields; the values of this instance are then written into them.
		/// </summary>
		public override VRMLDatatype FieldClone()
		{
			ExternProtoType copy=new ExternProtoType(this);
			foreach(FieldListEntry fl in FieldsAsArrayList)
			{
				VRMLDatatype f=(VRMLDatatype)copy.Fields[fl.Key];
				// Node-valued and isflag entries are not copied. Value fields are transferred
				// through FieldString with their Changed state, so the exporter writes the same
				// fields for the copy.
				if(f!=null && fl.Value!=null && !(fl.Value is SFNode) && !fl.Value.isflag)
				{
					f.FieldString=fl.Value.FieldString;
					f.Changed=fl.Value.Changed;
				}
			}
			return copy;
		}
		/// <summary>
		/// Declares an extern prototype by name, taking the comments of any existing entry with
		/// that name in World.ExternProtos.
		/// </summary>
		public ExternProtoType(SFNode predecessor,ParentNode World,string name):base(predecessor,World)
		{
			if(World!=null && World.ExternProtos.ContainsKey(name))
			{
				ExternProtoType pt;
				pt=(ExternProtoType)World.ExternProtos[name];
				if(pt!=null)
				{
					Comments=pt.Comments;
				}
			}

			this.name=name;
            VrmlDatatype = VrmlDef.ExternProtoType;
            
		}
		public ExternProtoType(string name):base (name)
		{
            VrmlDatatype = VrmlDef.ExternProtoType;
        }
		public override void ReadFields(XmlNode xNode)
		{
			ReadCommonFields(xNode);
		}
		/// <summary>
		/// Returns 0 on success, or -1 for a "urn:" url or any exception during setup or parsing. A
		/// missing file is not an error; the fields are then just marked unchanged.
		/// </summary>
		public int ReadVRMLfromFile()
		{
			Stream s;
			string fn;
			StreamReader sr;

			string identifier, type;
			try
			{
				if(url.StartsWith("urn:"))
				{
					return -1;
				}
				isComplete=true;
				fn=url;
			
				if(Universe!=null)
				{
					if(System.IO.Path.GetPathRoot(url)=="")
					{
						fn=System.IO.Path.Combine(Universe.Path, url);
					}
				}
				if(external_name=="")
				{
					external_name=name;
				}
				// Under "Quick Loading", the file is read only when external_name starts with
				// "tvrc".
				if(Options.Exemplar.GetBool("Quick Loading")==false || external_name.StartsWith("tvrc"))
				{

					if(File.Exists(fn))
					{
						
						try
						{
							
							// FileUtil.TestZip chooses between gzip decompression and plain text.
							// Read errors are swallowed, and the parse then runs on whatever m_sp
							// holds.
							if(FileUtil.TestZip(fn))
							{
								s=new System.IO.Compression.GZipStream(new FileStream(fn,FileMode.Open,FileAccess.Read),System.IO.Compression.CompressionMode.Decompress);
								m_sp.ReadFromStream(s);
								s.Close();
							}
							else
							{
								string s1;
								FileStream fs;
								FileInfo fi;
								s1=fn;
								fs=new FileStream(s1,FileMode.Open,FileAccess.Read);
								sr=new StreamReader(fs);
								fi=new FileInfo(s1);
								m_sp.Read(sr,fi.Length);
								sr.Close();
							}
							
						}
						catch(Exception)
						{
						}
						
						try
						{
							// Walks the text token by token. A token starting with '#' causes the
							// following tokens to be skipped until the parser yields a newline
							// token; every other token is matched as a statement keyword.
							string first=m_sp.FirstWord();
							bool isFirst=true;
							bool isComment=false;
							while(!m_sp.IsEnd())
							{
								if(isFirst && first.StartsWith("#"))
								{
									isComment=true;
								}
								if(!isComment)
								{
									// Without prototype parsing, the comment before an EXTERNPROTO
									// is dropped. With it, DEF, EXTERNPROTO and ROUTE are handled
									// as well.
									if (!Options.Exemplar.GetBool("ParsePrototypes")) 
									{
										if (first == "EXTERNPROTO") 
										{
											m_sp.PopComment();
										}
									}
									
									// PROTO is handled whatever the options, because the matching
									// definition supplies this node's interface.
									if (first == "PROTO") 
									{
										identifier = m_sp.NextIdentifier();

										AddProto(identifier);
									} 
									else if(Options.Exemplar.GetBool("ParsePrototypes"))
									{
										if (first == "DEF") 
										{
											identifier = m_sp.NextIdentifier();//Def
								
											type = m_sp.NextIdentifier();
											// DEF names are stored in localDefinitions so
											// AddVRMLType can resolve them later.
											localDefinitions[identifier]=AddVRMLType(type);//create node
										}
										else if (first == "EXTERNPROTO") 
										{
										
											identifier = m_sp.NextIdentifier();
											AddExternProto(identifier);
										} 
										else if (first == "ROUTE") 
										{
											string routeFrom;
											string routeTo;
											routeFrom = m_sp.NextIdentifier();
											string toKeyword= m_sp.NextIdentifier();//discard "to"
											// A ROUTE must read "ROUTE a TO b". Any other middle
											// token throws, and the catch turns that into -1.
											if(toKeyword!="TO")
											{
												throw(new ArgumentException("parse error in SceneGraph.ReadVRML(): \"TO\" expected"));
											}
											routeTo = m_sp.NextIdentifier();
											AddRoute(routeFrom, routeTo);
										} 
									}
								}
								first = m_sp.NextIdentifier();
								if(first=="\n" || first=="\r")
								{
									isFirst=true;
									isComment=false;
								}
							}//end while
						}
						catch(Exception)
						{
							return -1;
						}
					}

					// After loading, every field and original field is marked unchanged, so the
					// exporter writes only values set later.
					IDictionaryEnumerator en=Fields.GetEnumerator();
					while(en.MoveNext())
					{
						VRMLDatatype f1;
						f1=(VRMLDatatype)en.Value;
						f1.Changed=false;
					}
					foreach(VRMLDatatype v in OrigFields)
					{
						v.Changed=false;
					}
				}
			}
			catch(Exception)
			{
				return -1;
			}
			return 0;
		}
		/// <summary>
		/// Handles one PROTO statement. The definition named external_name becomes this node's
		/// interface; any other is kept as a separate ProtoType or skipped, depending on
		/// "ParsePrototypes".
		/// </summary>
		protected override void AddProto(string objectName)
		{
			if(objectName==external_name)//If we have been called from an EXTERNPROTO this definition cannot be from here
			{
				string s;
				// The longest comment seen before a matching PROTO is kept as entry "0" of
				// Comments.
				s=m_sp.PopComment();
				if(s!="")
				{
					if(Comments==null)
					{
						Comments=new Hashtable();
					}
				
					if(Comments.ContainsKey("0"))
					{
						if(Comments["0"].ToString().Length<s.Length)
						{
							Comments["0"]=s;
						}
					}
					else
					{
						Comments["0"]=s;
					}
				}
				// Tokens up to "[" are skipped. The interface then arrives as kind, type and name
				// triples, and field and exposedField entries also read their default value from
				// m_sp.
				string t=m_sp.NextIdentifier();
				while(t!="[" && t!="")
				{
					t=m_sp.NextIdentifier();
				}
				// The loop exits only through a break on "]" or on the end of input (an empty
				// token), since t is not updated inside it.
				do
				{
					string field;
					string idtype;
					string name;
					field=m_sp.NextIdentifier();
					// A comma before a declaration is skipped.
					if(field==",")
					{
						field=m_sp.NextIdentifier();
					}
						
					if(field=="]" || field=="")
					{
						break;
					}
					idtype=m_sp.NextIdentifier();
					if(idtype=="]")
					{
						break;
					}
					name=m_sp.NextIdentifier();
					if(name=="]")
					{
						break;
					}
					if(field=="exposedField" || field=="field")
					{
						AddField(field,idtype,name,m_sp);	
					}
					else
					{
						AddField(field,idtype,name);
					}
				}
				while(t!="]" && t!="");
				// The body block after the interface is parsed into this node. Otherwise m_sp is
				// replaced with a parser over a single space.
				if(Options.Exemplar.GetBool("ParsePrototypes"))
				{
					ReadVRMLfromString(m_sp.NextBlock());
					m_sp.PopComment();
				}
				else
				{
					m_sp=new StringParser(" ");
				}
				return;
			}
			
			if(Options.Exemplar.GetBool("ParsePrototypes")) 
			{
				ProtoType pt;
				//create prototype
				pt=new ProtoType(this,World,objectName);
				string t=m_sp.NextIdentifier();
				while(t!="[" && t!="")
				{
					t=m_sp.NextIdentifier();
				}
				// Same interface loop as above, but without comma handling, and fields go into pt.
				do
				{
					string field;
					string idtype;
					string name;
					field=m_sp.NextIdentifier();
					if(field=="]" || field=="")
					{
						break;
					}
					idtype=m_sp.NextIdentifier();
					if(idtype=="]")
					{
						break;
					}
					name=m_sp.NextIdentifier();
					if(name=="]")
					{
						break;
					}
					if(field=="exposedField" || field=="field")
					{
						pt.AddField(field,idtype,name,m_sp);		
					}
					else
					{
						pt.AddField(field,idtype,name);					
					}
				}
				while(t!="]" && t!="");
				
				// The body text is stored unparsed. An ExternProtoType later built from pt parses
				// it when pt has no ProtoBody.
				pt.StringRepraesentation=m_sp.NextBlock();
				// The first definition of a name wins, both here and in World.Protos.
				if(!Protos.Contains(objectName))
				{
					Protos[objectName]=pt;
				}
				if(World!=null)
				{
					if(!World.Protos.Contains(objectName))
					{
						World.Protos[objectName]=pt;
					}
				}
				m_sp.PopComment();
			}
			else
			{
				//discard.no parsing
				m_sp.NextBlock();
				m_sp.PopComment();
				// If another "{" block follows, it is skipped as well.
				string t=m_sp.TestNextIdentifier();
				if(t=="{")
				{
					m_sp.NextBlock();
				}
				m_sp.PopComment();
			}
		}
		/// <summary>
		/// Resolves a type name by checking NodeFactory first, then DEF names, extern prototypes
		/// and prototypes of this node, in that order. The found node reads its fields from the
		/// current parser position, and null means the name is unknown.
		/// </summary>
		protected SFNode AddVRMLType(string object_type)
		{
			SFNode node;
			
			node=NodeFactory.GetNode(object_type,this,World);
			if(node==null)
			{
				if(localDefinitions.ContainsKey(object_type))
				{
					node=(SFNode)localDefinitions[object_type];
				}
				else if(ExternProtos.ContainsKey(object_type))
				{
					node=(SFNode)ExternProtos[object_type];
				}
				else if(Protos.ContainsKey(object_type))
				{
					node=(SFNode)Protos[object_type];
				}
			}
			if(node!=null)
			{
				node.ReadFields(m_sp);
			}
			return node;
		}
	}
}
