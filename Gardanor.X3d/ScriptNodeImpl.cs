/*
 * Connects script code to a Script node's Fields table through a string-keyed indexer. A key such
 * as "pos", "pos[2]", "coord.point[3][1]" or "n.sub.field" is parsed into a field name, up to two
 * subfield names and up to two indices, and each index is evaluated as a script expression by
 * JSInterpreter. The getter resolves the target and unwraps SFInt32 and SFFloat to their raw
 * values. The setter writes text or transfer values into the resolved field. Lookup and conversion
 * errors are caught, so reads fall back to other results and writes are skipped rather than
 * thrown.
 */
using System;
using System.Windows.Forms;
using Gardanor.Scripting;

namespace Gardanor.X3d {
    public class ScriptNodeImpl : NodeImpl {

        /// <summary>
        /// The script node whose Fields table each member reads and writes. It has to be set before
        /// any member is used.
        /// </summary>
        public Script Node;

        /// <summary>
        /// Delegates to the script node and always returns null, discarding any result.
        /// </summary>
        public override object CallFunction(string funcName) {
            Node.CallFunction(funcName);
            return null;
        }

        public override object this[string name] {
            get {
                string orig = name;
                int index1 = -1;
                int index2 = -1;
                // Bracket parse example: "coord.point[3][1]" evaluates "3;" to index1 = 3 and cuts
                // name to "coord.point". It then searches the original key after the first ']' and
                // evaluates "1;" to index2 = 1. An index expression that fails to evaluate or cast
                // leaves -1, which is later read as no index.
                int openBracket = name.IndexOf("[");
                int closeBracket = -1;
                if (openBracket != -1) {
                    closeBracket = name.IndexOf("]", openBracket + 1);
                    if (closeBracket != -1) {
                        try {
                            index1 = (int)JSInterpreter.Interp(name.Substring(openBracket + 1, closeBracket - openBracket - 1) + ";");
                        } catch (Exception) {
                        }
                    }
                    name = name.Substring(0, openBracket);
                    openBracket = orig.IndexOf("[", closeBracket + 1);
                    if (openBracket != -1) {
                        closeBracket = orig.IndexOf("]", openBracket + 1);
                        if (closeBracket != -1) {
                            try {
                                index2 = (int)JSInterpreter.Interp(orig.Substring(openBracket + 1, closeBracket - openBracket - 1) + ";");
                            } catch (Exception) {
                            }
                        }
                    }
                }

                string subfield = "";
                string subfield2 = "";
                // Dot parse examples: "a.b" gives name "a" and subfield "b"; "a.b.c" gives name
                // "a", subfield "b" and subfield2 "c". A key ending in a dot, such as "ab.",
                // yields an empty subfield, which is then treated as none.
                int dot = name.IndexOf(".");
                if (dot != -1) {
                    int dot2 = -1;
                    if (dot < name.Length - 2)
                        dot2 = name.IndexOf(".", dot + 1);
                    if (dot2 == -1) {
                        if (name.Length > dot) {
                            subfield = name.Substring(dot + 1, name.Length - dot - 1);
                            name = name.Substring(0, dot);
                        }
                    } else {
                        subfield = name.Substring(dot + 1, dot2 - dot - 1);
                        subfield2 = name.Substring(dot2 + 1, name.Length - dot2 - 1);
                        name = name.Substring(0, dot);
                    }
                }
                // Names absent from Fields read as 0.
                if (Node.Fields.Contains(name)) {
                    VRMLDatatype data = null;
                    bool lookupFailed = false;
                    try {
                        if (subfield == "") {
                            // A declared field holding null gets a default here, MFFloat when the
                            // key carried an index and SFFloat otherwise, so the read continues
                            // with a value.
                            if (((VRMLDatatype)Node.Fields[name]) == null) {
                                if (index1 == -1)
                                    Node.Fields[name] = new SFFloat();
                                else
                                    Node.Fields[name] = new MFFloat();
                            }
                            data = (VRMLDatatype)Node.Fields[name];
                        } else {
                            // The length subfield returns the element count of a multi-value field
                            // directly.
                            if (subfield == "length") {
                                return ((MFDatatype)Node.Fields[name]).lenght;
                            }
                            // Other subfields need the field to hold a node, whose ToCollection
                            // table is searched by subfield name. subfield2 repeats the lookup one
                            // level down: in "f.coord.x", f's node must list coord, and that child
                            // must list x.
                            SFNode subfieldRef = (SFNode)Node.Fields[name];
                            if (subfieldRef != null) {
                                data = (VRMLDatatype)subfieldRef.ToCollection()[subfield];
                                if (data != null && subfield2 != "") {
                                    SFNode subsubfieldRef = (SFNode)data;
                                    data = (VRMLDatatype)subsubfieldRef.ToCollection()[subfield2];
                                }
                            }
                        }
                    } catch (Exception) {
                        lookupFailed = true;
                        data = null;
                    }
                    // When the node lookup threw, for instance because the field does not hold a
                    // node, the field value itself is asked for the subfield through GetProperty.
                    if (lookupFailed && subfield != "") {
                        return ((VRMLDatatype)Node.Fields[name]).GetProperty(subfield);
                    }
                    // Indexed reads take one- or two-dimensional elements through GetSubfield; a
                    // missing element reads as null.
                    if (index1 != -1 && data != null) {
                        if (index2 == -1) {
                            VRMLDatatype subfieldValue = data.GetSubfield(index1);
                            if (subfieldValue == null)
                                return null;
                            if (subfieldValue.DataType == "SFInt32") {
                                return ((SFInt32)subfieldValue).value;
                            } else if (subfieldValue.DataType == "SFFloat") {
                                return ((SFFloat)subfieldValue).value;
                            } else
                                return subfieldValue;
                        } else {
                            VRMLDatatype subfieldValue = data.GetSubfield(index1, index2);
                            if (subfieldValue == null)
                                return null;
                            if (subfieldValue.DataType == "SFInt32") {
                                return ((SFInt32)subfieldValue).value;
                            } else if (subfieldValue.DataType == "SFFloat") {
                                return ((SFFloat)subfieldValue).value;
                            } else
                                return subfieldValue;
                        }
                    } else {
                        // With no resolved VRML value, the raw table entry is returned, cast to
                        // TransferType when that cast succeeds.
                        if (data == null) {
                            try {
                                return (TransferType)Node.Fields[name];
                            } catch {                                
                            }
                            return Node.Fields[name];
                        }
                        if (data.DataType == "SFInt32") {
                            return ((SFInt32)data).value;
                        } else if (data.DataType == "SFFloat") {
                            return ((SFFloat)data).value;
                        } else
                            return data;
                    }
                } else {
                    return 0;
                }
            }
            set {
                // Null, NaN and positive infinity are ignored. The check formats the value with
                // the scene's number format and compares the text.
                if (value == null)
                    return;
                if (Convert.ToString(value, SceneGraph.X3dNumberFormatInfo) == "NaN" || Convert.ToString(value, SceneGraph.X3dNumberFormatInfo) == "Infinity")
                    return;
                // Key parsing mirrors the getter, so the same key forms address the same targets.
                string orig = name;
                int index1 = -1;
                int index2 = -1;
                int openBracket = name.IndexOf("[");
                int closeBracket = -1;
                if (openBracket != -1) {
                    closeBracket = name.IndexOf("]", openBracket + 1);
                    if (closeBracket != -1) {
                        try {
                            index1 = int.Parse(JSInterpreter.Interp(name.Substring(openBracket + 1, closeBracket - openBracket - 1) + ";").ToString());
                        } catch (Exception) {
                        }
                    }
                    name = name.Substring(0, openBracket);
                    openBracket = orig.IndexOf("[", closeBracket + 1);
                    if (openBracket != -1) {
                        closeBracket = orig.IndexOf("]", openBracket + 1);
                        if (closeBracket != -1) {
                            try {
                                index2 = (int)JSInterpreter.Interp(orig.Substring(openBracket + 1, closeBracket - openBracket - 1) + ";");
                            } catch (Exception) {
                            }
                        }
                    }
                }
                string subfield = "";
                string subfield2 = "";
                int dot = name.IndexOf(".");
                if (dot != -1) {
                    int dot2 = -1;
                    if (dot < name.Length - 2)
                        dot2 = name.IndexOf(".", dot + 1);
                    if (dot2 == -1) {
                        if (name.Length > dot) {
                            subfield = name.Substring(dot + 1, name.Length - dot - 1);
                            name = name.Substring(0, dot);
                        }
                    } else {
                        subfield = name.Substring(dot + 1, dot2 - dot - 1);
                        subfield2 = name.Substring(dot2 + 1, name.Length - dot2 - 1);
                        name = name.Substring(0, dot);
                    }
                }
                if (Node.Fields.Contains(name)) {
                    VRMLDatatype data = null;
                    try {
                        if (subfield == "") {
                            if (((VRMLDatatype)Node.Fields[name]) != null) {
                                data = (VRMLDatatype)Node.Fields[name];
                            } else {
                                data = null;
                            }
                        } else {
                            SFNode subfieldRef = (SFNode)Node.Fields[name];
                            if (subfieldRef != null) {
                                data = (VRMLDatatype)subfieldRef.ToCollection()[subfield];
                                // Event-style names fall back to the plain field:
                                // "t.set_translation" is retried as "t.translation" when the node
                                // lists no set_translation entry.
                                if (data == null && subfield.StartsWith("set_")) {
                                    subfield = subfield.Substring(4);
                                    data = (VRMLDatatype)subfieldRef.ToCollection()[subfield];
                                }
                                if (data != null && subfield2 != "") {
                                    SFNode subsubfieldRef = (SFNode)data;
                                    data = (VRMLDatatype)subsubfieldRef.ToCollection()[subfield2];
                                }
                            }
                        }
                    } catch (Exception) {
                        data = null;
                    }

                    // The value is tried first as TransferType and only as VRMLDatatype if that
                    // cast fails. The branches below choose the write method by the result.
                    TransferType transferValue = null;
                    try {
                        transferValue = (TransferType)value;
                    } catch (Exception ) {
                        transferValue = null;
                    }

                    VRMLDatatype vrmlValue = null;
                    if (transferValue == null) {
                        try {
                            vrmlValue = (VRMLDatatype)value;
                        } catch (Exception ) {
                            vrmlValue = null;
                        }
                    }
                    try {
                    // A VRML value is copied as text through FieldString into the field or its
                    // indexed element, and both are marked Changed.
                    if (vrmlValue != null && data != null) {
                        if (index1 != -1) {
                            data.GetSubfield(index1).FieldString = vrmlValue.FieldString;
                            data.GetSubfield(index1).Changed = true;
                        }
                        else {
                            data.FieldString = vrmlValue.FieldString;
                        }
                        data.Changed = true;
                    } else if (transferValue != null && data != null) {
                        if (index1 != -1) {
                            if (index2 == -1)
                                data.SetSubfield(index1, transferValue.ValueAsString());
                            else
                                data.SetSubfield(index1, index2, transferValue.ValueAsString());
                        } else {
                            if (data.DataType == "MFNode")
                                data.FromObject(transferValue);
                            else
                                data.FieldString = transferValue.ValueAsString();
                        }
                        data.Changed = true;
                    } else if (transferValue == null && data != null) {
                        if (index1 != -1) {
                            if (index2 == -1)
                                data.SetSubfield(index1, value.ToString().Replace(",", "."));
                            else
                                data.SetSubfield(index1, index2, value.ToString().Replace(",", "."));
                        }
                        else {
                            data.FieldString = Convert.ToString(value, SceneGraph.X3dNumberFormatInfo);
                        }
                        data.Changed = true;
                    } else if ((data == null) && (transferValue == null) && subfield == "") {
                        SFFloat f = new SFFloat();
                        f.value = double.Parse(Convert.ToString(value, SceneGraph.X3dNumberFormatInfo), SceneGraph.X3dNumberFormatInfo);
                        Node.Fields[name] = f;
                    } else if ((data == null) && subfield == "") {
                        Node.Fields[name] = value;
                    }
                    } catch (Exception) {                        
                    }
                }
            }
        }

        /// <summary>
        /// Returns o as VRMLDatatype when that cast succeeds, otherwise as TransferType, otherwise
        /// null.
        /// </summary>
        public override TransferType CloneNode(object o) {
            try {
                return (VRMLDatatype)o;
            } catch {
            }
            try {
                return (TransferType)o;
            }
            catch {
            }
            return null;
        }

        /// <summary>
        /// Ignores o, calls the function named by CurrentData and returns null.
        /// </summary>
        public override TransferType CallFunctionWithParameters(object o) {
            this.CallFunction(this.CurrentData);
            return null;
        }
    }
}
