/*
 * Static helpers over a VRML scene graph built from SFNode objects: they check a file for a VRML
 * 1.0 header, map type tags to names and component counts, and query or edit the parent/child
 * structure. Each node keeps its main parent in `predecessor` and any further parents in the
 * `Predecessors` ArrayList, and AddParent, DeleteParent, RemoveParent, AddNode, RemoveSubnode and
 * ReplaceSubnode all update that pair together. Child access goes through HasChildNodes and
 * GetChildNodes, which pick the child-holding MFNode for each node type; the edit methods try that
 * path first and fall back to fixed slots on Shape and Appearance. GetSubNodes, and AddSubnodesRec
 * on top of it, walk the tree, and RemoveNode uses the parent lists to detach a DEF-named node.
 * GetUniqueName draws on one static counter that every caller shares.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using Gardanor.X3d;
/// A collection of useful methods for dealing with Vrml data.
namespace Gardanor.X3d {
    public class VrmlUtil {
        /// <summary>
        /// Public and static, so every caller in the process shares it and can reset it.
        /// GetUniqueName increments it before use, so starting from 0 the first name ends in 1.
        /// </summary>
        public static long currentIndex = 0;
        /// Tests the given file wether it contains geometrical data in VRML 1.0
        /// <param name="inputFilename">the file to test</param>
        public static bool TestVRML1(string inputFilename) {
            StringParser parser = new StringParser();
            // Stays empty if the file cannot be opened or read, because the catch below swallows
            // the error; the check at the end then yields false.
            string s = "";
            if (File.Exists(inputFilename)) {
                try {
                    // When FileUtil.TestZip reports the file as compressed, it is read through a
                    // GZipStream; otherwise it is read as plain text.
                    if (FileUtil.TestZip(inputFilename)) {
                        Stream instream = new System.IO.Compression.GZipStream(new FileStream(inputFilename, FileMode.Open, FileAccess.Read), System.IO.Compression.CompressionMode.Decompress);
                        StringBuilder sb = new StringBuilder();
                        // Reads one decompressed byte at a time, up to ten bytes. For a header
                        // starting "#VRML V1.0 ascii", the first ten bytes are exactly "#VRML
                        // V1.0", which is just enough for the check at the end.
                        byte[] buffer = new byte[1]; 
                        char[] chars = new char[1];
                        int bufferSize = 1; 
                        int read = instream.Read(buffer, 0, bufferSize); 
                        // Counts down from 10, so the loop stops after ten bytes or at end of
                        // stream, whichever comes first.
                        int c = 10;
                        while (read > 0 && c > 0) {
                            // Each byte is cast straight to a char. No text decoding is done,
                            // which is enough for the ASCII header being looked for.
                            chars[0] = (char)buffer[0];
                            sb.Append(chars);
                            read = instream.Read(buffer, 0, bufferSize); 
                            c--;
                        }
                        s = sb.ToString();
                        instream.Close();
                    } else {
                        FileStream inputStream = new FileStream(inputFilename, FileMode.Open, FileAccess.Read);
                        StreamReader sRead = new StreamReader(inputStream);
                        // Only the first line of an uncompressed file is read. ReadLine returns
                        // null for an empty file, and the null check below handles that case.
                        s = sRead.ReadLine();
                        inputStream.Close();
                    }
                }
                catch (Exception) {
                }
                // Matches "V1.0" anywhere in the captured text. A "#VRML V2.0 utf8" header does
                // not match, so it returns false.
                if (s != null && s.IndexOf("V1.0") != -1)
                    return true;
                else
                    return false;
            }
            // A path that does not exist gives false without opening anything.
            return false;
        }
        
        /// Gets the Name of an VrmlDef entry
        /// <param name="dtype">the VrmlDef entry</param>
        public static string GetNameOf(VrmlDef dtype) {
            // Only the listed enum values have a name. Any other VrmlDef, for example Extrusion or
            // Sphere's siblings that are not listed, gives "unknown".
            switch (dtype) {
                case VrmlDef.SFBool: return "SFBool";
                case VrmlDef.SFColor: return "SFColor";
                case VrmlDef.SFFloat: return "SFFloat";
                case VrmlDef.SFImage: return "SFImage";
                case VrmlDef.SFInt32: return "SFInt32";
                case VrmlDef.SFRotation: return "SFRotation";
                case VrmlDef.SFString: return "SFString";
                case VrmlDef.SFTime: return "SFTime";
                case VrmlDef.SFVec2f: return "SFVec2f";
                case VrmlDef.SFVec3f: return "SFVec3f";
                case VrmlDef.MFBool: return "MFBool";
                case VrmlDef.MFColor: return "MFColor";
                case VrmlDef.MFFloat: return "MFFloat";
                case VrmlDef.MFInt32: return "MFInt32";
                case VrmlDef.MFRotation: return "MFRotation";
                case VrmlDef.MFString: return "MFString";
                case VrmlDef.MFTime: return "MFTime";
                case VrmlDef.MFVec2f: return "MFVec2f";
                case VrmlDef.MFVec3f: return "MFVec3f";
                case VrmlDef.SFNode: return "SFNode";
                case VrmlDef.MFNode: return "MFNode";
                case VrmlDef.Transform: return "Transform";
                case VrmlDef.Shape: return "Shape";
                case VrmlDef.ProtoType: return "ProtoType";
                case VrmlDef.ExternProtoType: return "ExternProtoType";
                case VrmlDef.Script: return "Script";
                case VrmlDef.Group: return "Group";
                case VrmlDef.Appearance: return "Appearance";
                case VrmlDef.IndexedFaceSet: return "IndexedFaceSet";
                case VrmlDef.LOD: return "LOD";
                case VrmlDef.Switch: return "Switch";
                case VrmlDef.Text: return "Text";
                case VrmlDef.Billboard: return "Billboard";
                case VrmlDef.Box: return "Box";
                case VrmlDef.Cone: return "Cone";
                case VrmlDef.Sphere: return "Sphere";
                case VrmlDef.Material: return "Material";
                case VrmlDef.Collision: return "Collision";
                case VrmlDef.Inline: return "Inline";
                case VrmlDef.ImageTexture: return "ImageTexture";
                case VrmlDef.Background: return "Background";
                case VrmlDef.Cylinder: return "Cylinder";
                case VrmlDef.Anchor: return "Anchor";

                default: return "unknown";
            }
        }
        /// Get the Number of Components of a field-datatype
        /// <param name="datatype">the field-datatype</param>
        public static int GetFieldNum(string datatype) {
            // Counts the scalar values in one single-valued field. For example, SFRotation is an
            // axis x, y, z plus an angle, so it gives 4. SFString and SFNode count as one value.
            // MF names and unknown names give 0.
            switch (datatype) {
                case "SFVec3f": return 3;
                case "SFFloat": return 1;
                case "SFBool": return 1;
                case "SFTime": return 1;
                case "SFInt32": return 1;
                case "SFRotation": return 4;
                case "SFString": return 1;
                case "SFVec2f": return 2;
                case "SFColor": return 3;
                case "SFNode": return 1;
                default: return 0;
            }
        }
        /// Get the Number of Entries of a MF-field-datatype
        /// <param name="datatype">the MF-field-datatype</param>
        public static int GetMFFieldNum(string datatype) {
            // Gives the number of scalars in each entry of a multi-valued field, the same numbers
            // as the matching SF type. An MFVec3f entry holds 3 floats, so a list of 2 points
            // holds 6 numbers. SF names and unknown names give 0.
            switch (datatype) {
                case "MFVec3f": return 3;
                case "MFFloat": return 1;
                case "MFBool": return 1;
                case "MFTime": return 1;
                case "MFInt32": return 1;
                case "MFRotation": return 4;
                case "MFString": return 1;
                case "MFVec2f": return 2;
                case "MFColor": return 3;
                case "MFNode": return 1;
                default: return 0;
            }
        }
        /// Returns a unique Name
        public static string GetUniqueName() {
            // Increments before building the name, so a counter at 0 yields "tvcObject1".
            // Uniqueness rests only on this counter; resetting currentIndex can repeat names.
            currentIndex++;
            return  "tvcObject"+currentIndex.ToString();
        }
        /// Returns true if the SFNode is a geometrical node.
        /// <param name="node">the node to test</param>
        public static bool IsGeometrieNode(SFNode node) {
            // Built-in geometry types, including Shape, are recognised by their tag alone.
            if (node.VrmlDatatype == VrmlDef.Box || node.VrmlDatatype == VrmlDef.Cone || node.VrmlDatatype == VrmlDef.IndexedFaceSet || node.VrmlDatatype == VrmlDef.Sphere || 
                node.VrmlDatatype == VrmlDef.Cylinder || node.VrmlDatatype == VrmlDef.Shape || node.VrmlDatatype == VrmlDef.Text ||  node.VrmlDatatype == VrmlDef.Extrusion || 
                node.VrmlDatatype == VrmlDef.ElevationGrid || node.VrmlDatatype == VrmlDef.IndexedLineSet || node.VrmlDatatype == VrmlDef.PointSet)
                return true;
            // Any other node counts as geometry only if its description, parsed by NodeInfo from
            // GetInfoString, declares the node type "geometry". Prototypes can mark themselves
            // this way through their comment text.
            NodeInfo ni = new NodeInfo(GetInfoString(node));
            if (ni.NodeType == "geometry")
                return true;
            return false;
        }
        
        /// Returns the number of parents of the SFNode
        /// <param name="node">the node</param>
        public static long GetNoOfParents(SFNode node) {
            // Without a main parent the count is 0, even if Predecessors still holds entries.
            if (node.predecessor == null)
                return 0;
            // Counts the main parent plus each extra entry that differs from it. For example,
            // predecessor A with Predecessors [B, C] gives 3, and Predecessors [A, B] gives 2
            // because the duplicate A is skipped.
            long len = 1;
            if (node.Predecessors != null) {
                foreach (object obj in node.Predecessors) {
                    if (obj != node.predecessor)
                        len++;
                }
            }
            return len;
        }
        /// Adds a parent to the given field. Returns true if the parent was added, otherwise false
        /// <param name="field">the field</param>
        /// <param name="parent">the parent to add</param>
        public static bool AddParent(VRMLDatatype field, SFNode parent) {
            // A null field or null parent changes nothing and returns false.
            if (parent == null || field == null)
                return false;
            // The field is marked changed before the duplicate checks, so it stays marked even
            // when the call returns false.
            field.Changed = true;
            // The first parent a field receives becomes its main parent.
            if (field.predecessor == null) {
                field.predecessor = parent;
                return true;
            }
            // Adding the current main parent again is refused.
            if (field.predecessor == parent)
                return false;
            // Only SFNode fields hold extra parents, stored in the Predecessors list, which is
            // created on first use.
            if (field is SFNode) {
                SFNode node = (SFNode)field;
                if (node.Predecessors == null) {
                    node.Predecessors = new ArrayList();
                    
                }
                // A parent already in the extra list is not added twice, and the call reports
                // false.
                if (node.Predecessors.Contains(parent))
                    return false;
                node.Predecessors.Add(parent);
            }
            return true;
        }
        /// Deletes a parent of the given node. Returns true if the main parent was deleted
        /// <param name="node">the node</param>
        /// <param name="parent">the parent to delete</param>
        public static bool DeleteParent(SFNode node, SFNode parent) {
            if (parent == null || node == null)
                return false;
            // Removing the main parent promotes the first extra parent. For example, predecessor A
            // with Predecessors [B, C], after deleting A, becomes predecessor B with Predecessors
            // [C], and the call returns true.
            if (node.predecessor == parent) {
                node.predecessor = null;
                if (node.Predecessors != null && node.Predecessors.Count > 0) {
                    node.predecessor = (SFNode)node.Predecessors[0];
                    node.Predecessors.RemoveAt(0);
                }
                return true;
            }
            // Removing an extra parent returns false even when an entry was removed. The result
            // only says whether the main parent changed.
            if (node.Predecessors != null && node.Predecessors.Contains(parent))
                node.Predecessors.Remove(parent);
            return false;
        }
        /// Returns the number of sub-node entries  of the given node.
        /// <param name="node">the node</param>
        public static long GetNoOfSubnodes(SFNode node) {
            long numSub = 0;
            // For container nodes, the count is the child MFNode's own NoOfSubnodes value. A
            // container with no child list gives 0.
            if (HasChildNodes(node)) {
                MFNode children = GetChildNodes(node);
                if (children == null)
                    return 0;

                return children.NoOfSubnodes;
            }
            // Among non-containers, only Shape is counted: a set appearance and a set geometry add
            // one each, giving 0 to 2. Every other type gives 0.
            switch (node.VrmlDatatype) {
                case VrmlDef.Shape:
                    Shape shape = (Shape)node;
                    if (shape.appearance != null ) numSub++;
                    if (shape.geometry != null) numSub++;
                    break;
            }
            return numSub;
        }
        /// Returns the sub-nodes of the given node
        /// <param name="node">the node</param>
        public static List<SFNode> GetSubNodes(SFNode node) {
            // Collects direct children only, in field order, and skips null entries.
            List<SFNode> nodelist = new List<SFNode>();

             
            switch (node.VrmlDatatype) {
                // For prototypes, every non-null SFNode field value is taken. Because MFNode is
                // itself an SFNode, an MFNode field is added once as a node and then its items are
                // added after it.
                case VrmlDef.ProtoType:
                case VrmlDef.ExternProtoType:
                    ProtoType proto = (ProtoType)node;
                    foreach (DictionaryEntry entry in proto.Fields) {
                        VRMLDatatype val = (VRMLDatatype)entry.Value;
                        if (val != null) { 
                            if (val is SFNode) nodelist.Add((SFNode)val);
                            if (val.VrmlDatatype == VrmlDef.MFNode) {
                                MFNode mfnode = (MFNode)val;
                                foreach (object obj in mfnode.nodelist) {
                                    if (obj != null)
                                        nodelist.Add((SFNode)obj);
                                }
                            }
                        }
                    }
                    return nodelist;

                case VrmlDef.Inline:
                    // These characters are trimmed from both ends of the url text. For example, if
                    // the url's text is ["model.wrl"], trimming gives model.wrl.
                    char[] chars = "[]\",{}".ToCharArray();
                    string s = ((Inline)node).url.ToString().Trim(chars);
                    // If that path names an existing file, it is loaded into a temporary
                    // SceneGraph and the scene's top-level children are added. Afterward the break
                    // falls through to the general field scan below, so the Inline node's own node
                    // fields are collected too.
                    if (File.Exists(s)) {
                        SceneGraph scene = new SceneGraph("tempScene");
                        scene.ReadVRML(s);
                        nodelist.AddRange(GetSubNodes(scene));
                    }
                    break;
                // A SceneGraph returns its children list directly and skips the field scan.
                case VrmlDef.SceneGraph:
                    SceneGraph sceneG = (SceneGraph)node;
                    foreach (SFNode child in sceneG.children) {
                        if (child != null)
                            nodelist.Add(child);
                    }
                    return nodelist;
                   
            }
            // This is the general case. MFNode fields give their non-null items, but not the
            // MFNode itself, unlike the prototype branch above.
            ArrayList fieldList = node.ToArrayList();
            foreach ( FieldListEntry entry in fieldList ){
                if (entry.Value != null) {
                    if (entry.Value.VrmlDatatype == VrmlDef.MFNode) {
                        MFNode mfnode = (MFNode)entry.Value;
                        foreach (SFNode child in mfnode.nodelist ) {
                            if (child != null)
                                nodelist.Add(child);
                        }
                        continue;
                    }
                    // VrmlDatatype is tested as a bit mask, so any type whose value includes all
                    // of SFNode's bits counts as a single node. MFNode fields are handled first
                    // and skipped with continue, so this test only sees the remaining fields.
                    if ((entry.Value.VrmlDatatype & VrmlDef.SFNode) == VrmlDef.SFNode)                        
                        nodelist.Add((SFNode)entry.Value);
                }
            }
            return nodelist;
        }

        /// Returns true if the node has child nodes, otherwise false
        /// <param name="node">the node</param>
        public static bool HasChildNodes(SFNode node) {
            // Decides whether GetChildNodes has a list to work on. The edit methods use this check
            // to choose between the child-list path and the Shape/Appearance slot path.
            if (node == null)
                return false;
            // An MFNode is treated as its own child list.
            if (node is MFNode)
                return true;
            if (node.VrmlDatatype == VrmlDef.Billboard || node.VrmlDatatype == VrmlDef.Collision || node.VrmlDatatype == VrmlDef.Group || node.VrmlDatatype == VrmlDef.LOD ||
                node.VrmlDatatype == VrmlDef.Switch || node.VrmlDatatype == VrmlDef.Transform || node.VrmlDatatype == VrmlDef.Inline || node.VrmlDatatype == VrmlDef.Anchor || 
                node.VrmlDatatype == VrmlDef.SceneGraph)
                return true;
            // A ProtoType, or any subclass of it, counts as a container if any non-null SFNode
            // field, an MFNode included, has its field flag set.
            if (node is ProtoType) {
                ProtoType proto = (ProtoType)node;
                foreach (DictionaryEntry entry in proto.Fields) {
                    VRMLDatatype field = (VRMLDatatype)entry.Value;
                    if (field != null && field is SFNode && field.field)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Maps each field that can take new children to its current value. A null value marks an
        /// empty slot that a node can be put into.
        /// </summary>
        public static Dictionary<string,SFNode> GetAppendableChildNodes(SFNode node) {
            Dictionary<string, SFNode> nodelist = new Dictionary<string, SFNode>();
            switch (node.VrmlDatatype) {
                case VrmlDef.SceneGraph:
                    SceneGraph sceneg = (SceneGraph)node;
                    // Builds a fresh wrapper MFNode whose nodelist is set to the scene's children,
                    // because a SceneGraph has no MFNode field of its own.
                    MFNode children = new MFNode();
                    children.nodelist = sceneg.children;
                    nodelist["children"] = children;

                    break;
                case VrmlDef.ProtoType:
                case VrmlDef.ExternProtoType:
                    
                    ProtoType proto = (ProtoType)node;
                    foreach (FieldListEntry entry in proto.FieldsAsArrayList) {
                        // For prototypes, only node fields that have the field flag set and the
                        // Type "exposedField" are offered. All other fields are skipped.
                        if (entry.Value is SFNode && entry.Value.field) {
                            SFNode sfnode = (SFNode)entry.Value;
                            if(sfnode.Type == "exposedField")
                                nodelist[entry.Key] = sfnode;
                        }
                    }

                    break;
                case VrmlDef.Billboard:
                    Billboard bill = (Billboard)node;
                    nodelist["children"] = bill.children;
 
                    break;
                case VrmlDef.Collision:
                    Collision coll = (Collision)node;
                    nodelist["children"] = coll.children;

                    break;
                case VrmlDef.Anchor:
                    Anchor anchor = (Anchor)node;
                    nodelist["children"] = anchor.children;
 
                    break;
                case VrmlDef.Group:
                    Group group = (Group)node;
                    nodelist["children"] = group.children;
 
                    break;
                case VrmlDef.LOD:
                    LOD lod = (LOD)node;
                    nodelist["level"] = lod.level;

                    break;
                case VrmlDef.Switch:
                    Switch sw = (Switch)node;
                    nodelist["choice"] = sw.choice;
 
                    break;
                case VrmlDef.Transform:
                    Transform trans = (Transform)node;
                    nodelist["children"] = trans.children;
                   
                    break;
                case VrmlDef.Shape:
                    // A Shape gives a single key, children, with a null value. Its appearance and
                    // geometry slots are not listed.
                    nodelist["children"] = null;


                    break;

                default:
                    // For every other type, fields are found by reflection: a field on the runtime
                    // type, public or not, whose name matches the field-list key.
                    Type type = node.GetType();
                    foreach(FieldListEntry entry in node.ToArrayList()) {
                        string fieldname = entry.Key;
                        // Names starting with set_ or get_ are the VRML event forms and are
                        // skipped.
                        if (!fieldname.StartsWith("set_") && !fieldname.StartsWith("get_")) {
                            System.Reflection.FieldInfo fi = type.GetField(fieldname, System.Reflection.BindingFlags.Public |
                                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                            if (fi != null) {
                                VRMLDatatype val = null;
                                try {
                                    val = (VRMLDatatype)fi.GetValue(node);
                                    // A null field typed SFNode or MFNode is recorded as an empty
                                    // slot. Null fields of any other type are ignored.
                                    if (val == null) {
                                        if (fi.FieldType.Name == "SFNode")
                                            nodelist[fieldname] = null;
                                        if (fi.FieldType.Name == "MFNode")
                                            nodelist[fieldname] = null;
                                        continue;
                                    }
                                    
                                    // The test reads as field || (!eventIn && !eventOut). Only
                                    // MFNode-typed fields pass, and they are stored with a null
                                    // value. Non-null SFNode fields are not offered.
                                    if (val.field || !val.eventIn && !val.eventOut) {
                                        if (fi.FieldType.Name == "MFNode")
                                            nodelist[fieldname] = null;
                                    }
                                }
                                catch(Exception) {
                                }

                            }
                        }
                    }
                    break;
            }
            return nodelist;

        }
        /// Returns the child node field of the given node.
        /// <param name="node">the node</param>
        public static MFNode GetChildNodes(SFNode node) {
            // Returns the one MFNode that holds a node's children, or null for leaf types and
            // unknown types.
            if (node == null)
                return null;
            switch (node.VrmlDatatype) {
                case VrmlDef.SceneGraph : 
                    SceneGraph s = (SceneGraph)node;
                    // A new wrapper is built on each call. Its nodelist is set to the scene's
                    // children, so edits made through it act on that list.
                    MFNode children = new MFNode();
                    children.nodelist = s.children;
                    return children;                    
                case VrmlDef.ProtoType:
                case VrmlDef.ExternProtoType:
                case VrmlDef.Script :
                    // Script is handled by the same cast as the prototypes. The cast requires the
                    // node to be a ProtoType.
                    ProtoType proto = (ProtoType)node;
                    MFNode mf = null;
                    MFNode mf2 = null;
                    // Picks among MFNode fields that have the field flag set. A field named
                    // children, in any letter case, wins at once. Otherwise the last exposedField
                    // wins, and failing that the last MFNode field seen. For example, fields a
                    // (field), b (exposedField), c (field) give b; without b, the result is c.
                    foreach (FieldListEntry entry in proto.FieldsAsArrayList) {
                        if(entry.Value is MFNode && entry.Value.field) {
                            mf=(MFNode)entry.Value;
                            if(entry.Key.ToLower() == "children")
                                return mf;
                            if(mf.Type == "exposedField")
                                mf2 = mf;
                        }
                    }
                    if (mf2 != null)
                        return mf2;
                    if (mf != null)
                        return mf;
                    // A prototype without a flagged MFNode field has no child list.
                    return null;
                 
                case VrmlDef.Billboard:
                    Billboard bill = (Billboard)node;
                    return bill.children;

                case VrmlDef.Collision:
                    Collision coll = (Collision)node;
                    return coll.children;

                case VrmlDef.Anchor:
                    Anchor anchor = (Anchor)node;
                    return anchor.children;
                    
                case VrmlDef.Group:
                    Group group = (Group)node;
                    return group.children;

                case VrmlDef.LOD:
                    LOD lod = (LOD)node;
                    return lod.level;

                case VrmlDef.Switch:
                    Switch sw = (Switch)node;
                    return sw.choice;

                case VrmlDef.Transform:
                    Transform trans = (Transform)node;
                    return trans.children;

                case VrmlDef.Inline:
                    Inline inline = (Inline)node;
                    // An Inline's loaded content, its implementation list, is exposed through a
                    // new wrapper MFNode.
                    MFNode children2 = new MFNode();
                    children2.nodelist = inline.implementation;
                    return children2;

                // Listed leaf types break out to the MFNode test below, which they fail, so they
                // get null.
                case VrmlDef.Shape:
                case VrmlDef.IndexedFaceSet:
                case VrmlDef.Text :
                case VrmlDef.Box:
                case VrmlDef.Cone:
                case VrmlDef.Sphere :
                case VrmlDef.Appearance:
                case VrmlDef.Material:
                    break;
            }
            // Any other node that is itself an MFNode is returned as it is.
            if (node is MFNode)
                return (MFNode)node;
            return null;
        }

        /// Gets the description of an existing Vrml-Entry
        /// <param name="sNode">the node</param>
        public static string GetInfoString(SFNode sNode) {
            // Returns "" for null, so callers such as NodeInfo always get a string.
            if (sNode == null)
                    return "";
            
            // The built-in text is looked up by the enum name, for example "Transform". A
            // non-empty result wins over everything else.
            string s = VrmlDoc.GetDescription(sNode.VrmlDatatype.ToString());
            if (s != "")
                    return s;

            // Prototypes and scripts carry their own description in Comments under the key "0".
            if (sNode.VrmlDatatype == VrmlDef.ProtoType || sNode.VrmlDatatype == VrmlDef.ExternProtoType ||
                    sNode.VrmlDatatype == VrmlDef.Script) {
                
                try {
                    ProtoType pNode = (ProtoType)sNode;
                    if (pNode.Comments != null && pNode.Comments.Contains("0"))
                        return (string)pNode.Comments["0"];

                } catch (Exception) {}
            }
            return "";
        }
        /// Gets the description of an existing Vrml-Field
        /// <param name="sNode">the node</param>
        /// <param name="fieldName">the field name</param>
        public static string GetInfoString(SFNode sNode,string fieldName) {
            if (sNode == null)
                return "";
            if (fieldName == null)
                return "";

            // The lookup key is "Type.field", for example "Transform.translation".
            string s = VrmlDoc.GetDescription(sNode.VrmlDatatype.ToString() + "." + fieldName);
            if ( s != "" )
                return s;               
            
            if (sNode.VrmlDatatype == VrmlDef.ProtoType || sNode.VrmlDatatype == VrmlDef.ExternProtoType ||
                    sNode.VrmlDatatype == VrmlDef.Script) {
                try {
                    ProtoType pNode = (ProtoType)sNode;
                    // For prototypes, a field's description is the comment stored under that
                    // field's name.
                    if (pNode.Comments != null && pNode.Comments.Contains(fieldName))
                        return (string)pNode.Comments[fieldName];
                } catch (Exception) { }
            }
            return "";
        }
        /// Converst a Hashtable to an ArrayList
        /// <param name="dict">the Hashtable</param>
        public static ArrayList GetArrayListFromDictionary(Hashtable dict) {
            // A null table gives null, not an empty list.
            if (dict == null)
                return null;
            ArrayList list = new ArrayList();
            // The entries come in the Hashtable's enumeration order, which is not insertion order.
            // Each key must be a string and each value a VRMLDatatype, or the cast throws.
            IDictionaryEnumerator hashEnum = dict.GetEnumerator();
            while (hashEnum.MoveNext()) {
                list.Add(new FieldListEntry((string)hashEnum.Key, (VRMLDatatype)hashEnum.Value));
            }
            return list;
        }
        /// Returns true if the two nodes are in the parental relationship
        /// <param name="node1">the child node</param>
        /// <param name="node2">the possible parent</param>
        public static bool TestIfParent(SFNode node1, SFNode node2) {
            // Climbs Predecessor links starting at node1 itself, so a node counts as its own
            // parent and node1 == node2 gives true. The walk stops at null or at the World node
            // without testing it, so passing the world as node2 gives false.
            SFNode world = node1.World;
            for (SFNode parent = node1; parent != null && parent != world; parent = parent.Predecessor ) {
                if (parent == node2)
                    return true;
            }
            return false;
        }
        /// Returns a list of nodes from the given basic nodetype
        /// <param name="type">the basic nodetype</param>
        public static StringCollection GetNodesInGroup(VrmlDef type) {
            // Builds a new collection on each call. Undefined holds the miscellaneous node types,
            // and any category not listed gives an empty collection.
            StringCollection sl = new StringCollection();
            switch (type) {
                case VrmlDef.SensorNode:
                    sl.Add("CylinderSensor"); sl.Add("PlaneSensor"); sl.Add("ProximitySensor"); sl.Add("SphereSensor");
                    sl.Add("TouchSensor"); sl.Add("TimeSensor");
                    break;
                case VrmlDef.InterpolatorNode:
                    sl.Add("ColorInterpolator"); sl.Add("CoordinateInterpolator"); sl.Add("NormalInterpolator"); sl.Add("OrientationInterpolator");
                    sl.Add("PositionInterpolator"); sl.Add("ScalarInterpolator");
                    break;
                case VrmlDef.LightNode:
                    sl.Add("PointLight"); sl.Add("DirectionalLight"); sl.Add("SpotLight");
                    break;
                case VrmlDef.GroupNode:
                    sl.Add("Anchor"); sl.Add("Billboard"); sl.Add("Collision"); sl.Add("Group"); sl.Add("Inline");
                    sl.Add("LOD"); sl.Add("Switch"); sl.Add("Transform");
                    break;
                case VrmlDef.Appearance:
                    sl.Add("Appearance"); sl.Add("ImageTexture"); sl.Add("Material"); sl.Add("MovieTexture");
                    sl.Add("PixelTexture"); sl.Add("TextureTransform");
                    break;
                case VrmlDef.GeometrieNode:
                    sl.Add("Shape"); sl.Add("Box"); sl.Add("Cone"); sl.Add("Cylinder"); sl.Add("ElevationGrid");
                    sl.Add("Extrusion"); sl.Add("IndexedFaceSet"); sl.Add("IndexedLineSet"); sl.Add("PointSet");
                    sl.Add("Sphere"); sl.Add("Text");
                    break;
                case VrmlDef.Undefined:
                    sl.Add("Fog");sl.Add("Script"); sl.Add("Sound");
                    sl.Add("Viewpoint"); sl.Add("NavigationInfo"); sl.Add("Background"); sl.Add("WorldInfo");
                    break;
                default:
                    break;
            }
            return sl;
        }
        /// Gets the name of the field of the node that takes a sub-node of the given type
        /// <param name="subNodeName">the type name of the sub-node</param>
        /// <param name="node">the node</param>
        public static string GetChildFildName(string subNodeName, SFNode node) {
            // Grouping types always use a fixed field name, whatever the sub-node's type.
            switch (node.VrmlDatatype) {
                case VrmlDef.Anchor:
                case VrmlDef.Billboard:
                case VrmlDef.Collision:
                case VrmlDef.Group:
                case VrmlDef.Transform:
                case VrmlDef.SceneGraph:
                    return "children";
                case VrmlDef.Switch:
                    return "choice";
                case VrmlDef.LOD:
                    return "level";
                case VrmlDef.Shape:
                    // Inside a Shape, Appearance goes to appearance and the built-in geometry
                    // names go to geometry.
                    switch (subNodeName) {
                        case "Appearance":
                                return "appearance";
                        case "Box":
                        case "Cone":
                        case "Cylinder":
                        case "ElevationGrid":
                        case "Extrusion":
                        case "IndexedFaceSet":
                        case "IndexedLineSet":
                        case "PointSet":
                        case "Sphere":
                        case "Text":
                           return "geometry";
                        default:
                            // Other names are looked up among the world's extern prototypes. If
                            // the name is not found, pt stays null, GetInfoString(null) gives "",
                            // and NodeInfo parses that empty text.
                            ExternProtoType pt = null;
                            if (node.World.ExternProtos.ContainsKey(subNodeName))
                                pt = (ExternProtoType)node.World.ExternProtos[subNodeName];
                            NodeInfo ni = new NodeInfo(GetInfoString(pt));
                            // The NodeInfo type "geometry" maps to the geometry field and
                            // "material" maps to appearance. Any other type text is returned
                            // unchanged as the field name.
                            if (ni.NodeType == "geometry")
                                return "geometry";
                            if (ni.NodeType == "material")
                                return "appearance";
                            return ni.NodeType;
                            
                    }
                case VrmlDef.Appearance:
                    // Inside an Appearance, materials, textures and texture transforms each have
                    // their own slot. Other names break out to the general search below.
                    switch (subNodeName) {
                        case "Material":
                            return "material";
                        case "ImageTexture":
                        case "PixelTexture":
                        case "MovieTexture":
                        case "CompositeTexture3D":
                        case "MultiTexture":
                        case "ProceduralTexture":
                            return "texture";
                        case "TextureTransform":
                            return "textureTransform";
                    }
                    break;
                case VrmlDef.Sound:
                    return "source";



            }
            // Tests if there is only one sub node in the node
            int found = 0;
            string foundName = "";
            // Counts fields that have the field flag set and a type including SFNode's bits.
            // Exactly one match returns its key; zero or several return "". For example, a node
            // with a single such field named source gives "source", and a node with two gives "".
            foreach (DictionaryEntry entry in node.ToCollection()) {
                VRMLDatatype field = (VRMLDatatype)entry.Value;
                if (field.field && (field.VrmlDatatype & VrmlDef.SFNode) == VrmlDef.SFNode) {
                    found++;
                    foundName = entry.Key.ToString();
                }
            }
            if (found == 1)
                return foundName;
            return "";
        }
        /// Gets list with availabe sub-node-types
        /// <param name="node">the node</param>
        public static StringCollection AvailableSubnodes(SFNode node) {
            // Lists the type names that can be inserted under the node now. For Shape, Appearance,
            // Sound and IndexedFaceSet, a slot offers its types only while GetField returns null
            // for it.
            StringCollection nodeList = new StringCollection();
            
            switch (node.VrmlDatatype) {
                case VrmlDef.Transform:
                case VrmlDef.ExternProtoType:
                case VrmlDef.Group:
                case VrmlDef.LOD:
                case VrmlDef.Switch:
                case VrmlDef.Billboard:
                case VrmlDef.Collision:
                case VrmlDef.Inline:
                case VrmlDef.Anchor:
                case VrmlDef.MFNode:
                case VrmlDef.SceneGraph:
                    // All grouping-like nodes get the same fixed list, however many children they
                    // already hold.
                    nodeList.Add("Anchor"); nodeList.Add("Billboard"); nodeList.Add("Collision"); nodeList.Add("ExternProtoType"); nodeList.Add("Fog");
                    nodeList.Add("Group"); nodeList.Add("Inline"); nodeList.Add("LOD"); nodeList.Add("ProtoType"); nodeList.Add("Script"); nodeList.Add("Shape");
                    nodeList.Add("Sound"); nodeList.Add("Switch"); nodeList.Add("Transform"); nodeList.Add("Viewpoint");
                    break;
                case VrmlDef.Shape:
                    if (node.GetField("appearance") == null)
                        nodeList.Add("Appearance");
                    if (node.GetField("geometry") == null) {
                        nodeList.Add("Box"); nodeList.Add("Cone"); nodeList.Add("Cylinder"); nodeList.Add("ElevationGrid"); nodeList.Add("Extrusion");
                        nodeList.Add("IndexedFaceSet"); nodeList.Add("IndexedLineSet"); nodeList.Add("PointSet"); nodeList.Add("Sphere");
                        nodeList.Add("Text");
                    }
                    break;
                case VrmlDef.Appearance:
                    // Texture slot types are split around Material, but both checks test the same
                    // texture field, so they appear together or not at all.
                    if (node.GetField("texture") == null)
                        nodeList.Add("ImageTexture");
                    if (node.GetField("material") == null)
                        nodeList.Add("Material");
                    if (node.GetField("texture") == null) {
                        nodeList.Add("MovieTexture"); nodeList.Add("PixelTexture"); nodeList.Add("ProceduralTexture");
                    }
                    if (node.GetField("textureTransform") == null)
                        nodeList.Add("TextureTransform");
                    break;
                case VrmlDef.Sound:
                    if (node.GetField("source") == null) {
                        nodeList.Add("AudioClip");
                        nodeList.Add("MovieTexture");
                    }
                    break;
                case VrmlDef.IndexedFaceSet:
                    if (node.GetField("color") == null)
                        nodeList.Add("Color");
                    if (node.GetField("coord") == null)
                        nodeList.Add("Coordinate");
                    if (node.GetField("normal") == null)
                        nodeList.Add("Normal");
                    if (node.GetField("texCoord") == null)
                        nodeList.Add("TextureCoordinate");
                    break;
                }
            // The scene root also gets the scene-wide nodes, in addition to the group list above.
            if (node.VrmlDatatype == VrmlDef.SceneGraph) {
                nodeList.Add("NavigationInfo");
                nodeList.Add("Background");
                nodeList.Add("WorldInfo");
            }

            return nodeList;
        }
        /// Removes a sub-node from the given node.
        /// <param name="parent">the parent node</param>
        /// <param name="node">the sub-node to remove</param>
        public static void RemoveSubnode(SFNode parent, SFNode node) {
            // On the container path, the node leaves the child list and its parent links are
            // updated. On the slot path, only the slot is cleared and the node's parent links stay
            // as they are.
            if (HasChildNodes(parent)) {
                MFNode mfnode = GetChildNodes(parent);
                mfnode.nodelist.Remove(node);
                mfnode.Changed = true;
                // The main parent may point either to the owning node or to its MFNode, so both
                // are matched. For example, predecessor P with Predecessors [Q, P], after removal
                // from P, ends with predecessor Q and an empty list.
                if (node.predecessor == parent || node.predecessor == mfnode) {
                    node.predecessor = null;
                }
                if (node.Predecessors != null) {
                    // Loops over a copy because entries are removed from the list during the loop;
                    // the first other parent met after the main one is cleared is promoted.
                    foreach (SFNode entry in (ArrayList)node.Predecessors.Clone()) {
                        if (entry == parent || entry == mfnode)
                            node.Predecessors.Remove(entry);
                        else if (node.predecessor == null) {
                            node.predecessor = entry;
                            node.Predecessors.Remove(entry);
                        }
                    }
                }
                return;
            }
            // A Shape clears only the first slot that holds the node. An Appearance clears every
            // slot that holds it.
            switch (parent.VrmlDatatype) {
                case VrmlDef.Shape:
                    Shape shape = (Shape)parent;
                    if (node == shape.appearance) {
                        shape.appearance = null; return;
                    }
                    if (node == shape.geometry) {
                        shape.geometry = null; return;
                    }
                    break;
                case VrmlDef.Appearance:
                    Appearance app = (Appearance)parent;
                    if (app.material == node)
                        app.material = null;
                    if (app.texture == node)
                        app.texture = null;
                    if (app.textureTransform == node)
                        app.textureTransform = null;
                    return;
            }
        }
        /// Removes a parent from the given node
        /// <param name="node">the node</param>
        /// <param name="parent">the parent to remove</param>
        public static void RemoveParent(SFNode node, SFNode parent) {
            // Uses the same promotion rule as RemoveSubnode but leaves child lists untouched. For
            // example, predecessor A with Predecessors [B, C], after removing A, becomes B with
            // [C]. Removing C instead keeps A as main and leaves B in place.
            if (node.predecessor == parent)
                node.predecessor = null;
            if (node.Predecessors != null) {
                foreach (SFNode entry in (ArrayList)node.Predecessors.Clone()) {
                    if (entry == parent)
                        node.Predecessors.Remove(entry);
                    else if (node.predecessor == null) {
                        node.predecessor = entry;
                        node.Predecessors.Remove(entry);
                    }
                }
            }
        }
        /// Adds a subnode to the given node 
        /// <param name="parent">the parent node</param>
        /// <param name="node">the sub-node to add</param>
        public static void AddNode(SFNode parent, SFNode node) {
            // Only containers accept nodes here. For a Shape or Appearance parent nothing happens,
            // and their slots must be set directly.
            if ( HasChildNodes(parent)) {
                MFNode mfnode = GetChildNodes(parent);
                // The node is appended with no duplicate check, so adding it twice lists it twice.
                mfnode.nodelist.Add(node);
                // The parent becomes the main parent if none is set. Otherwise it goes into
                // Predecessors, again without the duplicate check that AddParent makes.
                if (node.predecessor == null || node.predecessor == parent) {
                    node.predecessor = parent;
                    return;
                }
                if (node.Predecessors == null)
                    node.Predecessors = new ArrayList();
                node.Predecessors.Add(parent);
            }
        }
        /// Replaces a given node by another one in the sub-node-tree
        /// <param name="parent">the parent node</param>
        /// <param name="node">the node to replace</param>
        /// <param name="other">the replacing node</param>
        public static void ReplaceSubnode(SFNode parent, SFNode node, SFNode other) {
            // A null parent leaves everything unchanged.
            if (parent == null)
                return;
            
            if (HasChildNodes(parent)) {
                MFNode mfnode = GetChildNodes(parent);
                // Every occurrence in the child list is replaced. For each one, the old node loses
                // the parent and the new node gains it; AddParent refuses the duplicate on any
                // later occurrence.
                for (int i = 0; i < mfnode.nodelist.Count; i++) {
                    if (mfnode.nodelist[i] == node) {
                        RemoveParent(node,parent);
                        mfnode.nodelist[i] = other;
                        AddParent(other, parent);
                        mfnode.Changed = true;
                    }
                }
                return;
            }
            switch (parent.VrmlDatatype) {
                case VrmlDef.Shape:
                    Shape shape = (Shape)parent;
                    // In a Shape, the appearance slot is tested first and only one slot is
                    // replaced. The new node is marked changed.
                    if (node == shape.appearance) {
                        shape.appearance = other;
                        shape.appearance.Changed = true;
                        return;
                    }
                    if (node == shape.geometry) {
                        shape.geometry = other;
                        shape.geometry.Changed = true;
                        return;
                    }
                    break;
                case VrmlDef.Appearance:
                    // In an Appearance, every slot that holds the old node is replaced and marked
                    // changed.
                    Appearance app = (Appearance)parent;
                    if (app.material == node) {
                        app.material = other;
                        app.material.Changed = true;
                    }
                    if (app.texture == node) {
                        app.texture = other;
                        app.texture.Changed = true;
                    }
                    if (app.textureTransform == node) {
                        app.textureTransform = other;
                        app.textureTransform.Changed = true;
                    }
                    break;
            }
        }
        /// Computes the type structure of a given SFNode
        /// <param name="node">the node</param>
        public static string TypeSignature(SFNode node) {
            // Builds the node name followed by one entry per non-null field: an optional #comment#
            // taken from ParentNode.Comments, then key, value name, Type and DataType, ending in "
            // / ". For example, field size with value name n, Type field and DataType SFVec3f
            // gives "size n field SFVec3f / ".
            StringBuilder sb = new StringBuilder(node.Name +" ");
            ParentNode pnode = null;
            if (node is ParentNode)
                pnode = (ParentNode)node;
            foreach (FieldListEntry entry in node.ToArrayList()) {
                if (entry != null && entry.Value != null) {
                    string s = "";
                    if (pnode != null && pnode.Comments != null && pnode.Comments.ContainsKey(entry.Key)) {
                        s = "#" + pnode.Comments[entry.Key].ToString() + "#";
                    }
                    sb.Append(s + entry.Key + " " + entry.Value.Name + " " + entry.Value.Type + " " + entry.Value.DataType + " / ");
                }
            }
            return sb.ToString();
        }
        /// Computes a list containing all predecessors of a node
        /// <param name="node">the node</param>
        public static ArrayList GetAllPredecessors(SFNode node) {
            ArrayList al = new ArrayList();
            // The main parent always comes first, even when it is null, so callers must skip null
            // entries. Only direct parents are listed, not ancestors further up.
            al.Add(node.predecessor);
           
            if (node.Predecessors != null)
                al.AddRange(node.Predecessors);
            return al;
        }
        /// Computes a list containing all sub-nodes of a node
        /// <param name="node">the node</param>
        public static List<SFNode> GetAllSubnodes(SFNode node) {
            // The root itself is not included. Nodes are listed depth first: for A with children B
            // and C, where B has D, the result is [B, D, C].
            List< SFNode> list = new List<SFNode>();
            AddSubnodesRec(node, list);
            return list;
        }
        /// Recursivly adds sub-nodes to a list
        /// <param name="node">the node</param>
        /// <param name="nodeList">the list to fill</param>
        protected static void AddSubnodesRec(SFNode node, List<SFNode> nodeList) {
            // There is no record of visited nodes, so a node reached along two paths is listed
            // twice.
            foreach (SFNode child in GetSubNodes(node)) {
                nodeList.Add(child);
                AddSubnodesRec(child, nodeList);
            }
        }
       
        /// <summary>
        /// Returns false for the listed non-visual and helper types. Every other type, unknown ones
        /// included, is assumed to have a bounding box.
        /// </summary>
        public static bool HasBoundingBox(SFNode sfnode) {
            switch (sfnode.VrmlDatatype) {
                case VrmlDef.SensorNode:
                case VrmlDef.InterpolatorNode:
                case VrmlDef.LightNode:
                case VrmlDef.Script:
                case VrmlDef.Appearance:
                case VrmlDef.Material:
                case VrmlDef.ImageTexture:
                case VrmlDef.Background:
                case VrmlDef.PositionInterpolator:
                case VrmlDef.PointLight:
                case VrmlDef.SpotLight:
                case VrmlDef.Viewpoint:
                case VrmlDef.NavigationInfo:
                case VrmlDef.MovieTexture:
                case VrmlDef.TextureTransform:
                case VrmlDef.AudioClip:
                case VrmlDef.Color:
                case VrmlDef.ColorInterpolator:
                case VrmlDef.CylinderSensor:
                case VrmlDef.DirectionalLight:
                case VrmlDef.FontStyle:
                case VrmlDef.Normal:
                case VrmlDef.NormalInterpolator:
                case VrmlDef.OrientationInterpolator:
                case VrmlDef.PixelTexture:
                case VrmlDef.PlaneSensor:
                case VrmlDef.ProximitySensor:
                case VrmlDef.ScalarInterpolator:
                case VrmlDef.SphereSensor:
                case VrmlDef.TextureCoordinate:
                case VrmlDef.TimeSensor:
                case VrmlDef.TouchSensor:
                case VrmlDef.VisibilitySensor:
                case VrmlDef.WorldInfo:
                case VrmlDef.SceneGraph:
                    return false;
                default:
                    break;
            }
            return true;
        }
        
        public static void RemoveNode(SceneGraph scene, string defName) {
            SFNode node = null;
            // The node is searched for by DEF name in Definitions first, then in localDefinitions.
            // A name in neither leaves the scene unchanged.
            if (scene.Definitions.Contains(defName))
                node = (SFNode)scene.Definitions[defName];
            else if (scene.localDefinitions.Contains(defName))
                node = (SFNode)scene.localDefinitions[defName];
            else
                return;
            // Copied because RemoveSubnode changes the predecessor lists being looped over.
            // The main parent entry is null for a node that has none.
            foreach (SFNode parent in (ArrayList)GetAllPredecessors(node).Clone()) {
                // Each recorded parent then removes the node through RemoveSubnode, which also
                // updates the parent links.
                if (parent != null)
                    RemoveSubnode(parent, node);
            }
        }
        /// <summary>
        /// Treats a null reference, or an instance of exactly the SFNode base class, as empty.
        /// Subclasses have other full type names, so they never match.
        /// </summary>
        public static bool IsNull(SFNode node) {
            if (node == null)
                return true;
            if (node.GetType().ToString() == "Gardanor.X3d.SFNode")
                return true;
            return false;
        }
    }
}
