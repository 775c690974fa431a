using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Gardanor.X3d
{
	/// <summary>
	/// Feld mit einer Liste von 3D-Vektoren.
	/// </summary>
	public class MFVec3f : MFDatatype
	{
		/// <summary>
		/// Liste tridimemsionaler Vektoren
		/// </summary>
		public List<SmallSFVec3f> vec3flist;
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		public MFVec3f()
		{
			this.VrmlDatatype = VrmlDef.MFVec3f;
			this.vec3flist = new List<SmallSFVec3f>();
		}
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="type">Feldtype</param>
		/// <param name="name">Feldname</param>
		/// <param name="parent">Vorgänger</param>
		public MFVec3f(string type,string name, SFNode parent):base(type,name,parent)
		{
			this.VrmlDatatype = VrmlDef.MFVec3f;
			this.vec3flist = new List<SmallSFVec3f>();
		}
		
		/// <summary>
		/// Overwriting this[] operator
		/// </summary>
		public SmallSFVec3f this[int i]
		{
			get { return vec3flist[i];}
			set { vec3flist[i] = value;}
		}

		/// <summary>
		/// Es wird ein Vektor(en) dazugefügt
		/// </summary>
		/// <param name="vectors">Vektoren</param>
		public void Add(params SFVec3f[] vectors)
		{
			foreach(SFVec3f vec in vectors)
			{
				SmallSFVec3f vec3;
				vec3.x=vec.x;
				vec3.y=vec.y;
				vec3.z=vec.z;
				this.vec3flist.Add(vec3);
			}
		}

		/// <summary>
		/// Es wird ein Vektor dazugefügt
		/// </summary>
		/// <param name="x">X-Koordinate</param>
		/// <param name="y">Y-Koordinate</param>
		/// <param name="z">Z-Koordinate</param>
		public void Add(double x,double y,double z)
		{
			SmallSFVec3f vec3;
			vec3.x=x;
			vec3.y=y;
			vec3.z=z;
			this.vec3flist.Add(vec3);
		}

		/// <summary>
		/// Es wird ein Vektor dazugefügt
		/// </summary>
		/// <param name="vec">Vektor</param>
		public void Add(SmallSFVec3f vec)
		{
			this.vec3flist.Add(vec);
		}

		/// <summary>
		/// Inhalt als String
		/// </summary>
		public override string FieldString
		{
			set
			{
				// An empty string leaves the current content unchanged instead of clearing it.
				if(value!="")
					this.FromStringParser(new StringParser(value));
			}
			get
			{
				if(isflag)
					return("IS "+this.isname);
				StringBuilder sb=new StringBuilder("[");
				int fromBeg=1;
				//count for linebreak
				int i_Zeilenumbruch=0;
				foreach(SmallSFVec3f vec in this.vec3flist)
				{
					// Counts three numbers per vector; after more than 1000 a newline is inserted,
					// roughly every 334 vectors.
					i_Zeilenumbruch+=3;
					if(fromBeg!=1)
						sb.Append(",");
					else
						fromBeg=0;

					if(i_Zeilenumbruch>1000)
					{
						sb.Append("\n");
						i_Zeilenumbruch=0;
					}
						
					sb.Append(" "+vec.x.ToString(SceneGraph.X3dNumberFormatInfo)+" "+vec.y.ToString(SceneGraph.X3dNumberFormatInfo)+" "+vec.z.ToString(SceneGraph.X3dNumberFormatInfo));
				}
				sb.Append("]");
				return(sb.ToString());
			}
		}
		
		/// <summary>
		/// Inhalt in Datei ablegen
		/// </summary>
		/// <param name="sw">StreamWriter</param>
		public override void WriteFieldstringToStream(StreamWriter sw)
		{
			if(isflag)
			{
				sw.Write("IS "+this.isname);
				return;
			}
			// Writes the same text the FieldString getter builds, straight to the stream without
			// building a string.
			sw.Write("[");
			int fromBeg=1;
						
			//count for linebreak
			int i_Zeilenumbruch=0;
						
			foreach(SmallSFVec3f vec in this.vec3flist)
			{
				i_Zeilenumbruch+=3;
				if(fromBeg!=1)
					sw.Write(",");
				else
					fromBeg=0;
				if(i_Zeilenumbruch>1000)
				{
					sw.Write("\n");
					i_Zeilenumbruch=0;
				}
							
				sw.Write(" "+vec.x.ToString(SceneGraph.X3dNumberFormatInfo)+" "+vec.y.ToString(SceneGraph.X3dNumberFormatInfo)+" "+vec.z.ToString(SceneGraph.X3dNumberFormatInfo));
			}
			sw.Write("]");
		}

		/// <summary>
		/// Inhalt aus Stringparser lesen
		/// </summary>
		/// <param name="sp">Stringparser</param>
		public override void FromStringParser(StringParser sp)
		{
			string s;
			double x=0.0,y=0.0,z=0.0;
			int neue=1;

			//alte Values löschen
			this.vec3flist.Clear();

			s=sp.NextIdentifier();

			// Without a bracket a single vector is read from three tokens; a failure on any of
			// them adds nothing.
			if(s!="[")
			{
				try
				{
					x=Double.Parse(s,SceneGraph.X3dNumberFormatInfo);
					s=sp.NextIdentifier();
					y=Double.Parse(s,SceneGraph.X3dNumberFormatInfo);
					s=sp.NextIdentifier();
					z=Double.Parse(s,SceneGraph.X3dNumberFormatInfo);
					this.Add(x,y,z);
				}
				catch(System.Exception){}
			}
			else
			{
				s=sp.NextIdentifier();
				while(!sp.IsEnd() && s!="]")
				{
					// Nested brackets are skipped, so input such as [[1 2 3]] still reads as flat
					// numbers.
					while(((s=="[" || s=="]") && !sp.IsEnd()))
					{
						s=sp.NextIdentifier();
					}

					// Unlike MFVec2f, commas do not reset the state; numbers are grouped strictly
					// in threes, whatever the commas.
					if(s!="," && s!="" &&s!="]")
					{
						try
						{
							// neue counts the next component (1=x, 2=y, 3=z); a vector is added
							// only when z parses.
							if(neue==1)
							{
								x=Double.Parse(s,SceneGraph.X3dNumberFormatInfo);
								neue=2;
							}
							else if(neue==2)
							{
								y=Double.Parse(s,SceneGraph.X3dNumberFormatInfo);
								neue=3;
							}
							else if(neue==3)
							{
								z=Double.Parse(s,SceneGraph.X3dNumberFormatInfo);
								this.Add(x,y,z);
								neue=1;
							}
						}
						catch(System.Exception){}
					}
					s=sp.NextIdentifier();
				}
			}
			// Here routes are fired before changed is set, the reverse of the order in
			// SetSubfield.
			this.UseRoutes();
			this.changed=true;
		}

		/// <summary>
		/// Inhalt in interessantem Index lesen
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>Ergebnis</returns>
		public override VRMLDatatype GetSubfield(int index)
		{
			// A negative index or one past the end returns a fresh zero vector and leaves the list
			// unchanged.
			if(index<0 || index>=this.vec3flist.Count)
				return(new SFVec3f());
			return(new SFVec3f(this.vec3flist[index]));
		}

		/// <summary>
		/// Inhalt in Index lesen
		/// </summary>
		/// <param name="index">Index1</param>
		/// <param name="index2">Index2, 0 für x,1 für y, 2 für z</param>
		/// <returns>Ergebnis</returns>
		public override VRMLDatatype GetSubfield(int index, int index2)
		{
			if(index>=this.vec3flist.Count)
				return(new SFFloat());
			SmallSFVec3f vec=this.vec3flist[index];
			SFFloat value=new SFFloat();
			if(index2==0) value.value=vec.x;
			else if(index2==1) value.value=vec.y;
			else if(index2==2) value.value=vec.z;
			return(value);
		}

		/// <summary>
		/// Inhalt in Index setzen
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="o">Objekt</param>
		public override void SetSubfield(int index, object o)
		{
			if(index<0)
				return;
			while(this.vec3flist.Count<=index)
				this.vec3flist.Add(new SmallSFVec3f());
			try
			{
				// Accepts a SmallSFVec3f or an SFVec3f directly; anything else is parsed from its
				// ToString text.
				if(o is SmallSFVec3f)
					this.vec3flist[index]=(SmallSFVec3f)o;
				else
					this.vec3flist[index]=((SFVec3f)o).ToSmallSFVec3f();
			}
			catch(System.Exception) 
			{
				// An exception thrown by this fallback is not caught here and reaches the caller.
				SFVec3f temVec3 = new SFVec3f();
				temVec3.FieldString=o.ToString();
				this.vec3flist[index]=temVec3.ToSmallSFVec3f();
			}
			this.Changed=true;
			this.UseRoutes();
		}

		/// <summary>
		/// Inhalt in Feldstelle setzen
		/// </summary>
		/// <param name="index">Index1</param>
		/// <param name="index2">Index2</param>
		/// <param name="o">Objekt</param>
		public override void SetSubfield(int index, int index2, object o)
		{
			// Only 0, 1 and 2 (x, y, z) are valid; others return before the list is grown.
			if(index2<0||index2>2)return;
			while(this.vec3flist.Count<=index)
				this.vec3flist.Add(new SmallSFVec3f());
			try
			{
				SmallSFVec3f vec3=this.vec3flist[index];
				if(index2==0)
					vec3.x=Double.Parse(o.ToString(),SceneGraph.X3dNumberFormatInfo);
				else if(index2==1)
					vec3.y=Double.Parse(o.ToString(),SceneGraph.X3dNumberFormatInfo);
				else if(index2==2)
					vec3.z=Double.Parse(o.ToString(),SceneGraph.X3dNumberFormatInfo);
				// The vector is a copy, so the changed component must be stored back into the
				// list.
				this.vec3flist[index]=vec3;
			}
			catch(System.Exception) {}
			this.Changed=true;
			this.UseRoutes();
		}
		
		/// <summary>
		/// Kopie dieses Objekts erstellen
		/// </summary>
		/// <returns>Kopie</returns>
		public override VRMLDatatype FieldClone()
		{
			// Gives the clone its own list; otherwise both objects would share one list of
			// vectors.
			MFVec3f mfvec3=(MFVec3f)base.MemberwiseClone();
			mfvec3.vec3flist= new List<SmallSFVec3f>();
			foreach(SmallSFVec3f vec3 in this.vec3flist)
			{
				mfvec3.vec3flist.Add(new SmallSFVec3f(vec3));
			}
			return(mfvec3);
		}

		/// <summary>
		/// Anzahl Felder
		/// </summary>
		public override int lenght{get{return(this.vec3flist.Count);}}
	}
}
