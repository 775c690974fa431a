namespace Gardanor.X3d
{
using System;
using System.Collections;
using System.IO;

/// <summary>VRMLDatatype stellt wie in VRML definierte Datentypen dar.</summary>
public class VRMLDatatype : Gardanor.Scripting.TransferType
{
	public SFNode predecessor;
	public VrmlDef VrmlDatatype = VrmlDef.Undefined;
	// Old names of VrmlDef values, used by VrmlInfo_old.cs in Gardanor.Xml.
	public const VrmlDef eNode = VrmlDef.SFNode;
	public const VrmlDef eHTMLNode = VrmlDef.SceneGraph;
	public const VrmlDef eMFNode = VrmlDef.MFNode;
	public const VrmlDef eProtoType = VrmlDef.ProtoType;
	public const VrmlDef eExternProtoType = VrmlDef.ExternProtoType;
	public bool eventIn;
	public bool eventOut;
	public bool field;
	public bool isflag;
	protected string field_string;
	protected bool changed;
	protected string name;
	protected string isname;
	public ArrayList RouteTargets;
	// Set while this field passes its value on, so a loop of routes ends where it started.
	protected bool routing;
	protected bool isProtected;

	public bool isSetType;

	public bool isAddType;

	
	/// <summary>Default Konstruktor.</summary>
	public  VRMLDatatype() 
	{
		changed = false;
		isflag = false;
	}
	/// <summary>Konstruktor.</summary>
	/// <param name="type">eventIn, eventOut, exposedField or field</param>
	public VRMLDatatype(string type) 
	{
		Type = type; FieldString = "";
		changed = false;
		isflag = false;
	}

	public VRMLDatatype(string type, string name) 
	{
		Type = type;
		this.name = name;
		changed = false;
		isflag = false;
	}

	public VRMLDatatype (string type, string name, SFNode parent)
	{
		Type = type;
		this.name = name;
		changed = false;
		isflag = false;
		predecessor = parent;
	}

	/// <returns>returns the value as string</returns>
	public virtual string FieldString 
	{
		get {return field_string;} 
		set {field_string = value;} 
	}

	/// <returns>returns the value as string </returns>
	public virtual string GetStringValue()
	{ return FieldString+"\n"; }

	public string Name 
	{ get {return name;} }
	
	/// <summary>Get the Dimensions of the Datatype</summary>
	public virtual int dim
	{
		get
		{
			switch (VrmlDatatype)
			{
				case VrmlDef.SFVec3f:
					return 3;
				case VrmlDef.SFFloat:
					return 1;
				case VrmlDef.SFBool:
					return 1;
				case VrmlDef.SFRotation:
					return 4;
				case VrmlDef.SFInt32:
				case VrmlDef.SFString:
				case VrmlDef.SFTime:
					return 1;
				case VrmlDef.SFVec2f:
					return 2;
				case VrmlDef.SFColor:
					return 3;
				case VrmlDef.SFNode:
					return 1;
				default:
					return 0;
			}
		}	
	}

	public string Type
	{
		get 
		{
			// Only the four legal flag combinations map to a name; any other mix returns an empty
			// string.
			if (!field & eventIn & !eventOut) 
				return "eventIn";
			if (!field & !eventIn & eventOut) 
				return "eventOut";
			if (field & eventIn & eventOut) 
				return "exposedField";
			if (field & !eventIn & !eventOut) 
				return "field";
			return "";
		}
		set 
		{ 
			switch (value)
			{
				case "eventIn": 
					field = false;
					eventIn = true;
					eventOut = false;
					break;
				case "eventOut": 
					field = false;
					eventIn = false;
					eventOut = true;
					break;
				case "exposedField": 
					field = true;
					eventIn = true;
					eventOut = true;
					break;
				case "field": 
					field = true;
					eventIn = false;
					eventOut = false;
					break;
				// Unknown names clear all three flags, so the value is neither readable nor
				// routable.
				default:
					field = false;
					eventIn = false;
					eventOut = false;
					break;
			}
		}
	}

	/// <returns>returns changed</returns>
	public bool Changed
	{ 
		get {return changed;}
		set 
		{
			changed = value;
			// Marking a value changed also marks its owning node, and so on up the parent chain.
			if (value & predecessor!=null) predecessor.Changed = true;
		} 
	}

	/// <summary>returns the number of fields in an MF type</summary>
	public virtual int NoFields
	{ get {return 0;} }
	
	/// <returns>returns the datatype</returns>
	public string DataType
	{ get 
	  {
	  	return VrmlUtil.GetNameOf(VrmlDatatype);
	  }
	}

	/// <summary>execute get property methodes of this object.</summary>
	/// <param name="name">name of the method without get_</param>
	/// <returns>returns the result an object</returns>
	public virtual object GetProperty(string name) 
	{ return null; }


	/// <summary>makes a 1:1 clone of this object</summary>
	/// <returns>returns a clone</returns>
	public virtual VRMLDatatype FieldClone()
	{
		// Shallow copy: reference members such as RouteTargets and predecessor stay shared with
		// the source.
		return (VRMLDatatype) MemberwiseClone();
	}

	/// <summary>reads an object from an other native object.</summary>
	/// <param name="o">object a source</param>
	public virtual void FromObject(object o)
	{
	}

	/// <summary>Reads from a StringParser</summary>
	/// <param name="sp">StringParser</param>
	public virtual void FromStringParser(StringParser sp)
	{
		// Single values read exactly dim words, SFVec3f taking three; MF types with a fixed
		// element width read whole blocks of that width.
		if (dim==0)
		{
			if(VrmlUtil.GetMFFieldNum(DataType)==0)
				FieldString = sp.NextBlock();
			else
				FieldString = sp.NextBlock(VrmlUtil.GetMFFieldNum(DataType));
		}	
		else
			FieldString = sp.NextWords(dim);
	}

	/// <summary>Uses all routes of this object</summary>
	public void UseRoutes()
	{
		if (routing)
			return;
		routing = true;
		// Each target's FieldString setter runs the target's own routes in turn, so chains carry on.
		if (RouteTargets != null)
		{
			foreach (VRMLDatatype d in RouteTargets) 
			{  
			      d.FieldString = FieldString;
			}
		}
		routing = false;

		// An input named set_x also writes field x of the same node.
		if (Name != null && Name.IndexOf("set_")>=0)
		{
			VRMLDatatype field = (VRMLDatatype) 
				NodeFactory.GetFieldReference( Name.Replace("set_",""), predecessor);

			if (field!=null)
			{
				field.FieldString = FieldString;
			}
		}

		// For a script node, the incoming value is passed to the script function of the same name.
		if (predecessor != null && predecessor.VrmlDatatype == VrmlDef.Script)
		{
			Script sc = (Script)predecessor;
			sc.CallFunction(Name,this);
		}
	}
	
	public virtual VRMLDatatype GetSubfield(int index)
	{
		return null;
	}
	public virtual VRMLDatatype GetSubfield(int index, int index2)
	{
		return null;
	}

	public virtual void SetSubfield (int index, object o)
	{
	}
	public virtual void SetSubfield (int index, int index2, object o)
	{
	}

	public string ValueAsString()
	{ return FieldString; }

	public override string ToString()
	{ return FieldString; }

	public virtual string TypeInfo()
	{
		return "<TypeInfo><Type>"+GetType().ToString()+"</Type><Name>"+Name+
		"</Name><Datatype>"+DataType+
		"</Datatype><FieldString>"+FieldString+
		"</FieldString></TypeInfo>";
	}

	public virtual void WriteFieldstringToStream(StreamWriter sw)
	{
		sw.Write(FieldString);
	}


}




} // namespace
