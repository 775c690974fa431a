using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Collections.Generic;

namespace Gardanor.X3d
{
	/// <summary>
	/// Feld mit einer Liste von 2D-Vektoren.
	/// </summary>
	public class MFVec2f : MFDatatype
	{
		/// <summary>
		/// Liste mit allen 2D-Vektoren
		/// </summary>
		public List<SmallSFVec2f> vec2f_list;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public MFVec2f()
		{
			this.VrmlDatatype = VrmlDef.MFVec2f;
			this.vec2f_list = new List<SmallSFVec2f>();
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="type">Feldtype</param>
		/// <param name="name">Feldname</param>
		/// <param name="field">Feldinhalt</param>
		/// <param name="parent">Vorgänger</param>
		public MFVec2f(string type,string name,string field,SFNode parent):base(type,name,parent)
		{
			this.VrmlDatatype = VrmlDef.MFVec2f;
			this.vec2f_list = new List<SmallSFVec2f>();
			this.FieldString = field;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="type">Feldtype</param>
		/// <param name="name">Feldname</param>
		/// <param name="parent">Vorgänger</param>
		public MFVec2f(string type,string name, SFNode parent):base(type,name,parent)
		{
			this.VrmlDatatype = VrmlDef.MFVec2f;
			this.vec2f_list = new List<SmallSFVec2f>();
		}
		
		/// <summary>
		/// 2D-Vektor(en) hinzufügen
		/// </summary>
		/// <param name="vectors">hinzuzufügende 2D-Vektoren</param>
		public void Add(params SFVec2f[] vectors)
		{
			foreach(SFVec2f vec in vectors)
			{
				SmallSFVec2f vec2=new SmallSFVec2f();
				vec2.x=vec.x;
				vec2.y=vec.y;
				this.vec2f_list.Add(vec2);
			}
		}

		/// <summary>
		/// 2D-Vektor hinzufügen
		/// </summary>
		/// <param name="x">X-Koordinate</param>
		/// <param name="y">Y-Koordinate</param>
		public void Add(double x,double y)
		{
			SmallSFVec2f vec2=new SmallSFVec2f();
			vec2.x=x;
			vec2.y=y;
			this.vec2f_list.Add(vec2);
		}

		/// <summary>
		/// Feldinhalt als String
		/// </summary>
		public override string FieldString
		{
			set
			{
				// Parsing replaces the whole list; FromStringParser clears it before reading, so
				// assigning text never appends.
				this.FromStringParser(new StringParser(value));
			}
			get
			{
				if(isflag)
					return("IS "+this.isname);
				// Tracks the first element so the separating comma is written only between
				// vectors, never before the first.
				int fromBeg=1;
				StringBuilder sb=new StringBuilder("[");
				//count for linebreak
				int i_Zeilenumbruch=0;
				foreach(SmallSFVec2f vec in this.vec2f_list)
				{
					if(fromBeg!=1)
						sb.Append(",");
					else
						fromBeg=0;

					// Counts written numbers, two per vector; after more than 1000 a newline is
					// inserted, so about every 500 vectors starts a new line.
					i_Zeilenumbruch+=2;
					if(i_Zeilenumbruch>1000)
					{
						sb.Append("\n");
						i_Zeilenumbruch=0;
					}
					// Numbers are written in SceneGraph.X3dNumberFormatInfo, the format parsing uses.
					sb.Append(" "+vec.x.ToString(SceneGraph.X3dNumberFormatInfo)+" "+vec.y.ToString(SceneGraph.X3dNumberFormatInfo));
				}
				sb.Append("]");
				return(sb.ToString());
			}
		}
		
		/// <summary>
		/// Feldinhalt aus StringParser lesen
		/// </summary>
		/// <param name="sp">StringParser</param>
		public override void FromStringParser(StringParser sp)
		{
			this.vec2f_list.Clear();
			string s="";
			double x=0.0,y=0.0;
			int neue=1;
			s=sp.NextIdentifier();
			// Without an opening bracket exactly one vector is read from two tokens; any parse
			// failure leaves the list empty.
			if(s!="[")
			{
				try
				{
					x=Double.Parse(s,SceneGraph.X3dNumberFormatInfo);
					y=Double.Parse(sp.NextIdentifier(),SceneGraph.X3dNumberFormatInfo);
					this.Add(x,y);
				}
				catch(System.Exception) {}
			}
			else
			{
				s=sp.NextIdentifier();
				while(!sp.IsEnd() && s!="]")
				{
					// A comma resets the state, so a dangling x before a comma is dropped and the
					// next number starts a new vector.
					if(s==",")
						neue=1;
					else if(s!="")
					{
						try
						{
							// neue is 1 while waiting for x and 2 while waiting for y; a vector is
							// added only once its y parses.
							if(neue==1)
							{
								x=Double.Parse(s,SceneGraph.X3dNumberFormatInfo);
								neue=2;
							}
							else
							{
								y=Double.Parse(s,SceneGraph.X3dNumberFormatInfo);
								this.Add(x,y);
								neue=1;
							}
						}
						catch(System.Exception){}
					}
					s=sp.NextIdentifier();
				}
			}
			// Changed is set and routes are fired even when nothing could be parsed.
			this.Changed=true;
			this.UseRoutes();
		}

		/// <summary>
		/// Feldinhalt in Index setzen
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="o">Inhalt</param>
		public override void SetSubfield(int index, object o)
		{
			bool fehler=false;
			// Writing past the end pads the list with default vectors up to the index, so the list
			// grows instead of throwing.
			while(this.vec2f_list.Count<=index)
				this.vec2f_list.Add(new SmallSFVec2f());
			try
			{
				// First tries o as SFVec2f; any other object falls through to being parsed from
				// its ToString text.
				this.vec2f_list[index]=((SFVec2f)o).ToSmallSFVec2f();
			}
			catch(System.Exception)
			{
				fehler=true;
			}
			if(fehler==true)
			{
				try
				{
					SFVec2f temVec2 = new SFVec2f();
					temVec2.FieldString=o.ToString();
					this.vec2f_list[index]=temVec2.ToSmallSFVec2f();
				}
				catch(System.Exception) {}
			}
			this.Changed=true;
			this.UseRoutes();
		}

		/// <summary>
		/// Feldinhalt in Index setzen
		/// </summary>
		/// <param name="index">Index1</param>
		/// <param name="index2">Index2 für x(0) oder y(1)</param>
		/// <param name="o">Inhalt</param>
		public override void SetSubfield(int index,int index2, object o)
		{
			// Only 0 (x) and 1 (y) are valid components; other values return without setting
			// Changed or firing routes.
			if(index2<0||index2>1)
				return;
			while(this.vec2f_list.Count<=index)
				this.vec2f_list.Add(new SmallSFVec2f());
			try
			{
				SmallSFVec2f vec=this.vec2f_list[index];
				if(index2==0)
					vec.x=Double.Parse(o.ToString(),SceneGraph.X3dNumberFormatInfo);
				else
					vec.y=Double.Parse(o.ToString(),SceneGraph.X3dNumberFormatInfo);
				// The element is copied out, changed and stored back, because the list hands out a
				// copy of each vector.
				this.vec2f_list[index]=vec;
			}
			catch(System.Exception) {}
			this.Changed=true;
			this.UseRoutes();
		}

		/// <summary>
		/// Feldinhalt aus Index lesen
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>Feld aus Index</returns>
		public override VRMLDatatype GetSubfield(int index)
		{
			// Reading past the end returns a fresh zero vector and leaves the list unchanged.
			if(index>=this.vec2f_list.Count)
				return(new SFVec2f());
			return(new SFVec2f(this.vec2f_list[index]));
		}

		/// <summary>
		/// Feldinhalt aus Index lesen
		/// </summary>
		/// <param name="index">Index1</param>
		/// <param name="index2">Index2 für x(0) oder y (1)</param>
		/// <returns>Ergebnis</returns>
		public override VRMLDatatype GetSubfield(int index, int index2)
		{
			if(index>=this.vec2f_list.Count)
				return(new SFFloat());
			SmallSFVec2f vec=this.vec2f_list[index];
			SFFloat value=new SFFloat();
			if(index2==0) value.value=vec.x;
			else if(index2==1) value.value=vec.y;
			return(value);
		}

		/// <summary>
		/// Kopie dieses Objekts erstellen
		/// </summary>
		/// <returns>Kopie</returns>
		public override VRMLDatatype FieldClone()
		{
			// MemberwiseClone shares the list reference, so a new list with copied vectors is
			// built to keep the clone independent.
			MFVec2f mfvec2=(MFVec2f)base.MemberwiseClone();
			mfvec2.vec2f_list= new List<SmallSFVec2f>();
			foreach(SmallSFVec2f vec2 in this.vec2f_list)
			{
				mfvec2.vec2f_list.Add(new SmallSFVec2f(vec2));
			}
			return(mfvec2);
		}

		/// <summary>
		/// Eigenschaften
		/// </summary>
		/// <param name="name">Eigenschaftsname</param>
		/// <returns>Ergebnis</returns>
		public override Object GetProperty(string name)
		{
			// Only "length" is known; every other property name yields null.
			if(name=="length")
			{
				SFInt32 value=new SFInt32();
				value.value=this.vec2f_list.Count;
				return(value);
			}
			return(null);
		}

		/// <summary>
		/// Anzahl Felder
		/// </summary>
		public override int lenght{get{return(this.vec2f_list.Count);}}
	}

  /// <summary>
  /// Color node holding a list of colors.
  /// </summary>
  public class Color : SFNode
  {
    /// <summary>
    /// creates new Color node
    /// </summary>
    /// <param name="predecessor"></param>
    /// <param name="World"></param>
    public Color(SFNode predecessor, ParentNode World) : base(predecessor, World)
    {
      this.init();
    }

    /// <summary>
    /// initialize with defaults
    /// </summary>
    public void init()
    {
      this.name = "Color";
      // The color field is created with this node as its parent.
      this.color = new MFColor("exposedField", "color", this);
      this.VrmlDatatype = VrmlDef.Color;
    }

    /// <summary>
    /// color field
    /// </summary>
    public MFColor color;

    /// <summary>
    /// node as a collection
    /// </summary>
    /// <returns></returns>
    public override System.Collections.Hashtable ToCollection()
    {
      System.Collections.Hashtable node = new System.Collections.Hashtable();
      // Keys in the collection match the field names.
      node.Add("color", this.color);
      return node;
    }
  }
}
