/*
 * SFNode is the base node type, and it builds a scene graph from either of two inputs: X3D XML
 * elements or a VRML token stream read through StringParser. Each field name is mapped by
 * reflection to an instance member of the same name. DEF, USE, IS and ROUTE are resolved through
 * NodeFactory and the shared tables of the World node. A node reached through USE or IS records
 * its referrer in Predecessors, while predecessor holds the single owner that Changed walks up.
 * World should be set before reading, since DEF registration, ROUTE and prototype lookup go
 * through it. The clone methods copy through the name-to-field list from ToArrayList, each to a
 * different depth, and give every copy a fresh UniqueName.
 */
namespace Gardanor.X3d
{
using System;
using System.Collections;
using System.Xml;
using System.Reflection;

/// <summary>SFNode Baseclass of all VRML nodes</summary>
public class SFNode: VRMLDatatype
{
	/// <summary>
	/// The ParentNode whose tables the readers use: Definitions, localDefinitions, Protos and
	/// ExternProtos. Its AddRoute and CloneNode are also called during reading. Several steps check
	/// it for null before registering DEF names.
	/// </summary>
	[NonSerialized]
	public ParentNode World;
	
	/// <summary>
	/// Maps DEF names to nodes. Every constructor leaves it null. AddSubNode(SFNode) creates it on
	/// first use, and the StringParser reader writes only into ancestor tables that already exist.
	/// </summary>
	[NonSerialized]
	public Hashtable localDefinitions;

	/// <summary>
	/// Maps a node field name to its prototype source name, filled by AddIs; the first mapping for
	/// a field name is kept.
	/// </summary>
	[NonSerialized]
	public Hashtable isSource;
	[NonSerialized]
	public Hashtable Routes;
	
	[NonSerialized]
	public GraphicData GData;
	public DrawingTag Tag;

	/// <summary>
	/// An empty string means the node carries no DEF. CreateNewName, ShallowCopy and DeepClone
	/// rewrite it.
	/// </summary>
	public string DefName = "";
	/// <summary>
	/// Drawn from VrmlUtil.GetUniqueName on construction; each clone method draws a new one for the
	/// copy.
	/// </summary>
	public string UniqueName;	
	/// <summary>
	/// Nodes that refer to this one by USE or IS, created on the first such reference. It is
	/// separate from predecessor, the single owning node or list.
	/// </summary>
	public ArrayList Predecessors;


	/// <summary>
	/// Every constructor clears localDefinitions, marks the value as SFNode, empties DefName and
	/// then calls SFNodeInit, so every instance starts with its own UniqueName.
	/// </summary>
	public  SFNode() 
	{		
		localDefinitions = null;
		VrmlDatatype = VrmlDef.SFNode;
		name="";
		DefName = "";
		SFNodeInit();
	}

	public  SFNode(string name) : base(name)
	{
		localDefinitions = null;
		VrmlDatatype = VrmlDef.SFNode;
		this.name = name;
		DefName = "";
		SFNodeInit();
	}

	public SFNode(string type, string name) : base (type, name)
	{
		localDefinitions = null;
		VrmlDatatype = VrmlDef.SFNode;
		DefName = "";
		SFNodeInit();
	}

	public SFNode(string type, string name, SFNode predecessor)
		: base (type, name)
	{
		localDefinitions = null;
		VrmlDatatype = VrmlDef.SFNode;
		this.predecessor = predecessor;
		DefName = "";
		SFNodeInit();
	}


	/// <summary>
	/// ShallowCopy builds its copy through this signature with Activator; a subclass without it
	/// makes ShallowCopy return null.
	/// </summary>
	public SFNode(SFNode predecessor, ParentNode World) 
	{		
		localDefinitions = null;
		VrmlDatatype = VrmlDef.SFNode;
		this.predecessor = predecessor;
		this.World = World;
		DefName = "";
		SFNodeInit();
	}


	public SFNode Predecessor
	{ 
		get {return predecessor;}
	}

	protected void SFNodeInit() 
	{
		UniqueName = VrmlUtil.GetUniqueName();
	}

	/// <summary>gets a reference to the named field and returns it as VRMLDatatype</summary>
	/// <param name="fieldname">name of the field</param>
	public VRMLDatatype GetField(string fieldname) 
	{
		// Prototypes, extern prototypes and scripts keep their fields in the Fields table, so
		// Script nodes are read through a ProtoType cast too; null means the name is absent.
		if (VrmlDatatype == VrmlDef.ProtoType || 
		    VrmlDatatype == VrmlDef.ExternProtoType || VrmlDatatype == VrmlDef.Script)
		{
			ProtoType proto = (ProtoType) this;
			if (proto.Fields.Contains(fieldname))
				return (VRMLDatatype) proto.Fields[fieldname];
				
			return null;
		}


		// Any other node looks up a public or non-public instance member with exactly this name;
		// null when there is none.
		Type tt = this.GetType();
		FieldInfo fi1 = tt.GetField(fieldname, BindingFlags.Instance |
		                       BindingFlags.Public | BindingFlags.NonPublic);
		
		if (fi1 == null)
			return null;
				
		return (VRMLDatatype) fi1.GetValue(this);
	}

	public virtual void ReadFields(XmlNode xNode)
	{ 
		// A USE element carries no fields of its own, because TestUse has already resolved it to
		// an existing node.
		if (xNode.Attributes.GetNamedItem("USE") != null)
			return;
		System.Type type = this.GetType(); 
		
		FieldInfo fi;
			
		foreach (XmlNode xN in xNode.Attributes)
		{
			// A DEF name goes into World.Definitions only the first time it is seen, so a later
			// duplicate keeps the earlier node.
			if (xN.Name == "DEF")
			{
				DefName = xN.Value;
				if (World != null && !World.Definitions.Contains(xN.Value))
					World.Definitions.Add(xN.Value, this);
			}
			else
			{
				fi = type.GetField(xN.Name, BindingFlags.Instance | 
					BindingFlags.Public | BindingFlags.NonPublic);
				// In XML, Text names its field "string"; the class member is text_string, so the
				// lookup retries under that name.
				if (fi == null && xN.Name == "string" && 
					type.ToString() == "Gardanor.X3d.Text")
				{
					fi = type.GetField("text_string", BindingFlags.Instance | 
						BindingFlags.Public | BindingFlags.NonPublic); 
				}
				if (fi != null)
				{
					// A member that is not a VRMLDatatype fails the cast and leaves fieldValue
					// null, so that attribute is ignored.
					VRMLDatatype fieldValue = null;
					try
					{
						fieldValue = (VRMLDatatype) fi.GetValue(this);
					}
					catch (Exception)
					{
					}
					// Node-valued fields cannot be set from attribute text. Multi-valued types
					// test the MFDatatype bits and get brackets added, e.g. "1 0 0, 0 1 0" is
					// stored as "[ 1 0 0, 0 1 0 ]".
					if (fieldValue != null && fieldValue.VrmlDatatype != VrmlDef.SFNode && fieldValue.VrmlDatatype != VrmlDef.MFNode)
					{
						if ((fieldValue.VrmlDatatype & VrmlDef.MFDatatype) == VrmlDef.MFDatatype)
							fieldValue.FieldString = "[ "+xN.Value+" ]";
						else					
							fieldValue.FieldString = xN.Value;
					}
				}
			}
		}

		foreach (XmlNode xN in xNode.ChildNodes)
		{
			if (xN.Name == "ROUTE")
			{
				// Joins node and field names with a dot; for example, fromNode T and fromField
				// translation give "T.translation".
				World.AddRoute(xN.Attributes.GetNamedItem("fromNode").Value + "." +
				               xN.Attributes.GetNamedItem("fromField").Value, 
				               xN.Attributes.GetNamedItem("toNode").Value + "." +
				               xN.Attributes.GetNamedItem("toField").Value);
			}
			else if (xN.Name == "IS")
			{
				// Each connect child with both nodeField and protoField is recorded through AddIs.
				// The node field is then replaced by the object AddIs returns and marked changed.
				foreach(XmlNode xN2 in xN.ChildNodes)
				{
				
					XmlNode nF = xN2.Attributes.GetNamedItem("nodeField");
					XmlNode pF = xN2.Attributes.GetNamedItem("protoField");
					
					if (nF!=null && pF!=null)
					{
						VRMLDatatype v2 = AddIs(nF.Value, pF.Value);
						if (v2!=null)
						{
							v2.Changed = true;

						
							fi = type.GetField(nF.Value, BindingFlags.Instance | 
							BindingFlags.Public | BindingFlags.NonPublic);
				
							if (fi == null && nF.Value == "string" && 
								type.ToString() == "Gardanor.X3d.Text")
							{
								fi = type.GetField("text_string", BindingFlags.Instance | 
								BindingFlags.Public | BindingFlags.NonPublic); 
							}
								
							if (fi != null)
							{
								fi.SetValue(this, v2);
							}
						}
					}
				}
			}
			else
			{
				// Any other child goes to ReadSubNode unless the name of the element being read
				// starts with '#'.
				if (!xNode.Name.StartsWith("#"))
				    ReadSubNode(xN);
			}
		}

	}

	/// <summary>
	/// Returns the node named by a USE attribute and appends this node to its Predecessors. It
	/// returns null when the XML node has no attributes (text or comment nodes), no USE, or an
	/// unknown name.
	/// </summary>
	public virtual SFNode TestUse(XmlNode xNode)
	{ 
		if (xNode.Attributes == null)
			return null;
		XmlNode useAttribute = xNode.Attributes.GetNamedItem("USE");
		if (useAttribute != null)
		{
			SFNode sfn = NodeFactory.GetNodeReference(useAttribute.Value,this);
			if (sfn != null)
			{ 
				if (sfn.Predecessors == null)
					sfn.Predecessors = new ArrayList();
				sfn.Predecessors.Add(this);
				return sfn;
			}
		}
		return null;
	}


	public virtual void ReadSubNode(XmlNode xNode)
	{
		// Resolution order: a USE reference, then the factory by element name, then a
		// ProtoInstance by its name attribute.
		SFNode sfn = TestUse(xNode);
		if (sfn==null)
	    	sfn = NodeFactory.GetNode(xNode.Name, this, World);
		
		if (sfn == null && xNode.Name == "ProtoInstance")
		{
			XmlNode nameAttribute = xNode.Attributes.GetNamedItem("name");
			if (nameAttribute != null)
			{
				if (World.Protos.ContainsKey(nameAttribute.Value))
				  sfn = new ProtoType((ProtoType)World.Protos[nameAttribute.Value]);
				
				// ExternProtos is checked after Protos, so if both tables hold the name, the
				// extern prototype wins.
				if (World.ExternProtos.ContainsKey(nameAttribute.Value))
					sfn = new ExternProtoType ((ExternProtoType)World.ExternProtos[nameAttribute.Value]);
			}
		}
					
		if (sfn!=null)
		{ 
			// For a USE reference this read returns at once, leaving the shared node untouched.
			sfn.ReadFields(xNode);
			// Only nodes with a children list can take the subnode; otherwise a warning box is
			// shown and the subnode is dropped.
			if (VrmlUtil.HasChildNodes(this))
			{
				VrmlUtil.GetChildNodes(this).nodelist.Add(sfn);
				VrmlUtil.GetChildNodes(this).Changed = true;
			}
			else
			   System.Windows.Forms.MessageBox.Show("Warning  not supported:" + Name+" "+sfn.Name);
		}
     }

	/// <summary>Adds a Subnode</summary>
	/// <param name="subNode">SFNode</param>
	/// <param name="subNodeName">Fieldname of the new subnode</param>
	/// <returns>for success 0, else -1</returns>
	public virtual long AddSubNode(SFNode subNode, string subNodeName)
	{
		// This runs before predecessor is reassigned, so the change flag still climbs through the
		// old owner.
		subNode.Changed = true;

		Type t1 = this.GetType();
		FieldInfo fi1 = t1.GetField(subNodeName, BindingFlags.Instance |
			BindingFlags.Public | BindingFlags.NonPublic);
		if (fi1 != null)
		{
			VRMLDatatype datatype = null;
			try
			{
				datatype =  (VRMLDatatype)fi1.GetValue(this);
			}
			catch (Exception)
			{
			}
			
		
			// A null MFNode member gets a new exposedField list stored on this node. A null SFNode
			// member gets a temporary SFNode only so the type test below picks the SFNode branch,
			// and the member is then set to subNode.
			if (datatype == null)
			{
				if (fi1.FieldType == System.Type.GetType("Gardanor.X3d.MFNode"))
				{
					datatype = new MFNode("exposedField", subNodeName);
					datatype.predecessor = this;
					fi1.SetValue(this, datatype);			
				}			
				else if (fi1.FieldType == System.Type.GetType("Gardanor.X3d.SFNode"))
					datatype = new SFNode();
			}
			if (datatype is MFNode)
			{
				MFNode node = (MFNode) datatype;
				node.nodelist.Add(subNode);
				// The owner becomes the list itself, so Changed on the subnode reaches this node
				// through the list.
				subNode.predecessor = node;
				return 0L;
			}
			if (datatype is SFNode)
			{
				fi1.SetValue(this, subNode);
				subNode.predecessor = this;
				return 0L;
			}
		}
		// Returns -1 when no member has that name or the member holds no node type.
		return -1L;
	}

	/// <summary>Adds a Subnode to the children or to the only SFNode field</summary>
	public virtual long AddSubNode(SFNode subNode)
	{
		// With a children list, the node is appended, and a non-empty DefName is stored in
		// localDefinitions, replacing any earlier node of that name.
		if (VrmlUtil.HasChildNodes(this))
		{
			VrmlUtil.GetChildNodes(this).nodelist.Add(subNode);
			VrmlUtil.GetChildNodes(this).Changed = true;
			if (subNode.DefName != "")
			{
				if (localDefinitions == null)
					localDefinitions = new Hashtable();
				localDefinitions[subNode.DefName] = subNode; 
			}
			return 0;	
		}
		else
		{
			// Without children, the subnode goes into the single SFNode-valued field only when
			// exactly one exists. Null fields are not counted, and zero or several candidates give
			// -1.
			int nSFNodes = 0;

			FieldInfo lastFi = null;

			Type t1 = this.GetType();
			foreach (FieldListEntry fle in this.ToArrayList())
			{
				string s = fle.Key;
				FieldInfo fi1 = t1.GetField (s, BindingFlags.Instance |
					BindingFlags.Public | BindingFlags.NonPublic);
				if (fi1 != null)
				{
					VRMLDatatype datatype = null;
					try
					{
						object o = fi1.GetValue (this);
						if (o is VRMLDatatype)
						{
							datatype =  (VRMLDatatype)o;
							if (datatype.VrmlDatatype == VrmlDef.SFNode)
							{
								nSFNodes++;
								lastFi = fi1;
							}
						}
					}
					catch (Exception){}
				}
			}
			if (nSFNodes == 1)
			{
				lastFi.SetValue(this, subNode);
				subNode.predecessor = this;
				return 0L;
			}
		}
		return -1L;
	}


	public virtual void ReadFields(StringParser sp)
	{
		// Reads field-name tokens until "}", an empty token or the end of input; each value parser
		// consumes its own tokens before the next name is read.
		string s = sp.NextIdentifier();
		string s2 = "";
		Type t1 = this.GetType();
		
		while ((s != "}") && (s != "") && !sp.IsEnd())
		{
			if (s != "{" && s != "}")
			{	
				// A VRML Text node's "string" field maps to the text_string member.
				if (s == "string" && VrmlDatatype == VrmlDef.Text)
				{
					s = "text_string";	
				}
				
				FieldInfo fi1 = t1.GetField(s, BindingFlags.Instance |
				                       BindingFlags.Public | BindingFlags.NonPublic);
				if (fi1 != null)
				{
					VRMLDatatype fieldValue = null;
					try
					{
						fieldValue = (VRMLDatatype) fi1.GetValue(this);
					}
					catch (Exception)
					{
					}
						// For a single-node field, NULL leaves the member as it is. DEF consumes
						// its name and moves on to the type token, then USE, IS or a node type
						// follows.
						if (fi1.FieldType == System.Type.GetType("Gardanor.X3d.SFNode"))
						{
							string defName = "";

							s2 = sp.NextIdentifier();
							if (s2 != "NULL")
							{
							if (s2 == "DEF")
							{
								defName = sp.NextIdentifier();
								s2 = sp.NextIdentifier();
								if (World != null)
									World.localDefinitions[defName] = (SFNode) fieldValue;
							}
	
							
							if (s2 == "USE")
							{
							    string useName = sp.NextIdentifier();

								SFNode o = NodeFactory.GetNodeReference(useName,this);
								if (o!=null)
								{ 
								   if (o.Predecessors == null)
										o.Predecessors = new ArrayList();
								   o.Predecessors.Add(this);
								}
								// The member is set even when the reference is unknown, which
								// leaves it null.
								fi1.SetValue(this, o);
							}
							else if (s2 == "IS")
							{
								string sourceName = sp.NextIdentifier();
								SFNode o = NodeFactory.GetNodeReference(sourceName,this);
								if (o!=null)
								{ 
									if (o.Predecessors == null)
										o.Predecessors = new ArrayList();
									o.Predecessors.Add(this);
								}
								fi1.SetValue(this, o);
							}
							else
							{
								// An unknown type is looked up through World.CloneNode. If both
								// lookups fail, the type token's body is skipped with NextBlock.
								SFNode o = NodeFactory.GetNode(s2,this, World);
								if (o == null)
									o = World.CloneNode(s2);
								fi1.SetValue(this, o);
								if (o!=null)
								{
									o.Changed = true;
									// local definiton are put into the collection
									// of the predecessor node
									// for allways available references (useful with
									// ProtoTypes) : global defintion
									if (defName != "")
										{
											// The DEF name goes into World.localDefinitions and
											// into every existing ancestor table up to World,
											// replacing any earlier node of that name.
											if (World!=null)
											{
												if (!World.localDefinitions.Contains(defName))
													World.localDefinitions[defName] = o;
												else
													World.localDefinitions[defName] = o;
											}
											SFNode p1 = Predecessor;
											while (p1!=null && p1!=World)
											{
												if (p1.localDefinitions!=null)
												{
													if (!p1.localDefinitions.Contains(defName))
														p1.localDefinitions[defName] = o;
													else
														p1.localDefinitions[defName] = o;
												}
												p1 = p1.Predecessor;
											}
											o.DefName = defName;
										}
										// The body of the new node is read recursively with the
										// same parser.
										o.ReadFields(sp);
								}	
								else 
								{
									sp.TestNextIdentifier();
									sp.NextBlock();
								}
							}
							}
						 }
						 else if (fi1.FieldType == System.Type.GetType("Gardanor.X3d.MFNode") &&
								 (VrmlDatatype == VrmlDef.Transform || VrmlDatatype == VrmlDef.Group 
									 || VrmlDatatype == VrmlDef.LOD || VrmlDatatype == VrmlDef.Switch 
									 || VrmlDatatype == VrmlDef.Billboard || VrmlDatatype == VrmlDef.Collision
									 || VrmlDatatype == VrmlDef.Anchor))
						 {
							        // Only grouping node types read their MFNode fields here. A
							        // "[" list replaces the whole contents, and DEF reads one node
							        // and registers the list itself under that name if it is new.
							        MFNode mfNode = (MFNode) fieldValue;
									if (sp.TestNextIdentifier() == "[")
									{
										mfNode.nodelist.Clear();
										mfNode.AddNodes2(sp, this, World);
									}
									else if (sp.TestNextIdentifier() == "DEF")
									{
										sp.NextIdentifier();
										s = sp.NextIdentifier();
										s2 = sp.NextIdentifier();
										mfNode.FromString2(s, s2, sp, this, World);
										if (World!=null && !World.localDefinitions.Contains(s))
											World.localDefinitions[s] = mfNode;
									}
									else if (sp.TestNextIdentifier() == "USE")
									{
										sp.NextIdentifier();
										string useName = sp.NextIdentifier();
										// USE replaces the contents with the single referenced
										// node, added even when the reference is null.
										mfNode.nodelist.Clear();
										SFNode o = NodeFactory.GetNodeReference(useName,this);
										if (o!=null)
										{ 
											if (o.Predecessors == null)
												o.Predecessors = new ArrayList();
											o.Predecessors.Add(this);
										}
										mfNode.nodelist.Add(o);
									}
									else
									{
										s2 = sp.NextIdentifier();
										// A bare node type without brackets is read as one node of
										// the list.
										mfNode.FromStringParser(s2, sp, this, World); 
									}
						 }
						 else if (sp.TestNextIdentifier() == "IS")
						 {
							     sp.NextIdentifier();
							     s2 = sp.NextIdentifier();
							     VRMLDatatype v2 = AddIs(s, s2);
							     if (v2!=null)
							     {
							         v2.Changed = true;
							    	 fi1.SetValue(this, v2);
							     }
						 }
						 else if (sp.TestNextIdentifier() == "USE")
						 {
							     sp.NextIdentifier();
							     string useName = sp.NextIdentifier();
								 SFNode o = NodeFactory.GetNodeReference(useName,this);
								 // Only a field whose type takes the node gets it.
								 if (o!=null && fi1.FieldType.IsInstanceOfType(o))
								 { 
									if (o.Predecessors == null)
									 o.Predecessors = new ArrayList();
									o.Predecessors.Add(this);
									fi1.SetValue(this, o);
								 }
						 }
						 else
						 {
							    // A plain value is parsed by the field's own FromStringParser.
							    if (fieldValue!=null)
									fieldValue.FromStringParser(sp);
						 }
					if (fieldValue!=null)
					{
						// Changed passes up the predecessor chain, so the owning nodes are flagged
						// too.
						fieldValue.Changed = true;
					}
					
				}
			}
			s = sp.NextIdentifier();
		}
	}

	public override string ToString() 
	{ 
		return TypeInfo(); 
	}

	/// <summary>
	/// The base node exposes no fields. ToArrayList, AddSubNode(SFNode) and the clone methods
	/// depend on subclasses returning a name-to-field table.
	/// </summary>
	public virtual Hashtable ToCollection()
	{
		return null;
	}

	/// <summary>
	/// Wraps each table entry as a FieldListEntry. Hashtable gives no set order, so the list order
	/// is not fixed.
	/// </summary>
	public virtual ArrayList ToArrayList()
	{
		ArrayList arrList = new ArrayList();
		Hashtable localHt = ToCollection();
		if (localHt != null)
		{
			foreach (DictionaryEntry de in localHt)
			{
				arrList.Add(new FieldListEntry((string)de.Key, (VRMLDatatype)de.Value));
			}
		}
		return arrList;
	}

	/// <summary>
	/// Base defaults: 0.0, false or null, for subclasses to override.
	/// </summary>
	public virtual double GetFloatValue(VrmlDef index, int field)
	{ 
		return 0.0; 
	}

	public virtual bool GetBoolValue(int index, int field)
	{ 
		return false; 
	}

	public virtual MFNode GetMFNode(VrmlDef index)
	{ 
		return null; 
	}

	public virtual VRMLDatatype GetFieldRef(string name)
	{
		return null;
	}
	
	/// <summary>Adds a IS Reference</summary>
	protected VRMLDatatype AddIs(string fieldName, string sourceName)
	{
                            
		// Keeps the first source name recorded for a field, then returns the prototype field
		// reference found through NodeFactory.
		if (isSource == null)
			isSource = new Hashtable();
		if (!this.isSource.Contains(fieldName))
			this.isSource.Add(fieldName, sourceName);
				
		return NodeFactory.GetFieldReference(sourceName, this);
	}

	public override string FieldString 
	{
		get 
		{
			// A plain SFNode value prints " NULL ". A named node prints its text followed by " { }
			// ", e.g. "Box" gives "Box { } ", unless the text is already "NULL".
			if (VrmlDatatype == VrmlDef.SFNode) return " NULL ";
			if (Name != "" || field_string != "")
				if (field_string == "NULL") 
					return field_string; 
				else
					return field_string + " { } ";
			
			else return " NULL ";
		} 
		set {field_string = value;} 
	}
	
	public virtual SFNode DeepClone()
	{
		// A prototype instance, extern or not, is rebuilt by its copy constructor, which binds a
		// new body to the copy's own interface fields.
		if (this is ProtoType)
		{
			// The prototype copy path returns here, so the member-by-member copy below applies
			// only to other node types.
			SFNode copy = (SFNode)FieldClone();
			copy.UniqueName = VrmlUtil.GetUniqueName();
			copy.CreateNewName();
			return copy;
		}
		// Starts as a memberwise copy, then drops both owner links so the copy belongs nowhere
		// until it is attached.
		SFNode v = (SFNode) MemberwiseClone();
		v.predecessor = null;
		v.Predecessors = null;
		Type tt = v.GetType();
		FieldInfo fi;
		// Prototype fields live in the Fields table and in FieldsAsArrayList rather than in class
		// members, so the copy gets its own tables holding a copy of every field.
		if (v is ProtoType)
		{
			((ProtoType)v).Fields = new Hashtable();
			((ProtoType)v).FieldsAsArrayList = new ArrayList();
		}
		foreach (FieldListEntry fn in ToArrayList())
		{
			if (v is ProtoType)
			{
				ProtoType pr = (ProtoType)v;
				VRMLDatatype v2 = fn.Value;
				if (v2 is SFNode)
				{
					v2 = ((SFNode)v2).DeepClone();
					v2.Changed = true;
				}
				else if (v2 != null)
					v2 = v2.FieldClone();
				if (v2 != null)
				{
					v2.predecessor = v;
					v2.RouteTargets = null;
				}
				pr.Fields[fn.Key] = v2;
				pr.FieldsAsArrayList.Add(new FieldListEntry(fn.Key, v2));
			}
			else if (fn.Value is SFNode)
			{
					fi = tt.GetField(fn.Key, BindingFlags.Instance | 
				           BindingFlags.Public | BindingFlags.NonPublic);
					if (fn.Value != null && fi != null)
					{
						VRMLDatatype v2 = ((SFNode)fn.Value).DeepClone();
						v2.Changed = true;
						v2.predecessor = v;
						try
						{
							fi.SetValue(v, v2);
						}
						catch (Exception) {}
					}
			}
				else
					{
						// Value fields are copied with FieldClone, and their route targets are
						// cleared.
						fi = tt.GetField(fn.Key, BindingFlags.Instance | 
							BindingFlags.Public | BindingFlags.NonPublic);
						if (fi == null && fn.Key == "string" && name == "Text")
						{
							fi = tt.GetField("text_string", BindingFlags.Instance | 
								BindingFlags.Public | BindingFlags.NonPublic);
						}
						if (fn.Value != null && fi != null)
						{
							VRMLDatatype v2 = fn.Value.FieldClone();
							v2.predecessor = v;
							v2.RouteTargets = null;
							fi.SetValue(v, v2);
						}
				}
		}
	
	    // Gets a fresh UniqueName and a new DefName so the clone can be registered beside the
	    // original; routes name the original, so the copied fields carry none of them.
	    v.UniqueName = VrmlUtil.GetUniqueName();
		v.CreateNewName();
		return v;
	}

	protected bool EndsWithNumber(string text)
	{
		// True only when the last character is an ASCII digit; an empty string gives false.
		if (text.EndsWith("1") || text.EndsWith("2") || 
		    text.EndsWith("3") || text.EndsWith("4") || 
		    text.EndsWith("5") || text.EndsWith("6") ||
		    text.EndsWith("7") || text.EndsWith("8") ||
		    text.EndsWith("9") || text.EndsWith("0")) return true;
		
		return false;
	}
	
	public void CreateNewName()
	{
		// Names are registered in World, or in Universe when this is a ParentNode that has one;
		// with neither, the name stays unchanged.
		ParentNode p = World;
			
		if (this is ParentNode)
		{
			ParentNode pn = (ParentNode)this;
			if (pn.Universe != null)
				p = pn.Universe;
		}	
		if (p==null) return;
			
			
			int c = 0;
		string _DefName = DefName;
		if (_DefName == "") _DefName = Name;
		// Trailing digits are removed first, then trailing underscores. For example, "Box12_"
		// loses only "_", because the digit trim stops at the underscore, and becomes "Box12".
		_DefName = _DefName.TrimEnd(new char[] {
			  '0',
			  '1',
			  '2',
			  '3',
			  '4',
			  '5',
			  '6',
			  '7',
			  '8',
			  '9'
			  });
		_DefName = _DefName.TrimEnd(new char[] {'_'});
			
		// A suffix is free only when neither table holds it.
		while ((p.localDefinitions != null && p.localDefinitions.Contains(_DefName+"_"+c)) ||
		       (p.Definitions != null && p.Definitions.Contains(_DefName+"_"+c)))
			c++;
					
		// The smallest free counter is used: if "Box_0" is taken, "Box_1" is tried, and so on.
		DefName = _DefName+"_"+c;
		p.localDefinitions[DefName]=this;
	}

	/// <summary>makes a 1:1 clone of this object</summary>
	/// <returns>returns a clone</returns>
	public override VRMLDatatype FieldClone()
	{
		// Value fields get their own copies owned by the clone. Node fields stay shared with the
		// original through the memberwise copy, and DefName is kept.
		SFNode v = (SFNode) MemberwiseClone();
		Type tt = v.GetType();
		FieldInfo fi;
		foreach (FieldListEntry fn in ToArrayList())
		{
			if (!(fn.Value is SFNode))
			{
				fi = tt.GetField(fn.Key, BindingFlags.Instance | 
					BindingFlags.Public | BindingFlags.NonPublic);
				if (fi == null && fn.Key == "string" && name == "Text")
				{
					fi = tt.GetField("text_string", BindingFlags.Instance | 
						BindingFlags.Public | BindingFlags.NonPublic);
				}
				if (fn.Value != null && fi != null)
				{
					VRMLDatatype v2 = fn.Value.FieldClone();
					v2.predecessor = v;
					fi.SetValue(v, v2);
				}
			}
			else if (fn.Value is MFNode)
			{
				fi = tt.GetField(fn.Key, BindingFlags.Instance | 
					BindingFlags.Public | BindingFlags.NonPublic);
				if (fn.Value != null && fi != null)
				{
					VRMLDatatype v2 = fn.Value.FieldClone();
					v2.predecessor = v;
					fi.SetValue(v, v2);
				}				
			}
		}
		v.UniqueName = VrmlUtil.GetUniqueName();
		return v;
	}
	
	public VRMLDatatype FieldCloneWithSubNodeCopy()
	{
		// Unlike FieldClone, every field, node-valued ones included, is replaced by its own
		// FieldClone. A nested node's nodes therefore stay shared one level down.
		SFNode v = (SFNode) MemberwiseClone();
		Type tt = v.GetType();
		FieldInfo fi;
		foreach (FieldListEntry fn in ToArrayList())
		{
				fi = tt.GetField(fn.Key, BindingFlags.Instance | 
							BindingFlags.Public | BindingFlags.NonPublic);
				if (fn.Value != null && fi != null)
				{
					VRMLDatatype v2 = fn.Value.FieldClone();
					v2.predecessor = v;
					fi.SetValue(v, v2);
				}
		}
		
		v.UniqueName = VrmlUtil.GetUniqueName();
		
		return v;
	}
	
	public override string TypeInfo()
	{
		// Extends the base description with DefName and UniqueName.
		return "<TypeInfo><Type>"+GetType().ToString()+"</Type><Name>"+Name+
		"</Name><Datatype>"+DataType+
		"</Datatype><DefName>"+DefName+
		"</DefName><UniqueName>"+UniqueName+
		"</UniqueName><FieldString>"+FieldString+
		"</FieldString></TypeInfo>";
	}
	
	public SFNode ShallowCopy()
	{
		Type tt = GetType();
		SFNode clone;
		try
		{
			// The new instance gets the same owner and World; a type without that constructor
			// yields null.
			clone = (SFNode) Activator.CreateInstance(GetType(), new object [] {this.predecessor, World});
		}
		catch (System.MissingMethodException)
		{
			return null;
		}
		
		FieldInfo fi;
		foreach (FieldListEntry fn in ToArrayList())
		{
			if (!(fn.Value is SFNode))
			{
				fi = tt.GetField(fn.Key, BindingFlags.Instance | 
				                 BindingFlags.Public | BindingFlags.NonPublic);
				if (fi == null && fn.Key == "string" && Name == "Text")
				{
					fi = tt.GetField("text_string", BindingFlags.Instance | 
						BindingFlags.Public | BindingFlags.NonPublic);
				}
				if (fn.Value != null && fi != null)
				{
					VRMLDatatype v2 = fn.Value.FieldClone();
					v2.predecessor = clone;
					fi.SetValue(clone, v2);
				}
			}
			else if (fn.Value is MFNode)
			{
				fi = tt.GetField(fn.Key, BindingFlags.Instance | 
				                 BindingFlags.Public | BindingFlags.NonPublic);
				if (fn.Value != null && fi != null)
				{
					VRMLDatatype v2 = fn.Value.FieldClone();
					v2.predecessor = clone;
					fi.SetValue(clone, v2);
				}				
			}
			else if (fn.Value is SFNode)
			{
				fi = tt.GetField(fn.Key, BindingFlags.Instance | 
				                 BindingFlags.Public | BindingFlags.NonPublic);
				if (fn.Value != null && fi != null)
				{
					VRMLDatatype v2 = fn.Value.FieldClone();
					v2.predecessor = clone;
					// A copied sub-node that had a DEF name takes its UniqueName as DefName, so it
					// cannot clash with the original.
					if (((SFNode)fn.Value).DefName!=null && ((SFNode)fn.Value).DefName!=string.Empty)
					  ((SFNode)v2).DefName = ((SFNode)v2).UniqueName;
					v2.Changed = true;
					fi.SetValue(clone, v2);
				}				
			}
		}
		clone.UniqueName = VrmlUtil.GetUniqueName();
		clone.Changed = true;
		// The copy is named by its UniqueName, and the Changed flag set just above also reaches
		// its owner.
		clone.DefName = clone.UniqueName;
		return clone;
	}
   }
} // namespace
