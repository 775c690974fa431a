/*
 * Represents a prototype, either as a declaration or as an instance of one. Its interface fields
 * are kept twice: in Fields, a table keyed by name, and in FieldsAsArrayList, a list in
 * declaration order; the add, remove and set methods update both. Declarations are read from XML
 * through ReadFields(XmlNode) and ReadCommonFields, or from text through the AddField overloads.
 * The copy constructor makes an instance by cloning every field and, when enabled, parsing the
 * stored body again. ReadFields(StringParser) reads an instance's values and routes, then calls
 * CorrectIsStatement to bind the body's IS links to this instance's fields.
 */
namespace Gardanor.X3d {
	using System;
using Gardanor.X3d;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

	public class ProtoType : ParentNode {
		/// <summary>
		/// Lookup table from field name to VRMLDatatype, returned as-is by ToCollection. A name
		/// replaced here can leave the matching FieldsAsArrayList entry on the old object until
		/// something writes it back, as the end of ReadFields(StringParser) does.
		/// </summary>
		public Hashtable Fields;
		/// <summary>
		/// Holds FieldListEntry items in declaration order, with Key as the name and Value as the
		/// field; ToArrayList returns this list itself.
		/// </summary>
		public ArrayList FieldsAsArrayList = new ArrayList();
		/// <summary>
		/// The ProtoBody XML element, stored by ReadFields(XmlNode) and parsed once for each
		/// instance in the copy constructor.
		/// </summary>
		public XmlNode ProtoBody;

		/// <summary>
		/// Called by the constructors before any field is added. It resets Fields and
		/// implementation, so calling it later would drop fields already read.
		/// </summary>
		protected void proto_init() {
			Fields = new Hashtable();
			implementation = new System.Collections.Generic.List<SFNode>();
			VrmlDatatype = VrmlDef.ProtoType;
		}

		/// <summary>
		/// Builds an instance from a declaration. Each field is cloned in list order with its
		/// predecessor set to this instance. The body is parsed only when Quick Loading is off and
		/// prototype parsing is allowed.
		/// </summary>
		public ProtoType(ProtoType other) : base(other.Predecessor, other.World) {
			if (other == null) {
				return;
			}
			other.used = true;
			this.used = true;
			proto_init();

			// When the source has no World, or its World is the Universe itself, the instance acts
			// as its own World, so names it defines go into its own scope.
			World = other.World;
			if (other.World == null || other.World == other.Universe) {
				World = this;
			}
			this.Universe = other.Universe;
			// DefName is cleared so the instance does not carry the declaration's DEF name.
			this.DefName = "";

			this.VrmlDatatype = VrmlDef.ProtoType;
			this.name = other.name;
			this.Comments = other.Comments;

			// The same clone object is put in both the table and the list, which keeps the two in
			// step from the start.
			foreach (FieldListEntry fl in other.FieldsAsArrayList) {
				VRMLDatatype t = fl.Value;
				VRMLDatatype copy = t.FieldClone();
				copy.predecessor = this;
				if (copy != null && fl.Key != null) {
					Fields.Add(fl.Key, copy);
					this.FieldsAsArrayList.Add(new FieldListEntry(fl.Key, copy));
				}
			}

			// With Quick Loading set, the constructor returns before the body is built, so the
			// instance has interface fields but no implementation nodes.
			if (this.Universe != null) {
				if (this.Universe.options != null) {
					if (Options.Exemplar.GetBool("Quick Loading")) {
						this.changed = false;
						return;
					}
				}
			}

            if (Options.Exemplar.GetBool("ParsePrototypes") && (other.World == null || other.World.ParsePrototypes)) {

                // Without XML the body is parsed from the declaration's text form, and the method
                // returns before the assignment to implementation below.
                if (other.ProtoBody == null) {
                    ReadVRMLfromString(other.StringRepraesentation);
                    return;
                }

                foreach (XmlNode n in other.ProtoBody) {
                    AddFromXML(n);
                }
                // implementation is made to refer to the children that AddFromXML just filled.
                implementation = children;
            }
		}

		/// <summary>
		/// Work is done in a fixed order: reparent the body nodes and bind their IS fields, resolve
		/// routes, initialize scripts, then clear Changed on every interface field. Scripts
		/// therefore start only after the IS links and route targets are in place.
		/// </summary>
		public void CorrectIsStatement() {
			if(implementation != null){
				foreach (object n in implementation) {
					if (n != null) {
						SFNode implNode = (SFNode)n;
						implNode.predecessor = this;
						CorrectIsStatement(implNode);
					}
				}
			}
			if (Routes != null){
				// Route keys and targets have the form "a.b". Text before the first dot is passed
				// as the node name and the rest as the field name. An id with no dot, or with a
				// dot at position 0, is passed whole as the node name with an empty field name.
				foreach (DictionaryEntry dr in Routes) {
					string id = dr.Key.ToString();
					int point = id.IndexOf(".");
					string fromNode = "";
					string fromField = "";
					if (point > 0) {
						fromNode = id.Substring(0, point);
						fromField = id.Substring(point + 1);
					} else {
						fromNode = id;
					}
					RouteEntry re = (RouteEntry)dr.Value;
					foreach (string toid in re.To) {
						id = toid;
						point = id.IndexOf(".");
						string toNode = "";
						string toField = "";
						if (point > 0) {
							toNode = id.Substring(0, point);
							toField = id.Substring(point + 1);
						} else {
							toNode = id;
						}
						// Both ends are resolved by name in the scope of this instance. If either
						// end does not resolve, the route is skipped without an error, and a
						// target already in RouteTargets is not added twice.
						VRMLDatatype source = NodeFactory.GetNodeField(fromNode, fromField, this);
						VRMLDatatype target = NodeFactory.GetNodeField(toNode, toField, this);

						if ((source != null) && (target != null)) {
							if (source.RouteTargets == null) {
								source.RouteTargets = new ArrayList();
							}
							if (!source.RouteTargets.Contains(target)) {
								source.RouteTargets.Add(target);
							}
						}
					}
				}
			}
			if (implementation != null) {
				foreach (object node in implementation) {
					if (node != null) {
						SFNode implNode = (SFNode)node;
						// Only top-level implementation nodes whose VrmlDatatype is exactly Script
						// are initialized here; scripts nested deeper are not reached by this
						// loop.
						if (implNode.VrmlDatatype == VrmlDef.Script) {
							Script script = (Script)implNode;
							script.CallInititialize();
						}
					}
				}
			}
			// A new instance starts with all interface fields unchanged; ReadFields(StringParser)
			// then marks again the fields an instance actually set.
			foreach (DictionaryEntry de in this.Fields) {
				if (de.Value != null) {
					VRMLDatatype interfaceField = (VRMLDatatype)de.Value;
					interfaceField.Changed = false;
				}
			}
		}

		/// <summary>
		/// Empty ids and empty texts are ignored. For an id that already has a comment, the longer
		/// text wins: stored "ab" is replaced by "abc" but kept against "a" or "xy".
		/// </summary>
		public void AddComment(string id, string comments) {
			if (id == "" || comments == "") {
				return;
			}
			if (this.Comments == null) {
				this.Comments = new Hashtable();
			}
			if (this.Comments.ContainsKey(id)) {
				if (this.Comments[id].ToString().Length < comments.Length) {
					this.Comments[id] = comments;
				}
			} else {
				this.Comments[id] = comments;
			}
		}

		/// <summary>
		/// Walks a body node recursively. An MFNode's children are reparented to the MFNode and
		/// visited. Any other node has its fields enumerated, and each field named in isSource is
		/// rebound to the interface field of this instance that isSource gives for it.
		/// </summary>
		protected void CorrectIsStatement(SFNode snode) {
			if (snode.DataType == "MFNode") {
				MFNode mfnode = (MFNode)snode;
				IEnumerator enum1 = mfnode.nodelist.GetEnumerator();
				while (enum1.MoveNext()) {
					SFNode n = (SFNode)enum1.Current;					
					n.predecessor = snode;					
					CorrectIsStatement(n);
				}
				return;
			}
			Hashtable ht = null;
			Type t = snode.GetType();
			// Exact type comparison: only these three classes use ToCollectionCopy, and iterating
			// that copy means fields replaced during the loop do not disturb the enumeration.
			if (t == System.Type.GetType("Gardanor.X3d.Script") ||
				t == System.Type.GetType("Gardanor.X3d.ProtoType") ||
				t == System.Type.GetType("Gardanor.X3d.ExternProtoType")) {
				ProtoType pt = (ProtoType)snode;
				ht = pt.ToCollectionCopy();
			} else {
				ht = snode.ToCollection();
			}	
			if (ht != null) {				
				IDictionaryEnumerator dict_enum = ht.GetEnumerator();
				while (dict_enum.MoveNext()) {
					VRMLDatatype field_datatype = (VRMLDatatype)dict_enum.Value;					
					if(field_datatype != null){
						if(snode.isSource != null){
							if(snode.isSource.Contains(dict_enum.Key)){
								NodeFactory.SetFieldReference(ref snode, dict_enum.Key.ToString(), (VRMLDatatype)this.Fields[snode.isSource[dict_enum.Key]]);
							}
						}
						// Any field with the SFNode bit set is treated as a node: it is reparented
						// to snode and its own IS links are bound recursively.
						if((field_datatype.VrmlDatatype & VrmlDef.SFNode) != 0){
							SFNode child = (SFNode)field_datatype;
							child.predecessor = snode;
							CorrectIsStatement(child);
						}
					}
				}
			}			
		}
		/// <summary>
		/// Reads the children of a ProtoInterface element. A fieldValue sets the value of a field
		/// that already exists, and a field element declares a new one. Any other child name,
		/// including text or comment nodes, shows a message box, and reading goes on.
		/// </summary>
		public void ReadCommonFields(XmlNode xNode) {
			foreach (XmlNode n in xNode.ChildNodes) {
				switch (n.Name) {
                    case "#cdata-section":
                        continue;
                    case "#whitespace":
                        continue;
					case "fieldValue":
						if (n.Attributes == null) {
							continue;
						}
						string name = "";
						string str = "";
						XmlNode an = n.Attributes.GetNamedItem("name");
						if (an == null) {
							continue;
						}
						name = an.Value;
						an = n.Attributes.GetNamedItem("value");
						if (an == null) {
							continue;
						}
						str = an.Value;
						if ((name == "") || (!this.Fields.ContainsKey(name))) {
							continue;
						}
						VRMLDatatype vrmlDatatype = (VRMLDatatype)this.Fields[name];
						// With dim 0 the raw value is wrapped in brackets, so "1 2" becomes "[ 1 2
						// ]"; any other dim uses the raw value.
						if (vrmlDatatype.dim != 0) {
							vrmlDatatype.FieldString = str;
						} else {
							vrmlDatatype.FieldString = "[ " + str + " ]";
						}
						vrmlDatatype.Changed = true;
						continue;
					case "field": {
						// X3D access types are mapped to the VRML names that NodeFactory.GetField
						// takes. A missing or unknown accessType stays "field", a missing type
						// defaults to SFBool, and a missing name gives "".
						string access = "field";
						XmlNode accessNode = n.Attributes.GetNamedItem("accessType");
						if (accessNode != null) {
							switch (accessNode.Value) {
								case "inputOnly":
									access = "eventIn";
									break;
								case "outputOnly":
									access = "eventOut";
									break;
								case "inputOutput":
									access = "exposedField";
									break;
								case "initializeOnly":
									access = "field";
									break;
							}
						}
						string fieldName = "";
						XmlNode nameNode = n.Attributes.GetNamedItem("name");
						if (nameNode != null) {
							fieldName = nameNode.Value;
						}
						string fieldType = "SFBool";
						XmlNode typeNode = n.Attributes.GetNamedItem("type");
						if (typeNode != null) {
							fieldType = typeNode.Value;
						}
						VRMLDatatype newField = NodeFactory.GetField(access, fieldType, fieldName);
						if (newField == null) {
							continue;
						}
						XmlNode valueNode = n.Attributes.GetNamedItem("value");
						if (valueNode != null) {
							// Multi-valued types get their value wrapped in brackets; single
							// values are stored as written.
							if ((newField.VrmlDatatype & VrmlDef.MFDatatype) == VrmlDef.MFDatatype) {
								newField.FieldString = "[ " + valueNode.Value + " ]";
							} else {
								newField.FieldString = valueNode.Value;
							}
						}
						// A redeclared name is replaced in the table only, so its list entry keeps
						// the earlier field object.
						if (!this.Fields.ContainsKey(fieldName)) {
							this.FieldsAsArrayList.Add(new FieldListEntry(fieldName, newField));
						}
						this.Fields[fieldName] = newField;
						break;
					}
					default:
						MessageBox.Show("Node " + n.Name + " not supportet in Script");
						break;
				}
			}
		}
		/// <summary>
		/// Reads a declaration element. The ProtoInterface children declare the fields; ProtoBody
		/// is only stored, for the copy constructor to parse. Because children are handled in
		/// document order, a fieldValue that comes before its ProtoInterface finds no field and is
		/// ignored.
		/// </summary>
		public override void ReadFields(XmlNode xNode) {
			// An instance's DEF name is registered as SFNode.ReadFields registers it.
			XmlNode def = xNode.Attributes.GetNamedItem("DEF");
			if (def != null) {
				DefName = def.Value;
				if (World != null && !World.Definitions.Contains(def.Value))
					World.Definitions.Add(def.Value, this);
			}
			foreach (XmlNode n in xNode.ChildNodes) {
				if (n.Name == "ProtoInterface") {
					ReadCommonFields(n);
				}
				if (n.Name == "ProtoBody") {
					ProtoBody = n;
				}
				if (n.Name == "fieldValue") {
					if (n.Attributes != null) {
						string name = "";
						string str = "";
						XmlNode an = n.Attributes.GetNamedItem("name");
						if (an != null) {
							name = an.Value;
							an = n.Attributes.GetNamedItem("value");
							if (an != null) {
								str = an.Value;
								if ((name != "") && this.Fields.ContainsKey(name)) {
									VRMLDatatype vrmlDatatype = (VRMLDatatype)this.Fields[name];
									if (vrmlDatatype.dim != 0) {
										vrmlDatatype.FieldString = str;
									} else {
										vrmlDatatype.FieldString = "[ " + str + " ]";
									}
									vrmlDatatype.Changed = true;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// A new name is appended at the end of the list. An existing name is replaced in the table
		/// only, and the field is registered as a child of this node.
		/// </summary>
		public void AddField(VRMLDatatype field, string name) {
			if (!Fields.ContainsKey(name)) {
				FieldsAsArrayList.Add(new FieldListEntry(name, field));
			}
			Fields[name] = field;
			VrmlUtil.AddParent(field, this);
		}
		/// <summary>
		/// The loop runs over a clone so the entry can be removed from FieldsAsArrayList during the
		/// loop. Only the first entry with this name is removed, and its parent link is dropped
		/// only when the value is an SFNode.
		/// </summary>
		public void RemoveField(string name) {
			if (Fields.ContainsKey(name)) {
				Fields.Remove(name);
			}
			ArrayList fields_copy = (ArrayList)FieldsAsArrayList.Clone();
			foreach (FieldListEntry fl in fields_copy) {
				if (fl.Key == name) {
					if (fl.Value is SFNode) {
						VrmlUtil.RemoveParent((SFNode)fl.Value, this);
					}
					FieldsAsArrayList.Remove(fl);
					break;
				}
			}
		}


		/// <summary>
		/// Creates a typed field from access and data type names. If the factory returns null,
		/// nothing is added, but the pending comment from m_sp is still taken and stored under the
		/// name.
		/// </summary>
		public void AddField(string event_type, string data_type, string name) {
			VRMLDatatype field = NodeFactory.GetField(event_type, data_type, name);
			
			if (field != null) {
				field.predecessor = this;
				if (!Fields.ContainsKey(name)) {
					FieldsAsArrayList.Add(new FieldListEntry(name, field));
				}
				Fields[name] = field;
				VrmlUtil.AddParent(field, this);			
			}
			string comments = m_sp.PopComment();
			if (comments != "") {
				if (Comments == null) {
					Comments = new Hashtable();
				}
				this.Comments[name] = comments;
			}
		}
		/// <summary>
		/// Works like the overload above, but stores value as the field's text as it is given.
		/// </summary>
		public void AddField(string event_type, string data_type, string name, string value) {
			value.Trim();
			VRMLDatatype field = NodeFactory.GetField(event_type, data_type, name);
			
			if (field != null) {
				field.predecessor = this;
				field.FieldString = value;
				if (!Fields.ContainsKey(name)) {
					FieldsAsArrayList.Add(new FieldListEntry(name, field));
				}
				Fields[name] = field;
				VrmlUtil.AddParent(field, this);
			}
			string comments = m_sp.PopComment();
			if (comments != "") {
				if (Comments == null) {
					Comments = new Hashtable();
				}
			    this.Comments[name] = comments;
			}
		}
		/// <summary>
		/// Reads a field declaration with its value from text. An IS value binds the field through
		/// AddIs and returns at once, without taking a pending comment. Node-typed fields are built
		/// from the parser, trying built-in node types first and then prototypes from World and
		/// Universe. Other types parse their own value.
		/// </summary>
		public void AddField(string event_type, string data_type, string name, StringParser sp) {
			VRMLDatatype node = null;
			if (sp.TestNextIdentifier() == "IS") {
				sp.NextIdentifier();
				node = AddIs(name, sp.NextIdentifier());
				if (!Fields.ContainsKey(name)) {
					FieldsAsArrayList.Add(new FieldListEntry(name, node));
				}
				Fields[name] = node;
				VrmlUtil.AddParent(node, this);
				return;
			}
			node = NodeFactory.GetField(event_type, data_type, name);
			if (node != null) {
				if ((node.VrmlDatatype & VrmlDef.MFNode) == VrmlDef.MFNode) {
					MFNode mfnode = new MFNode("mfnode", name);
					// An MFNode value takes one of three forms: a bracketed list, a USE reference
					// added as the only element, or a single node.
					if (sp.TestNextIdentifier() == "[") {
						mfnode.nodelist.Clear();
						mfnode.AddNodes2(sp, this, World);								
					} else if (sp.TestNextIdentifier() == "USE") {
						sp.NextIdentifier();
						string use = sp.NextIdentifier();
						mfnode.nodelist.Clear();
						SFNode n = NodeFactory.GetNodeReference(use, this);
						if (n != null) {
							VrmlUtil.AddParent(mfnode, this);
						}
						mfnode.nodelist.Add(n);
					} else {
						// Here the MFNode content is a single node, starting with its type name.
						mfnode.FromStringParser(sp.NextIdentifier(), sp, this, World);
					}
					// The new MFNode replaces the factory field, so the factory field's access
					// flags are copied onto it.
					mfnode.field = node.field;
					mfnode.eventIn = node.eventIn;
					mfnode.eventOut = node.eventOut;
					node = mfnode;
				} else if ((node.VrmlDatatype & VrmlDef.SFNode) == VrmlDef.SFNode) {
					// The next token is only peeked, and it is consumed only when a built-in node
					// type matches; otherwise prototypes are tried under the same name.
					SFNode n = NodeFactory.GetNode(sp.TestNextIdentifier(), this, World);
					if (n != null) {
						sp.NextIdentifier();
						n.ReadFields(sp);
						n.field = node.field;
						n.eventIn = node.eventIn;
						n.eventOut = node.eventOut;
						node = n;
					} else {
						ProtoType proto = null;
						string nodeid = sp.TestNextIdentifier();
						if (World != null) {
							if (World.Protos.ContainsKey(nodeid)) {
								proto = new ProtoType((ProtoType)World.Protos[nodeid]);
							} else if (World.ExternProtos.ContainsKey(nodeid)) {
								proto = new ExternProtoType((ExternProtoType)World.ExternProtos[nodeid]);
							}
						}
						if (proto == null && Universe != null) {
							if (Universe.Protos.ContainsKey(nodeid)) {
								proto = new ProtoType((ProtoType)Universe.Protos[nodeid]);
							} else if (Universe.ExternProtos.ContainsKey(nodeid)) {
								proto = new ExternProtoType((ExternProtoType)Universe.ExternProtos[nodeid]);
							}
						}
						if (proto != null) {
							sp.NextIdentifier();
							proto.ReadFields(sp);
							node = proto;
						} else {
							// When no node type or prototype matches, the field parses its value
							// itself, starting at the unconsumed token.
							node.FromStringParser(sp);
						}
					}
				} else {
					node.FromStringParser(sp);
				}
								
				if (!Fields.ContainsKey(name)) {
					FieldsAsArrayList.Add(new FieldListEntry(name, node));
				} else if (node.field) {
					int index = -1;					
					int lIndex = -1;
					foreach (FieldListEntry fList in FieldsAsArrayList) {
						lIndex++;
						if (fList.Key == name) {
							index = lIndex;
						}
					}
					if (index >= 0) {
						((FieldListEntry)FieldsAsArrayList[index]).Value = node;			
					}
				}
				Fields[name] = node;

				node.predecessor = this;

				string comments = m_sp.PopComment();
				if (comments != "") {
					if (Comments == null) {
						Comments = new Hashtable();
					}
					this.Comments[name] = comments;
				}
			}
			if (node != null) {
				node.predecessor = this;
			}
		}
		/// <summary>
		/// Reads an instance body in braces. A name that is declared gets its value, "ROUTE" stores
		/// a link, and other tokens are skipped. Any exception stops reading at that point and is
		/// reported in the error list, but the list/table sync at the end still runs.
		/// </summary>
		public override void ReadFields(StringParser sp) {
			// Used as a set: it records which field names this instance assigned, so their Changed
			// flags can be restored after CorrectIsStatement clears them.
			Hashtable readedFields = new Hashtable();			
			try {                
				// A comment in front of the instance is stored under the key "0", and a longer
				// text wins as in AddComment.
				string comments = sp.PopComment();
				if (comments != "") {
					if (Comments == null) {
						Comments = new Hashtable();
					}
					if (Comments.ContainsKey("0")) {
						if (Comments["0"].ToString().Length < comments.Length) {
							Comments["0"] = comments;
						}
					} else {
						Comments["0"] = comments;
					}
				}
				
				string nextid = sp.NextIdentifier();
				if (nextid == "{") {
					nextid = sp.NextIdentifier();
					// Reading stops at the closing brace, at an empty token, or at the end of
					// input.
					while ((nextid != "}") && (nextid != "") && !sp.IsEnd()) {
						if (this.Fields.Contains(nextid)) {
							readedFields[nextid] = null;
							VRMLDatatype node = (VRMLDatatype)this.Fields[nextid];
							node.Changed = true;
							if (sp.TestNextIdentifier() == "IS") {
								sp.NextIdentifier();
								node = this.AddIs(nextid, sp.NextIdentifier());
								this.Fields[nextid] = node;
								VrmlUtil.AddParent(node, this);
							} else if (sp.TestNextIdentifier() == "USE") {
								sp.NextIdentifier();
								string use_id = sp.NextIdentifier();
								node = NodeFactory.GetNodeReference(use_id, this);
								this.Fields[nextid] = node;
								VrmlUtil.AddParent(node, this);
							} else if (node.NoFields == 0) {
								if (((node.VrmlDatatype & VrmlDef.SFNode) == VrmlDef.SFNode) && ((node.VrmlDatatype & VrmlDef.MFNode) != VrmlDef.MFNode)) {
									string defname = "";
									if (sp.TestNextIdentifier() == "DEF") {
										sp.NextIdentifier();
										defname = sp.NextIdentifier();
									}
									string nodeid = sp.NextIdentifier();
									SFNode newnode = NodeFactory.GetNode(nodeid, this, World);
									if (newnode == null && World != null) {
										// In this else-if chain, when a name appears in both
										// Protos and ExternProtos, the extern prototype is the one
										// kept.
										if (World.Protos.ContainsKey(nodeid)) {
											newnode = new ProtoType((ProtoType)World.Protos[nodeid]);
										} if (World.ExternProtos.ContainsKey(nodeid)) {
											newnode = new ExternProtoType((ExternProtoType)World.ExternProtos[nodeid]);
										}
									}
									if (newnode == null && Universe != null) {
										if (Universe.Protos.ContainsKey(nodeid)) {
											newnode = new ProtoType((ProtoType)Universe.Protos[nodeid]);
										} if (Universe.ExternProtos.ContainsKey(nodeid)) {
											newnode = new ExternProtoType((ExternProtoType)Universe.ExternProtos[nodeid]);
										}
									}
									// The DEF name goes into the local tables of this node, World
									// and Universe before the node's body is read, and is stored
									// even when no node type matched.
									if(defname != ""){
										localDefinitions[defname] = newnode;
										if(World != null){
											World.localDefinitions[defname] = newnode;
										}
										if(Universe != null){
											Universe.localDefinitions[defname] = newnode;
										}
									}
									if (newnode != null) {											
										newnode.ReadFields(sp);
										if(defname != ""){
											newnode.DefName = defname;
											// Definitions is filled only after the node has been
											// read, and World is used here without the null test
											// made above.
											if(World.Definitions == null){
												World.Definitions = new Hashtable();
											}
											World.Definitions[defname] = newnode;
										}
										
										newnode.Changed = true;
										if (!Fields.ContainsKey(nextid)) {
											FieldsAsArrayList.Add(new FieldListEntry(nextid, newnode));
										}
										Fields[nextid] = newnode;
										node = newnode;
									}
								} else if (node.VrmlDatatype == VrmlDef.MFNode) {
									MFNode mfnode = (MFNode)node;
									// Nodes in the list are resolved in the Universe when there is
									// one, otherwise in the World.
									if (Universe != null) {
										mfnode.AddNodes2(sp, this, Universe);
									} else {
										mfnode.AddNodes2(sp, this, World);
									}
								} else {
									node.FromStringParser(sp);
								}
							} else {
								node.FromStringParser(sp);
							}
							AddComments(nextid, m_sp);
						} else if (nextid == "ROUTE") {
							// The middle token is the "TO" keyword and is dropped. Routes are keyed
							// by the source string, and each key holds a list of distinct targets.
							string nodename = sp.NextIdentifier();
							sp.NextIdentifier();
							string eventname = sp.NextIdentifier();								
							if (Routes == null) {
								Routes = new Hashtable();
							}
							if (Routes.Contains(nodename)) {
								RouteEntry re = (RouteEntry)Routes[nodename];
								if (!re.To.Contains(eventname)) {
									re.To.Add(eventname);
								}
							} else {
								RouteEntry re = new RouteEntry();
								re.From = nodename;
								re.To.Add(eventname);
								Routes.Add(nodename, re);
							}
						}
						nextid = sp.NextIdentifier();
					}
				}
				// CorrectIsStatement clears Changed on every interface field, so the loop below
				// marks again only the fields read here; if an instance set only "size", then only
				// "size" ends up changed.
				CorrectIsStatement();

				IDictionaryEnumerator fnum = this.Fields.GetEnumerator();

                while (fnum.MoveNext()) {
					if (readedFields.Contains(fnum.Key)) {
						VRMLDatatype n = (VRMLDatatype)fnum.Value;
						if (n != null) {
							n.Changed = true;
						}
					}
				}
			} catch (Exception e) {
				ErrorView.Exemplar.AddError("ProtoType.ReadFields", e.ToString());
			}
			// Outside the try block, each list entry is pointed at the table's current object. IS,
			// USE and node values above replace entries only in Fields.
			foreach (FieldListEntry fl in FieldsAsArrayList) {
				if (Fields.ContainsKey(fl.Key)) {
					VRMLDatatype value = (VRMLDatatype)Fields[fl.Key];
					if (fl.Value != value) {
						fl.Value = value;
                    }
				}
			}
		}
		public override Hashtable ToCollection() {
			return Fields;
		}
		
		/// <summary>
		/// A shallow copy: a new table holding the same field objects.
		/// </summary>
		public Hashtable ToCollectionCopy() {
			Hashtable copy = new Hashtable();
			foreach (DictionaryEntry de in Fields) {
				copy.Add(de.Key, de.Value);
			}
			return copy;
		}
		/// <summary>
		/// Every list entry with this name is updated. If the name is not in the list, it is added
		/// to the table only, so ToArrayList will not show it.
		/// </summary>
		public void SetField(string name, VRMLDatatype field) {
			for (int i = 0; i < FieldsAsArrayList.Count; i++) {
				FieldListEntry fl = (FieldListEntry)FieldsAsArrayList[i];
				if (fl.Key == name) {
					fl.Value = field;
				}
			}
			Fields[name] = field;
			VrmlUtil.AddParent(field, this);
		}
		/// <summary>
		/// The copy constructor clones the fields and binds the re-read body to those clones.
		/// </summary>
		public override VRMLDatatype FieldClone() {
			return new ProtoType(this);
		}
		/// <summary>
		/// Lists one line per field in the table's own order, giving type, data type, name and
		/// value text, between " [" and "]".
		/// </summary>
		public string DebugString() {
			IDictionaryEnumerator fieldEnum = this.Fields.GetEnumerator();
			string text = " [\n";

			while (fieldEnum.MoveNext()) {
				VRMLDatatype node = (VRMLDatatype)fieldEnum.Value;
				text = text + node.Type + " " + node.DataType + " " + fieldEnum.Key.ToString() + " " + node.FieldString + "\n";
			}
			text = text + "]\n";
			return text;
		}
		/// <summary>
		/// Finds the first list entry with this name that holds a node. For an MFNode the subnode
		/// is appended to its list; for an SFNode it replaces the value in both the list and the
		/// table. Returns 0 on success and -1 when no such entry exists.
		/// </summary>
		public override long AddSubNode(SFNode subNode, string subNodeName) {
			subNode.Changed = true;
			foreach (FieldListEntry fl in FieldsAsArrayList) {
				if (fl.Key == subNodeName) {
					if (fl.Value is MFNode) {
						MFNode mf = (MFNode)fl.Value;
						mf.nodelist.Add(subNode);
						VrmlUtil.AddParent(subNode, mf);
						fl.Value.Changed = true;
						return 0;
					} else if (fl.Value is SFNode) {
						fl.Value = subNode;
						Fields[fl.Key] = subNode;
						VrmlUtil.AddParent(subNode, this);
						return 0;
					}
				}
			}
			return -1;
		}
		public override ArrayList ToArrayList() {
			return FieldsAsArrayList;
		}
		public ProtoType(SFNode predecessor, ParentNode World, string name)
			: base(predecessor, World) {
			this.name = name;
			proto_init();
		}
		
		public ProtoType(SFNode predecessor, ParentNode World) : base(predecessor, World) {
			proto_init();
		}

		/// <summary>
		/// Unlike the other constructors this one does not call proto_init, so only Fields is
		/// created here.
		/// </summary>
		public ProtoType(string name) : base(name) {
			Fields = new Hashtable();
		}

	}
}
