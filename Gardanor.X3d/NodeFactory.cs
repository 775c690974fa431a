using System;
using System.Reflection;

namespace Gardanor.X3d
{
	/// <summary>
	/// Builds nodes and fields by their VRML names and resolves DEF/USE, IS and route names.
	/// </summary>
	public class NodeFactory
	{
		/// <summary>
		/// Returns a new node of the built-in type typeName, made through its (SFNode, ParentNode)
		/// constructor. Known are the node names of VrmlDef that have a class here; any other
		/// name (a PROTO name, ROUTE, an XML element such as ProtoInstance or #text) gives null,
		/// so the caller falls back to its own handling.
		/// </summary>
		public static SFNode GetNode(string typeName, SFNode predecessor, ParentNode world)
		{
			if (typeName == null || !Enum.IsDefined(typeof(VrmlDef), typeName))
				return null;
			VrmlDef def = (VrmlDef)Enum.Parse(typeof(VrmlDef), typeName);
			// Nodes lie between SFNode and MFNode; prototypes are built from their declarations.
			if (def <= VrmlDef.SFNode || def >= VrmlDef.MFNode ||
			    def == VrmlDef.ProtoType || def == VrmlDef.ExternProtoType)
				return null;
			System.Type t = typeof(SFNode).Assembly.GetType("Gardanor.X3d." + typeName);
			if (t == null)
				return null;
			return (SFNode)Activator.CreateInstance(t, new object[] { predecessor, world });
		}

		/// <summary>
		/// Resolves a USE name: the local definitions of context and its ancestors first, then the
		/// local and global definitions of the world and of its universe.
		/// </summary>
		public static SFNode GetNodeReference(string defName, SFNode context)
		{
			if (context == null)
				return null;
			for (SFNode p = context; p != null; p = p.Predecessor)
			{
				if (p.localDefinitions != null && p.localDefinitions.Contains(defName))
					return (SFNode)p.localDefinitions[defName];
			}
			ParentNode w = context.World;
			while (w != null)
			{
				if (w.localDefinitions != null && w.localDefinitions.Contains(defName))
					return (SFNode)w.localDefinitions[defName];
				if (w.Definitions != null && w.Definitions.Contains(defName))
					return (SFNode)w.Definitions[defName];
				if (w.Universe != w)
					w = w.Universe;
				else
					w = null;
			}
			return null;
		}

		/// <summary>
		/// The field name of context itself (set_x writes x of the same node); when context has
		/// none, the interface field of that name of the nearest enclosing prototype (IS).
		/// </summary>
		public static VRMLDatatype GetFieldReference(string name, SFNode context)
		{
			if (context == null)
				return null;
			VRMLDatatype field = context.GetField(name);
			if (field != null)
				return field;
			for (SFNode p = context.Predecessor; p != null; p = p.Predecessor)
			{
				ProtoType proto = p as ProtoType;
				if (proto != null && proto.Fields != null && proto.Fields.Contains(name))
					return (VRMLDatatype)proto.Fields[name];
			}
			return null;
		}

		/// <summary>
		/// The field fieldName of the node nodeDefName, as a route end inside a prototype body.
		/// The event names set_x and x_changed of an exposed field x give the field x.
		/// </summary>
		public static VRMLDatatype GetNodeField(string nodeDefName, string fieldName, SFNode protoContext)
		{
			SFNode node = GetNodeReference(nodeDefName, protoContext);
			if (node == null)
				return null;
			VRMLDatatype field = node.GetField(fieldName);
			if (field == null && fieldName.StartsWith("set_"))
				field = node.GetField(fieldName.Substring(4));
			if (field == null && fieldName.EndsWith("_changed"))
				field = node.GetField(fieldName.Substring(0, fieldName.Length - 8));
			return field;
		}

		/// <summary>
		/// Points the field fieldName of node at field (an IS binding to a prototype's interface
		/// field), so both share one value. A null field or one of another type changes nothing.
		/// </summary>
		public static void SetFieldReference(ref SFNode node, string fieldName, VRMLDatatype field)
		{
			if (node == null || field == null)
				return;
			if (node is ProtoType)
			{
				((ProtoType)node).SetField(fieldName, field);
				return;
			}
			System.Type t = node.GetType();
			FieldInfo fi = t.GetField(fieldName, BindingFlags.Instance |
				BindingFlags.Public | BindingFlags.NonPublic);
			// The Text node keeps its "string" field in text_string.
			if (fi == null && fieldName == "string" && node.VrmlDatatype == VrmlDef.Text)
			{
				fi = t.GetField("text_string", BindingFlags.Instance |
					BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (fi != null && fi.FieldType.IsInstanceOfType(field))
				fi.SetValue(node, field);
		}

		/// <summary>
		/// A new, empty field of the VRML type dataType named name.
		/// </summary>
		/// <param name="access">eventIn, eventOut, exposedField or field</param>
		/// <param name="dataType">SFBool ... MFVec3f, SFNode or MFNode</param>
		/// <param name="name">field name</param>
		/// <returns>the field, or null for a type without a class here</returns>
		public static VRMLDatatype GetField(string access, string dataType, string name)
		{
			switch (dataType)
			{
				case "SFBool":     return new SFBool(access, name, null);
				case "SFColor":    return new SFColor(access, name, (SFNode)null);
				case "SFFloat":    return new SFFloat(access, name, null);
				case "SFImage":    return new SFImage(access, name, null);
				case "SFInt32":    return new SFInt32(access, name, 0, null);
				case "SFRotation": return new SFRotation(access, name, null);
				case "SFString":   return new SFString(access, name, "", null);
				case "SFTime":     return new SFTime(access, name, null);
				case "SFVec2f":    return new SFVec2f(access, name, 0, 0, null);
				case "SFVec3f":    return new SFVec3f(access, name, null);
				case "MFColor":    return new MFColor(access, name, null);
				case "MFFloat":    return new MFFloat(access, name, null);
				case "MFInt32":    return new MFInt32(access, name, (SFNode)null);
				case "MFRotation": return new MFRotation(access, name, null);
				case "MFString":   return new MFString(access, name, null);
				case "MFVec2f":    return new MFVec2f(access, name, null);
				case "MFVec3f":    return new MFVec3f(access, name, null);
				case "SFNode":     return new SFNode(access, name);
				case "MFNode":     return new MFNode(access, name);
			}
			return null;
		}
	}
}
