/*
 * Represents a Script node that holds vrmlscript source, splits it into named functions and runs
 * them through a JScript interpreter. ReadFields, from text or XML, collects user-declared fields
 * and events plus the script text; that text is split into a script type and a body, and
 * extractFunctions then fills Functions. CallFunction uses GetConvertedBody to rewrite a function
 * body so that field names, the event value, print, Browser and Math members refer to the shared
 * JScriptNodeHolder objects. The rewrite is cached in ConvertedFunctions and interpreted, with the
 * holder's current node swapped in for the call and restored afterwards.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using Gardanor.Scripting;

namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for Script node.
	/// </summary>
	public class Script : ProtoType
	{

		public MFString url = null;
		public SFBool directOutput = null;
		public SFBool mustEvaluate = null;
		public ArrayList field_list = null;
		public string m_script = null;
		/// <summary>
		/// Script type prefix, taken from the first token of the script text and replaced each time
		/// that text is parsed.
		/// </summary>
		public new string m_script_type = "vrmlscript:";
		/// <summary>
		/// Maps a function name to its FuncImpl; only the first definition of a name is kept.
		/// </summary>
		public Hashtable Functions = null;
		/// <summary>
		/// Rewritten function bodies by name, filled by GetConvertedBody.
		/// </summary>
		public Hashtable ConvertedFunctions = null;
		/// <summary>
		/// Outcome of the last CallFunction run: the interpreter's result as text, or the error
		/// message.
		/// </summary>
		public new string ExceptionInfo = "";
		/// <summary>
		/// Line of the last JScript error, or 0 when no line is known.
		/// </summary>
		public int ExceptionLineNo = 0;
		public bool FuncImpChanged = false;


		public Script(SFNode predecessor, ParentNode World) :
			base(predecessor, World)
		{
			script_init();
		}

		protected void script_init()
		{
			name = "Script";

			url = new MFString("exposedField", "url", this);

			// init functions of script
			Functions = new Hashtable();
			ConvertedFunctions = new Hashtable();

			// since X3DV 3.0
			directOutput = new SFBool("field", "directOutput", false, this);
			mustEvaluate = new SFBool("field", "mustEvaluate", false, this);

			field_list = new ArrayList();
			VrmlDatatype = VrmlDef.Script;
		}

		// parsing Script node
		public override void ReadFields(StringParser sp)
		{
			// A leading comment is stored under key "0"; if one is already there, the longer of
			// the two is kept.
			string comment = sp.PopComment();
			if (comment != "")
			{
				if (Comments == null)
				{
					Comments = new Hashtable();
				}
				if (Comments.ContainsKey("0"))
				{
					if (Comments["0"].ToString().Length < comment.Length)
					{
						Comments["0"] = comment;
					}
				}
				else
				{
					Comments["0"] = comment;
				}
			}

			string inp = sp.NextIdentifier();

			// Declarations are read until the node's closing brace or the end of the input.
			while ((inp != "}") && !sp.IsEnd())
			{
				try
				{
					if ((inp == "field") || (inp == "exposedField"))
					{
						// handle fields
						string field_type = sp.NextIdentifier();
						string field_name = sp.NextIdentifier();
						AddComments(field_name, sp);
						VRMLDatatype v = null;

						// A declared field's value can be an IS link, a USE of an existing DEF
						// node, a new DEF node, or a literal value that AddField parses.
						if (sp.TestNextIdentifier() == "IS")
						{
							sp.NextIdentifier();
							string isName = sp.NextIdentifier();
							v = AddIs(field_name, isName);

							Fields[field_name] = v;
							FieldsAsArrayList.Add(new FieldListEntry(field_name, v));
						}
						else if (sp.TestNextIdentifier() == "USE")
						{
							sp.NextIdentifier();
							string defname = sp.NextIdentifier();

							v = NodeFactory.GetNodeReference(defname, this);

							VrmlUtil.AddParent(v, this);

							Fields[field_name] = v;
							FieldsAsArrayList.Add(new FieldListEntry(field_name, v));
							// A USE name that resolves to nothing leaves no entry in Fields.
							if (Fields[field_name] == null)
								Fields.Remove(field_name);
						}
						else if (sp.TestNextIdentifier() == "DEF")
						{
							sp.NextIdentifier();
							string newDefName = sp.NextIdentifier();
							string node_type = sp.NextIdentifier();
							SFNode newNode = NodeFactory.GetNode(node_type, this, World);
							// A type that NodeFactory does not know is looked up as a prototype,
							// first in this world and then in Universe, with the internal
							// prototype tried before the external one; a new instance is built
							// from the stored definition.
							if (newNode == null)
							{
								if (World != null)
								{
									if (World.Protos.ContainsKey(node_type))
									{
										newNode = new ProtoType((ProtoType)World.Protos[node_type]);
									}
									else if (World.ExternProtos.ContainsKey(node_type))
									{
										newNode = new ExternProtoType((ExternProtoType)World.ExternProtos[node_type]);
									}
								}
								if ((newNode == null) && (Universe != null))
								{
									if (Universe.Protos.ContainsKey(node_type))
									{
										newNode = new ProtoType((ProtoType)Universe.Protos[node_type]);
									}
									else if (Universe.ExternProtos.ContainsKey(node_type))
									{
										newNode = new ExternProtoType((ExternProtoType)Universe.ExternProtos[node_type]);
									}
								}
							}
							if (newNode != null)
							{
								newNode.DefName = newDefName;
								v = newNode;
								// The new node reads its own fields from the same parser before it
								// is attached to this script.
								newNode.ReadFields(sp);
								VrmlUtil.AddParent(newNode, this);
								Fields[field_name] = newNode;
								FieldsAsArrayList.Add(new FieldListEntry(field_name, newNode));
							}

						}
						else
						{
							AddField(inp, field_type, field_name, sp);
						}
						// Records whether the value was declared as field or exposedField.
						if (v != null)
							v.Type = inp;
					}
					else if ((inp == "eventOut") || (inp == "eventIn"))
					{
						string field_type = sp.NextIdentifier();
						string field_name = sp.NextIdentifier();
						AddComments(field_name, sp);
						// Events carry no initial value, so nothing more is parsed for them.
						AddField(inp, field_type, field_name);
					}
					else if (inp == "url")
					{
						bool multi = false;
						if (sp.TestNextIdentifier() == "[")
						{
							sp.NextIdentifier();
							multi = true;
						}
						// Only the first string of a url list is read. Its outer quotes and
						// whitespace are trimmed; its first identifier becomes m_script_type and
						// the rest becomes the script body.
						string sval = sp.NextIdentifier().TrimStart(new char[] { '\"', ' ', '\n', '\r', '\t' }).TrimEnd(new char[] { '\"', ' ', '\n', '\r', '\t' });

						StringParser sp2 = new StringParser(sval);
						m_script_type = sp2.NextIdentifier();
						m_script = sp2.RestOfString().TrimEnd(new char[] { '\"', ' ', '\n', '\r', '\t' });
						extractFunctions();

						if (multi && (sp.TestNextIdentifier() == "["))
						{
							sp.NextIdentifier();
						}
					}
					else if (inp == "directOutput")
					{
						directOutput.Changed = true;
						// Changed is set first, and FieldString then parses the next token as the
						// value.
						directOutput.FieldString = sp.NextIdentifier();

					}
					else if (inp == "mustEvaluate")
					{
						mustEvaluate.Changed = true;
						mustEvaluate.FieldString = sp.NextIdentifier();

					}
					inp = sp.NextIdentifier();
				}
				catch (Exception e)
				{
					// ignore errors at this point
				}
			}
		}

		/// <summary>
		/// Splits text the same way as the url branch (first identifier as type, rest as body),
		/// then extracts its functions.
		/// </summary>
		private void readScriptInfo(string str)
		{

			StringParser sp2 = new StringParser(str);
			m_script_type = sp2.NextIdentifier();
			m_script = sp2.RestOfString().TrimEnd(new char[] { '\"', ' ', '\n', '\r', '\t' });
			extractFunctions();

		}

		//----------------------------------------------------------------------------------------
		public override void ReadFields(XmlNode xNode)
		{
			XmlNode node2 = xNode.Attributes.GetNamedItem("DEF");
			if (node2 != null)
			{
				DefName = node2.Value;
				if (World != null)
				{
					// The DEF name is registered only if it is not already defined, so the first
					// node with that name keeps it.
					if (!World.Definitions.Contains(node2.Value))
						World.Definitions.Add(node2.Value, this);
				}
			}
			ReadCommonFields(xNode);

			foreach (XmlNode node in xNode.ChildNodes)
			{

				// Only CDATA sections carry script text. With several sections the last one sets
				// m_script and the type, while Functions keeps gathering across them.
				if (node.Name == "#cdata-section")
				{
					readScriptInfo(node.Value);
				}
			}


		}


		public void
		CallInititialize()
		{
			// CallFunction ignores names that are not in Functions, so a script without initialize
			// does nothing here.
			CallFunction("initialize");
		}

		public
		void CallFunction(String funcName, VRMLDatatype value)
		{
			// a little bit hacky
			// actually this should just a onevent callback
			if (Options.Exemplar.GetBool("CallVrmlScripts"))
			{
				// "value" is stored first, so during this call the script sees the new value.
				if (Fields.Contains("value"))
				{
					Fields["value"] = value;
				}
				else
				{
					Fields.Add("value", value);
				}
				CallFunction(funcName);
			}
		}


		public string
		GetConvertedBody(String funcName)
		{
			return GetConvertedBody(funcName, false);
		}

		public String
		GetConvertedBody(String funcName, bool convertNew)
		{
			// The cached rewrite is returned unless convertNew asks for a fresh one.
			if (ConvertedFunctions.Contains(funcName) && !convertNew)
			{
				return (String)ConvertedFunctions[funcName];
			}

			FuncImpl fimpl = (FuncImpl)Functions[funcName];
			StringParser sp = new StringParser(fimpl.body);
			// The function's first parameter is the incoming event value, read like "value".
			string valueParameter = fimpl.parameters.Split(',')[0].Trim();

			String symbol = sp.FirstJSIdentifier(), tmpsym = null;
			// inExecField is 1 inside an indexed field access field[...], 2 inside a call
			// field(...) and 0 otherwise; slash notes a pending '/' so that // comments can be
			// found; recField is 1 while a quoted indexer key is still open.
			int inExecField = 0; int slash = 0;
			int recField = 0;
			StringBuilder result = new StringBuilder();

			while (symbol != "")
			{
				bool isJsIdentifier = false;
				// A quoted string is gathered into one symbol up to its closing quote, so its
				// contents are not rewritten.
				if (symbol == "'")
				{
					tmpsym = sp.NextJSIdentifier();
					while ((tmpsym != "'") && !sp.IsEnd() && (tmpsym != ""))
					{
						symbol += tmpsym;
						tmpsym = sp.NextJSIdentifier();
					}
					symbol += tmpsym;
				}

				// A second '/' in a row starts a line comment, which is copied through with the
				// rest of its line unchanged.
				if (symbol == "/")
				{
					if (slash == 1)
					{
						symbol += sp.RestOfLine() + "\n";
						slash = 0;
					}
					else
					{
						slash = 1;
					}
				}
				else
				{
					slash = 0;
				}

				// a member of the same name (a.v) stays as it is
				if (symbol == valueParameter && (result.Length == 0 || result[result.Length - 1] != '.'))
				{
					symbol = "value";
				}
				isJsIdentifier = true;
				// Keywords map to host expressions: value to the node's current data, print and
				// Browser to the holder, TRUE and FALSE to JavaScript booleans, and new SFNode to
				// the node's CloneNode.
				switch (symbol)
				{
					case "value":
						{

							symbol = "JScriptNodeHolder.TheNode.CurrentData";
							break;
						}
					case "]":
						{
							// Closes the quoted key opened for field[...] unless another "["
							// follows, so a[1] becomes JScriptNodeHolder.TheNode["a[1]"] and
							// a[1][2] keeps the key open until its last bracket.
							if (inExecField == 1)
							{
								sp.SaveStartpos();
								string next = sp.NextJSIdentifier2();
								if (next != "[")
								{
									symbol = "]\"]";
									inExecField = 0;
									recField = 0;
								}
								sp.LoadStartpos();
							}
							break;
						}
					case "print":
						{
							symbol = "JScriptNodeHolder.Print";
							break;
						}
					case ")":
						{
							// Closes the key opened for a field call in the same way, so b(2)
							// becomes JScriptNodeHolder.TheNode["b(2)"].
							if (inExecField == 2)
							{
								symbol = ")\"]";
								inExecField = 0;
								recField = 0;
							}
							break;
						}
					case "Browser":
						{

							symbol = "JScriptNodeHolder.TheBrowser";
							break;
						}
					case "TRUE":
						{

							symbol = "true";
							break;
						}
					case "FALSE":
						{

							symbol = "false";
							break;
						}
					case "new":
						{
							if (sp.TestNextJSIdentifier2() == "SFNode")
							{
								sp.NextJSIdentifier2();
								symbol = " JScriptNodeHolder.TheNode.CloneNode";
							}
							break;
						}
					case "Math":
						{
							// Math members are given a capital first letter, for example Math.sqrt
							// becomes Math.Sqrt and Math.pi becomes Math.PI; members not listed
							// pass through unchanged.
							if (sp.TestNextJSIdentifier() == ".")
							{
								symbol += sp.NextJSIdentifier();
								string mathMember = sp.NextJSIdentifier();
								switch (mathMember)
								{
									case "abs":
										symbol += "Abs";
										break;
									case "acos":
										symbol += "Acos";
										break;
									case "asin":
										symbol += "Asin";
										break;
									case "atan":
										symbol += "Atan";
										break;
									case "atan2":
										symbol += "Atan2";
										break;
									case "ceiling":
										symbol += "Ceiling";
										break;
									case "cos":
										symbol += "Cos";
										break;
									case "cosh":
										symbol += "Cosh";
										break;
									case "e":
										symbol += "E";
										break;
									case "exp":
										symbol += "Exp";
										break;
									case "floor":
										symbol += "Floor";
										break;
									case "log":
										symbol += "Log";
										break;
									case "log10":
										symbol += "Log10";
										break;
									case "max":
										symbol += "Max";
										break;
									case "min":
										symbol += "Min";
										break;
									case "pi":
										symbol += "PI";
										break;
									case "pow":
										symbol += "Pow";
										break;
									case "round":
										symbol += "Round";
										break;
									case "sign":
										symbol += "Sign";
										break;
									case "sin":
										symbol += "Sin";
										break;
									case "sinh":
										symbol += "Sinh";
										break;
									case "sqrt":
										symbol += "Sqrt";
										break;
									case "tan":
										symbol += "Tan";
										break;
									case "tanh":
										symbol += "Tanh";
										break;
									default:
										symbol += mathMember;
										break;
								}
							}
							break;
						}
					default:
						{
							isJsIdentifier = false;
							break;
						}
				}


				// eventOut, eventIn, exposedField Functions?
				bool converted = false;

				// A call to another script function is routed through the node. With arguments,
				// the function name is handed over in CurrentData.
				if (Functions.Contains(symbol))
				{
					// function found
					if (sp.TestNextJSIdentifier2() == "(")
					{
						sp.NextJSIdentifier2();

						// For f(x) the output sets CurrentData to "f" and opens
						// CallFunctionWithParameters(, leaving x to the following tokens; g()
						// becomes CallFunction("g" followed by the consumed closing parenthesis.
						if (sp.TestNextJSIdentifier2() != ")")
						{
							// with parameters!!
							symbol = " JScriptNodeHolder.TheNode.CurrentData=\"" + symbol + "\";\n" +
								" JScriptNodeHolder.TheNode.CallFunctionWithParameters(";

							converted = true;
							isJsIdentifier = true;

						}
						else
						{
							symbol = "JScriptNodeHolder.TheNode.CallFunction(\"" + symbol + "\"" +
								sp.NextIdentifier();
							converted = true;
							isJsIdentifier = true;
						}
					}
				}

				// Names found in Fields, including variables added further down, become an indexer
				// on the node, with up to two .member parts kept inside the key: translation.x
				// becomes JScriptNodeHolder.TheNode["translation.x"].
				if (!converted && Fields.Contains(symbol))
				{

					isJsIdentifier = true;
					if (sp.TestNextJSIdentifier() == ".")
					{
						// hat einen parameter
						symbol += sp.NextJSIdentifier();
						symbol += sp.NextJSIdentifier();
						if (sp.TestNextJSIdentifier() == ".")
						{
							symbol += sp.NextJSIdentifier();
							symbol += sp.NextJSIdentifier();
						}

					}
					int oldInExecField = inExecField;
					inExecField = 0;
					string test = sp.TestNextJSIdentifier();
					// Whitespace tokens after the name are consumed and left out of the output, so
					// the lookahead below sees the next real token.
					while ((test.IndexOf(" ") != -1) || (test.IndexOf("\n") != -1) || (test.IndexOf("\t") != -1) || (test.IndexOf("\r") != -1))
					{
						sp.NextJSIdentifier();
						test = sp.TestNextJSIdentifier();
					}

					// The position is saved and restored, so the next token is only inspected to
					// see whether an index or a call follows.
					sp.SaveStartpos();
					string test2 = sp.NextJSIdentifier2();
					if (test2 == "[")
					{
						inExecField = 1;
					}
					if (test2 == "(")
					{
						inExecField = 2;
					}
					sp.LoadStartpos();

					if (inExecField == 0)
					{
						// Inside an open key, a field is spliced into the key string: with field
						// i, a[i] becomes
						// JScriptNodeHolder.TheNode["a["+JScriptNodeHolder.TheNode["i"]+"]"].
						if (recField == 1)
						{
							symbol = "\"+JScriptNodeHolder.TheNode[\"" + symbol + "\"]" + "+\"";
						}
						else
						{
							symbol = "JScriptNodeHolder.TheNode[\"" + symbol + "\"]";
							recField = 0;
						}
					}
					else
					{

						if (recField == 1)
						{
							symbol = "\"+JScriptNodeHolder.TheNode[\"" + symbol;
							recField = 1;
						}
						else
						{
							symbol = "JScriptNodeHolder.TheNode[\"" + symbol;
							recField = 1;
						}
					}
					if (oldInExecField != 0)
					{
						inExecField = oldInExecField;
					}
				}

				// Any other plain word followed by a single = (not ==) is treated as a new
				// variable. It is added to Fields with a null value and rewritten to the node
				// indexer, and the entry stays in Fields after this conversion.
				if (!isJsIdentifier && symbol != " " && symbol != "+" && symbol != "=" && symbol != "-" && symbol != "*" && symbol != "/" && symbol != "|" && symbol != "&"
					&& (symbol.IndexOf(" ") == -1) && (symbol.IndexOf("\n") == -1) && (symbol.IndexOf("\t") == -1) && (symbol.IndexOf("\r") == -1)
					&& symbol != "<" && symbol != ">" && symbol != "!")
				{
					sp.SaveStartpos();
					// ist ein normales Wort
					string test = sp.NextJSIdentifier2();
					if ((test == "=") && (sp.TestNextJSIdentifier() != "="))
					{
						// neue Variable also ein erstezen
						Fields.Add(symbol, null);
						symbol = "JScriptNodeHolder.TheNode[\"" + symbol + "\"]";
					}
					sp.LoadStartpos();
				}

				result.Append(symbol);

				symbol = sp.NextJSIdentifier();
			}

			// Later calls return this cached text, so changes to Functions take effect only
			// through convertNew.
			ConvertedFunctions[funcName] = result.ToString();

			return result.ToString();

		}

		public void
		CallFunction(String funcName)
		{

			// call a vrmlscript
			if (Options.Exemplar.GetBool("CallVrmlScripts"))
			{
				// The error state is reset at the start of each run, so it reflects only this
				// call.
				ExceptionLineNo = 0;
				ExceptionInfo = "";

				// Nothing runs while the world has script parsing turned off, and names not found
				// in Functions are ignored.
				if (!World.ParseScripts)
				{
					return;
				}
				string script = "";
				NodeImpl oldActNode;
				ScriptNodeImpl newNode;
				ScriptBrowserImpl browser;
				object ret;

				if (Functions.Contains(funcName))
				{
					script = "";
					// The previous holder node is saved and put back after the run, so a nested
					// call made from a script leaves the holder pointing at its caller's node
					// again.
					oldActNode = JScriptNodeHolder.TheNode;
					newNode = new ScriptNodeImpl();
					newNode.Node = this;
					if (Fields["value"] != null)
					{
						// The event value is passed as text in CurrentData, which the rewritten
						// value references read.
						newNode.CurrentData = Fields["value"].ToString();
					}
					JScriptNodeHolder.TheNode = newNode;
					browser = new ScriptBrowserImpl();
					browser.init(this, World);
					JScriptNodeHolder.TheBrowser = browser;

					script = GetConvertedBody(funcName);
					try
					{
						// A non-null interpreter result is kept as text in ExceptionInfo; JScript
						// errors also record their line number.
						ret = JSInterpreter.Interp(script);
						if (ret != null)
						{
							ExceptionInfo = ret.ToString();
						}
						else
						{
							ExceptionInfo = "";
						}
					}
					catch (Microsoft.JScript.JScriptException e)
					{
						ExceptionLineNo = e.Line;
						ExceptionInfo = e.Message;
					}
					catch (Exception e)
					{
						ExceptionLineNo = 0;
						ExceptionInfo = e.Message + " " + e.StackTrace;
					}
					JScriptNodeHolder.TheNode = oldActNode;
				}
			}
		}

		// ------------------------------------------------------------------------
		// Extracts all Function declarations from Script Text and saves it into
		// a internal Hashtable with Function name as index
		// ------------------------------------------------------------------------
		private void
		extractFunctions()
		{
			ScriptNodeImpl node = new ScriptNodeImpl();

			StringParser sp = new StringParser(m_script);

			// Each function keyword is followed by the name as the next identifier, then two
			// blocks taken as the parameter list and the body.
			string word = sp.NextJSIdentifier2();
			while (!sp.IsEnd() && word != "")
			{
				if (word == "function")
				{
					FuncImpl func = new FuncImpl();
					func.name = sp.NextJSIdentifier2();
					func.parameters = sp.NextJSBlock();
					func.body = sp.NextJSBlock();

					// A name that is already present keeps its earlier definition, including one
					// from an earlier parse.
					if (!Functions.ContainsKey(func.name))
					{
						Functions.Add(func.name, func);
					}
				}

				word = sp.NextJSIdentifier2();
			}

		}

		/// <summary>
		/// Rebuilds m_script from Functions so that edits to a FuncImpl reach the script text.
		/// Hashtable enumeration order is unspecified, so functions may come out in an order
		/// different from the source, and m_script_type is left as it is.
		/// </summary>
		public void RefreshInternalScriptFromFunction()
		{
			StringBuilder sb = new StringBuilder();
			foreach (DictionaryEntry de in Functions)
			{
				FuncImpl fi = (FuncImpl)de.Value;
				sb.AppendLine(" function " + fi.name + "(" + fi.parameters + ") {");
				sb.AppendLine(fi.body + " } \n");
			}
			m_script = sb.ToString();
		}
	}
}
