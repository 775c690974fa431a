/*
 * Writes a scene graph out as VRML 2.0 text. Each public Write method sets the culture and the
 * mode flags, opens the shared writer sw, writes the VRML header line and calls Start, the base
 * traversal, which reaches the overridden callbacks below for extern prototypes, prototypes, nodes
 * and routes. Those callbacks append to sw, so sw must be open before Start runs; the writer is
 * flushed and closed afterwards. OnNode, WriteNode and OnScript recurse into child nodes and share
 * the DefinedNodes table, so a node met again after its DEF is written as USE. Because sw and the
 * flags are instance fields, one instance can run only one export at a time.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Gardanor.X3d;
namespace Gardanor.X3d {
	public class Exporter:Traverser  {

        /// <summary>
        /// Writer every callback appends to; each public Write method assigns it before calling
        /// Start.
        /// </summary>
        protected StreamWriter sw;
        /// <summary>
        /// When true, WriteNode writes each Inline node as a Group holding the inline's own
        /// implementation instead of the Inline node itself.
        /// </summary>
        protected bool ResolveInlines;
        /// <summary>
        /// While true, the used/unused filters in OnExternPrototype and the WriteOnlyIfUsed check
        /// in OnPrototype are skipped, so every prototype whose interface is shown gets written;
        /// the SceneExporter file writers set it false.
        /// </summary>
        protected bool TemporaryFile = true;
        /// <summary>
        /// When true, nodes with no DEF name of their own, or whose name already belongs to another
        /// node, get DEF UniqueName; OnPrototype switches it off while writing field defaults and
        /// restores it.
        /// </summary>
        public bool DefsForAllNodes = true;
		/// <summary>
		/// Nesting depth raised and lowered around child writes; IndentString does not read it.
		/// </summary>
		public int indent;
		protected SFNode oldNode;
        /// <summary>
        /// When true, nodes are wrapped in a Group together with a TouchSensor named _TSens plus
        /// the node's UniqueName, so pointer activity on the node's geometry can be picked up by
        /// that sensor.
        /// </summary>
        protected bool WithTouch;
        /// <summary>
        /// When true and TemporaryFile is false, extern prototypes not marked used are left out of
        /// the output.
        /// </summary>
        public bool SaveOnlyUsedExternPrototypes;
		public Exporter(SceneGraph scene):base(scene) {
			
		}
     

        /// <summary>
        /// Writes the scene with touch wrappers, then appends the text of headerfilename after the
        /// scene body, because the header is written only after Start returns.
        /// </summary>
        public void WriteVrmlWithTouchAndHeader(string headerfilename, string filename)
        {
            // Sets the thread culture so culture-sensitive number formatting uses a period as the
            // decimal separator, as VRML text requires.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-us");
            TemporaryFile = true;
            WithTouch = true;
            try
            {
                FileStream f = new FileStream(headerfilename, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(f);
                String header = sr.ReadToEnd();

                FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(fs);
                sw.Write("#VRML V2.0 utf8\r\n");

                indent = 0;
                Start();
                sw.Write(header);
                sw.Flush();
                sw.Close();


			}
            catch 
            {

            }
            
            
		
		}


        /// <summary>
        /// Same as WriteVrmlWithTouchAndHeader without touch wrappers; WithTouch is reset
        /// explicitly because an earlier call on this instance may have left it true.
        /// </summary>
        public void WriteVrmlWithHeader(string headerfilename, string filename)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-us");
            TemporaryFile = true;
            FileStream f = new FileStream(headerfilename, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(f);
            String header = sr.ReadToEnd();

            FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            sw = new StreamWriter(fs);
            sw.Write("#VRML V2.0 utf8\r\n");

            // The comparison is on the whole string, so only a call with exactly this name and no
            // directory part adds the Layer2D definition, and only when the scene has no extern
            // prototype of that name.
            if (filename == "tvrcTemp.wrl" && !scene.ExternProtos.ContainsKey("Layer2D"))
            {//nur fr spter hinzugelegte externe prototypen
                sw.WriteLine(BlaxxiNodes.GetNodeDef("Layer2D"));

            };


            indent = 0;
            WithTouch = false;
            Start();
            sw.Write(header);
            sw.Flush();
            sw.Close();

        }


        /// <summary>
        /// Copies the text of the scene's source file scene.VrmlFile into filename unchanged,
        /// without traversing the scene graph.
        /// </summary>
        public void CopyVrmlWithHeader(string headerfilename, string filename)
        {
            FileStream f = new FileStream(headerfilename, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(f);
            sr.ReadToEnd();

            FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            sw = new StreamWriter(fs);


            f = new FileStream(this.scene.VrmlFile, FileMode.Open, FileAccess.Read);
           sr = new StreamReader(f);


            sw.Write(sr.ReadToEnd());
            sw.Flush();
            sw.Close();

        }


		/// <summary>
		/// TemporaryFile is not touched here, so it keeps its last value, which is true on a new
		/// instance.
		/// </summary>
		public void WriteVrmlWithTouch(string filename) {
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-us");
			WithTouch = true;
			FileStream fs = new FileStream(filename,FileMode.Create,FileAccess.Write);
			
			sw = new StreamWriter(fs);
			sw.Write("#VRML V2.0 utf8\r\n");
			
			indent = 0;
			Start();
			sw.Flush();
			sw.Close();
		}
      

       
        /// <summary>
        /// Writes one EXTERNPROTO declaration: optional info comment, the original interface fields
        /// in brackets, then the URL list. Before that it may skip the prototype entirely, or emit
        /// a predefined definition text instead.
        /// </summary>
        protected override void OnExternPrototype(ExternProtoType eProtoType)
        {
           

            // Comment slot "0" holds node information; a prototype whose interface is hidden is
            // never written, and one marked WriteOnlyIfUsed is dropped from non-temporary files
            // unless used.
            if (eProtoType.Comments != null && eProtoType.Comments.Contains("0"))
            {
                NodeInfo ni = new NodeInfo((string)eProtoType.Comments["0"]);
                if (!ni.ShowInterface) return;
                if (!TemporaryFile && ni.WriteOnlyIfUsed && !eProtoType.used) return;
            };

            // Only in non-temporary files: prototypes whose names start with tvrc, plus
            // MouseSensor and DeviceSensor, are written only when used, and
            // SaveOnlyUsedExternPrototypes drops every unused prototype.
            if (!TemporaryFile)
            {

                if (eProtoType.Name.StartsWith("tvrc") || 
                     eProtoType.Name == "MouseSensor" ||
                     eProtoType.Name == "DeviceSensor")
                {
                    if (!eProtoType.used) return;
                };

                if (!eProtoType.used && this.SaveOnlyUsedExternPrototypes) return;

            };

            // Names recognised by BlaxxiNodes are written with their stored definition text, so
            // the interface and info comments below are not produced for them.
            if (BlaxxiNodes.IsBlaxxiNode(eProtoType.Name))
            {
                sw.Write(BlaxxiNodes.GetNodeDef(eProtoType.Name));
                return;
            };

            string info=VrmlUtil.GetInfoString(eProtoType);
            
            if(info.Trim(' ')!="") {
                // Turns each line of the info into a comment line; with Environment.NewLine as
                // \r\n, "a\r\nb\r\n" becomes "a\r\n#@b\r\n#@", and the Substring drops the
                // trailing "#@" left after the final newline.
                info = info.Replace(Environment.NewLine, Environment.NewLine+"#@");
                info=info.Substring(0,info.Length-2);
				sw.WriteLine();
				sw.WriteLine("#@ "+info);
			}
		
			sw.Write(IndentString+"EXTERNPROTO "+eProtoType.Name+" [\n");
			// Only OrigFields are listed, that is, the interface as declared, not fields added to
			// the prototype object later.
			foreach (VRMLDatatype vrmlField in eProtoType.OrigFields) {
				if(vrmlField!=null) {
					info=VrmlUtil.GetInfoString(eProtoType,vrmlField.Name);
					if(info!="") {
						info = info.Replace(Environment.NewLine, Environment.NewLine+"#@");
						info=info.Substring(0,info.Length-2);
						sw.WriteLine();
						sw.WriteLine("#@"+info);
					}
					
					// A field whose Type is exposedField and DataType SFFloat, named intensity,
					// gives the line "exposedField SFFloat intensity".
					sw.Write(IndentString+vrmlField.Type+" "+vrmlField.DataType+" "+vrmlField.Name+"\n");
				}	

			}
			sw.Write(IndentString+"]\n");
			
			sw.Write(IndentString+eProtoType.mURL+"\n");
		
		}
        /// <summary>
        /// Writes a full PROTO: info comment, interface with default values, then a body that is
        /// either the stored text representation or the implementation nodes followed by the
        /// prototype's routes.
        /// </summary>
        protected override void OnPrototype(ProtoType protoType)
        {
            // Same visibility rules as for extern prototypes, but without the name-based and
            // SaveOnlyUsedExternPrototypes filters.
            if (protoType.Comments != null && protoType.Comments.Contains("0"))
            {
                NodeInfo ni = new NodeInfo((string)protoType.Comments["0"]);
                if (!ni.ShowInterface) return;
                if (!TemporaryFile && ni.WriteOnlyIfUsed && !protoType.used) return;
            };

            string str = VrmlUtil.GetInfoString(protoType);


            if (str != "")
            {
                // Each continuation line gets the "#@ " prefix; unlike OnExternPrototype nothing
                // is cut from the end.
                str = str.Replace(Environment.NewLine, Environment.NewLine + "#@ ");
                sw.WriteLine("#@ " + str);
            }

            sw.Write(IndentString + "PROTO " + protoType.Name + " [\n");

            indent++;
            foreach (FieldListEntry de in protoType.FieldsAsArrayList)
            {
                if (de.Value != null)
                {
                    VRMLDatatype field = de.Value;

                    str = VrmlUtil.GetInfoString(protoType, de.Key);
                    if (str != "")
                    {
                        str = str.Replace(Environment.NewLine, Environment.NewLine + "#@ ");
                        sw.WriteLine("#@ " + str);
                    }
                    string strType;
                    // A field counts as node-typed when it carries all SFNode bits, and is
                    // declared MFNode if it also carries all MFNode bits.
                    if ((field.VrmlDatatype & VrmlDef.SFNode) == VrmlDef.SFNode)
                    {
                        strType = "SFNode";

                        if ((field.VrmlDatatype & VrmlDef.MFNode) == VrmlDef.MFNode) strType = "MFNode";

                        sw.Write(IndentString + field.Type + " " + strType + " " + de.Key + "\n");

                        // Only fields (not events) have a default node to write. Its DEF name is
                        // blanked and DefsForAllNodes is switched off so no DEF is written and
                        // DefinedNodes is not filled from a default value; both are restored
                        // afterwards so later nodes keep their names.
                        if (field.field)
                        {
                            string OldDefName = ((SFNode)field).DefName;
                            ((SFNode)field).DefName = "";
                            bool bOldDefsForAllNodes = this.DefsForAllNodes;
                            this.DefsForAllNodes = false;
                            this.OnNode((SFNode)field);
                            ((SFNode)field).DefName = OldDefName;
                            this.DefsForAllNodes = bOldDefsForAllNodes;
                        }
                    }
                    else
                    {
                        if (field.field)
                        {
                            sw.Write(IndentString + field.Type + " " + field.DataType + " " + de.Key + " ");
                            sw.Write(field.FieldString);
                            sw.Write("\n");
                        }
                        else
                        {
                            sw.Write(IndentString + field.Type + " " + field.DataType + " " + de.Key + "\n");
                        }
                    }
                }
            }
            indent--;
            sw.Write(IndentString + " ]\n");
            sw.Write(IndentString + " {\n");
            
            // A non-empty text representation is written verbatim and replaces the node-by-node
            // body.
            if (protoType.StringRepraesentation != "")
            {
                sw.Write(protoType.StringRepraesentation);
            }
            else
            {

                // If writing the body throws, the exception is caught so the closing brace below
                // is still written.
                try
                {
                    ProtoType pImpl = protoType;
                    // With no implementation nodes, a new ProtoType is built from this one and its
                    // implementation is written instead.
                    if (protoType.implementation.Count == 0)
                    { //kommt nur hier vor, wenn ein Prototyp als Node instanziert wurde
                        pImpl = new ProtoType(protoType);
                    };
                    if (pImpl == null) sw.WriteLine("#proto pImpl==null");
                    if (pImpl.implementation == null) sw.WriteLine("#proto pImpl.implementation==null");

                    // Implementation nodes go through OnNode, so they get the same DEF/USE
                    // handling and touch wrapping as scene nodes.
                    foreach (SFNode sf in pImpl.implementation)
                        OnNode(sf);


                    if (protoType.Routes != null)
                    {
                        foreach (DictionaryEntry de in protoType.Routes)
                        {
                            RouteEntry re = (RouteEntry)de.Value;
                            sw.Write(IndentString + re.AsVrmlString() + "\n");
                        };
                    };
                }
                catch (Exception)
                {
                }
            };
            sw.Write(IndentString + " }\n");
        }


		
		/// <summary>
		/// Writes a Script node: DEF name, interface fields with values, mustEvaluate and
		/// directOutput when changed, and the script source as a quoted url value.
		/// </summary>
		protected void OnScript(Script scriptNode) {
         
			sw.Write(this.IndentString);
			if(scriptNode.DefName!="") {
				sw.Write("DEF "+scriptNode.DefName+" ");
				// Registering the script lets later node fields refer to it with USE.
				this.DefinedNodes[scriptNode.DefName]=scriptNode;
					
			}
			if(scriptNode.DefName=="myMouseScript") sw.Write("# ... \n");

			sw.Write("Script {\n");
			indent++;
			// ToArrayList may return null, in which case no interface fields are written.
			ArrayList alist = scriptNode.ToArrayList();
			if(alist!=null)
				foreach (FieldListEntry de in alist) {
					VRMLDatatype field=null;
					try { field= de.Value; } catch(Exception){};

					if(field!=null) {

						
						string info;
						// Field info is written as a comment block built by NodeInfo before the
						// field itself.
						info = VrmlUtil.GetInfoString(scriptNode,de.Key);
						if(info!="") {
							sw.WriteLine();
							sw.Write(new NodeInfo(info).GetCommentString());
						}
						

                        bool processed = false;
						if((field.VrmlDatatype & VrmlDef.SFNode)!=0) {
							SFNode sfNode=(SFNode)field;

                            // A node value already DEF'd elsewhere in the file is written as a USE
                            // reference instead of being repeated.
                            if (sfNode.DefName != null && sfNode.DefName != "" && sfNode.DefName != " " && DefinedNodes.Contains(sfNode.DefName))
                            {
									sw.Write(IndentString+sfNode.Type+" SFNode "+de.Key+" USE "+sfNode.DefName+"\n");
									processed=true;
							} else {
                               
								// The exact runtime class decides the form: a bare SFNode field is
								// written as NULL (events get no value), an MFNode is declared
								// and, if it is a field, followed by its children in brackets.
								if(sfNode.GetType().ToString()=="Gardanor.X3d.SFNode") {
									if(field.field)
										sw.Write(IndentString+sfNode.Type+" SFNode "+de.Key+" NULL \n");											
									else sw.Write(IndentString+sfNode.Type+" SFNode "+de.Key+"\n");
								} else if(sfNode.GetType().ToString()=="Gardanor.X3d.MFNode") {
									sw.Write(IndentString+sfNode.Type+" MFNode "+de.Key+"\n");
									if(field.field) {
										MFNode mfNode=(MFNode)sfNode;

										sw.Write(" [\n");
										foreach(SFNode node in mfNode.nodelist) {
											this.indent++;
											this.WriteNode(node);
											this.indent--;
										}
										sw.Write(IndentString+" ]\n");
									}
								} else {
									// Any other node class is written only by its node name with
									// an empty body, so its own field values are not written here;
									// an empty Type falls back to "field".
									string tp=sfNode.Type;
									if(tp=="")tp="field";
									sw.Write(IndentString+tp+" SFNode "+de.Key+" "+sfNode.Name+" { } \n");

								}
								processed = true;
							}
						}
                        // Value fields with an empty Type are not written.
                        if (!processed && field.Type != "")
                        {
                            if (field.field)
                            {
                                sw.Write(IndentString + field.Type + " " + field.DataType + " " + de.Key + " ");
                                sw.Write(field.FieldString);
                                sw.Write("\n");
                            }
                            else
                            {
                                sw.Write(IndentString + field.Type + " " + field.DataType + " " + de.Key + "\n");
                            }
                        }
					}
					
				
				}
			// These two flags are written only when changed from their defaults.
			if(scriptNode.mustEvaluate.Changed) 
				sw.Write(IndentString+" mustEvaluate "+scriptNode.mustEvaluate.FieldString+"\n");

			if(scriptNode.directOutput.Changed)
				sw.Write(IndentString+" directOutput "+scriptNode.directOutput.FieldString+"\n");

			// Unchanged scripts are written from the stored source m_script; changed ones are
			// rebuilt from the Functions table, whose Hashtable enumeration order is not defined,
			// so functions may appear in any order.
			if(!(scriptNode.FuncImpChanged)) {
				sw.Write(IndentString+" url \""+scriptNode.m_script_type+" ");
				sw.Write(scriptNode.m_script);
				sw.Write("\"\n");
			} else {//nach Functions aufgeschlüsselt
				sw.Write(IndentString+" url \""+scriptNode.m_script_type+" ");
				foreach (DictionaryEntry de in scriptNode.Functions) {
					FuncImpl func = (FuncImpl) de.Value;
 
					sw.WriteLine();
                    sw.WriteLine();
					sw.Write(IndentString+" function "+func.name+"("+func.parameters+") {");
					sw.Write(func.body+" } \n"); 
				};
				sw.WriteLine(" \"");
			};

			indent--;
			sw.Write(IndentString+" }\n");

		}

		/// <summary>
		/// Writes every route that IsValid reports valid against the scene; others are silently
		/// left out.
		/// </summary>
		protected override void OnRoutes(Hashtable Routes) {
			
			foreach (DictionaryEntry de in Routes) {
				RouteEntry re = (RouteEntry) de.Value;
                if(re.IsValid(scene))
				    sw.Write(IndentString+re.AsVrmlString()+"\n");
			};
		}

	
		/// <summary>
		/// Entry point for each node reached by the traversal. Scripts go to OnScript; with
		/// WithTouch, any other node except a Transform is wrapped in a Group with a TouchSensor
		/// here, since Transforms get their wrapper inside WriteNode.
		/// </summary>
		protected override  void OnNode(SFNode sfnode) {
			if(sfnode==null) return;

			if(sfnode.VrmlDatatype==VrmlDef.Script) {//behandle den Scriptknoten spezifisch
				OnScript((Script)sfnode);
				return;
			};
            if (sfnode.VrmlDatatype != VrmlDef.Transform && WithTouch)
            {
                sw.Write("DEF _TSens" + sfnode.UniqueName + "G Group { \n children [\n");
            }

			indent++;
				WriteNode(sfnode);
			indent--;

            if (sfnode.VrmlDatatype != VrmlDef.Transform && WithTouch)
            {
                sw.Write("DEF _TSens" + sfnode.UniqueName + " TouchSensor { } ] }\n");
            }

			oldNode=sfnode;
		}
		/// <summary>
		/// Writes one node recursively: DEF/USE header, then either MFNode children, a resolved
		/// Inline, or the node's fields, then the closing bracket or brace.
		/// </summary>
		protected  void WriteNode(SFNode sfnode) {
			if(sfnode==null) return;
			
			indent++;
				if(sfnode.VrmlDatatype==VrmlDef.Script) {//behandle den Scriptknoten spezifisch
					OnScript((Script)sfnode);
					return;
				};

				// Transforms are wrapped only on their first appearance; a node already in
				// DefinedNodes is written as USE below, so that early return never leaves a
				// wrapper open.
				bool touchWrapper=sfnode.VrmlDatatype==VrmlDef.Transform && !DefinedNodes.Contains(sfnode.DefName) && WithTouch;
				if(touchWrapper) {
					sw.Write("DEF _TSens"+sfnode.UniqueName+"G Group { \n children [\n");
				}
														
				sw.Write(this.IndentString);
				// With a DEF name: the same object already defined gives USE; a different object
				// under the same name gets DEF UniqueName instead (only with DefsForAllNodes), so
				// the name stays unique in the file; a new name is written and registered.
				if(sfnode.DefName!="") {
					if(DefinedNodes.Contains(sfnode.DefName)){//wurde der Knoten schon definiert?
						if((SFNode) DefinedNodes[sfnode.DefName]==sfnode) {
							sw.Write("USE "+sfnode.DefName+" \n");
							return;
						}  else {
								if(sfnode.VrmlDatatype!=VrmlDef.MFNode && this.DefsForAllNodes) //Dummy Def um alle Nodes usen zu können)
									sw.Write("DEF "+sfnode.UniqueName+" ");
						}
					} else {
						sw.Write("DEF "+sfnode.DefName+" ");
						DefinedNodes[sfnode.DefName]=sfnode;
					};
				} else {
					// Nameless nodes get DEF UniqueName only with DefsForAllNodes and are not
					// registered; MFNode lists never get a DEF.
					if(sfnode.VrmlDatatype!=VrmlDef.MFNode && this.DefsForAllNodes)
						sw.Write("DEF "+sfnode.UniqueName+" ");
				};

                
				if(sfnode.VrmlDatatype==VrmlDef.MFNode) {
					MFNode mfnode=(MFNode) sfnode;
					sw.Write(" [\n");
					foreach(SFNode node in mfnode.nodelist) {
						this.indent++;
						this.WriteNode(node);
						this.indent--;
					}
				} else {
					// A resolved Inline is written as a Group whose children list is closed below
					// with "]" before the node's closing brace.
					if(sfnode.VrmlDatatype==VrmlDef.Inline && this.ResolveInlines) {
						sw.Write(" Group{\nchildren [\n");
					} else {
					// A node of plain SFNode type is an empty slot: NULL for a field, nothing for
					// an event; it returns before any closing brace is written.
					if(sfnode.VrmlDatatype==VrmlDef.SFNode) {
						if(sfnode.field) 										
							sw.Write(" NULL \n"); 
						else sw.Write("\n");
						indent--;
						return;
					}
					else 
						sw.Write(" "+sfnode.Name+"{\n");
                     
					}
                 
					if(sfnode.VrmlDatatype==VrmlDef.Inline && this.ResolveInlines) {
						Inline inline=(Inline) sfnode;
						// The inline's implementation is read on demand before its nodes are
						// written.
						if(!inline.IsReadImplementation)
							inline.ReadImplementation();
						foreach(SFNode node in inline.implementation) {
							this.indent++;
							this.WriteNode(node);
							this.indent--;
						}
						sw.Write(IndentString+"]\n");
					} else {
						foreach (FieldListEntry de in sfnode.ToArrayList()) {
							if(de!=null) {
								VRMLDatatype field = de.Value;
								if(field!=null)  {
									// Inside a prototype body, a field linked to an interface
									// field is written as "key IS name" instead of a value.
									if(sfnode.isSource!=null && sfnode.isSource.Contains(de.Key)) {

										sw.WriteLine(this.IndentString+de.Key.ToString()+" IS "+sfnode.isSource[de.Key].ToString());
									
									}

									else if(field.VrmlDatatype!=VrmlDef.SFNode)
										if(field.Changed || (field.VrmlDatatype & VrmlDef.SFNode)!=0) {//wurde der Wert verändert?
									
											// Value fields are written only when changed; events
											// have no value and are skipped.
											if((field.VrmlDatatype & VrmlDef.SFNode)==0) {
				
												if(field.field) {
													// For an extern prototype instance, only fields
													// present in its original interface are written,
													// since other names would not be declared in the
													// EXTERNPROTO.
													if(sfnode.VrmlDatatype==VrmlDef.ExternProtoType) {
														ExternProtoType ep=(ExternProtoType) sfnode;
														Hashtable origFieldNames=new Hashtable();
														foreach(VRMLDatatype origField in ep.OrigFields) {
															if(origField!=null) origFieldNames[origField.Name]=1;
														};

														if(origFieldNames.Contains(de.Key.ToString())) {//wurde das feld im original interface definiert?
															sw.Write(this.IndentString+de.Key.ToString()+" ");
															field.WriteFieldstringToStream(sw);
															sw.Write("\n");
														}
													}
													else {
														sw.Write(this.IndentString+de.Key.ToString()+" ");
														field.WriteFieldstringToStream(sw);
														sw.Write("\n");
													}
												}
											} else if(field.DataType=="MFNode") {//schreibe alle Informationen in die Fields, deren Felder explizite MFNodes sind
												// List fields are written only when changed;
												// addChildren and removeChildren are excluded by
												// name.
												if(field.field && field.Changed && de.Key.ToString()!="addChildren" && de.Key.ToString()!="removeChildren") {
													sw.Write(this.IndentString+de.Key.ToString()+"\n");
													this.WriteNode((SFNode) field);
												}
											} else if(field.Changed ) { //schreibe die Information in alle Felder, die auf dem Node beruhen
												// Single node fields such as child nodes are written
												// as the field name followed by the nested node.
												sw.Write(this.IndentString+de.Key.ToString()+"\n");
												this.WriteNode((SFNode) field);
											}
										}
								}
							}
						}
					}
				}

				// MFNode lists close with "]", every other node with "}".
				if(sfnode.VrmlDatatype==VrmlDef.MFNode) 
					sw.Write(IndentString+"]\n");
				else
					sw.Write(IndentString+"}\n");

                // Closes the touch wrapper opened for a Transform, which was opened only if its
                // DefName was not yet defined.
                if(touchWrapper) {
					sw.Write("DEF _TSens"+sfnode.UniqueName+" TouchSensor { } ] }\n");
				}


				
			indent--;
		}

		/// <summary>
		/// Always empty, so written lines carry no leading whitespace whatever indent holds.
		/// </summary>
		public string IndentString {	
			get { return ""; }
		}
	}
}
