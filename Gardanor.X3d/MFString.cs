using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;

namespace Gardanor.X3d {

	/// <summary>
	/// Container for a Multiple Field String
	/// </summary>
	/// Field name: MFString
	/// Possible Values: 'string' or ["" "" 'string' ""]
	/// Read X3D specification
	public class MFString : MFDatatype {
		/// <summary>
		/// Each entry is one string of the multi-string value, stored without surrounding quotes
		/// unless parsed with them.
		/// </summary>
		public StringCollection sfstringlist;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public MFString() {
			VrmlDatatype=VrmlDef.MFString;
			sfstringlist = new StringCollection();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type">Access type of container</param>
		/// <param name="name">Attribute name of container</param>
		/// <param name="parent">Node container is contained in</param>
		public MFString(string type, string name, SFNode parent) : base(type, name, parent) {		
			VrmlDatatype=VrmlDef.MFString;
			sfstringlist = new StringCollection();
		}

		/// <summary>
		/// Adds a string to the collection
		/// </summary>
		
		public void Add(string value) {
			sfstringlist.Add(value);
		}

		#region RepresentationInternalIO
		/// <summary>
		/// Representation as string
		/// </summary>
		/// Possible Values: 
		/// String containing the attributes a string[,...]
		/// 
		/// Possible Representation in X3D:
		/// [value,...]
		public override string FieldString {
			get {
				StringBuilder sb = new StringBuilder();
			
				// A field bound by IS is written as the reference, not as its values.
				if(isflag) 
					return "IS " + isname;
				bool first=true;
				sb.Append("[");
				
				foreach(string s in sfstringlist) {
					if (!first) sb.Append(",");
					// Entries already containing a quote are written unchanged; all others are
					// wrapped in quotes.
					if (s.IndexOf("\"")!=-1)
						sb.Append(s);
					else
						sb.Append("\"" + s + "\"");
					first=false;
				}
				sb.Append("]");
				return sb.ToString();
			}
			set {
				FromStringParser(new StringParser(value));
				changed=true;
			}
		}

		/// <summary>
		/// Reads attributes of the Container with a StringParser
		/// </summary>
		/// <param name="sp">StringParser containing the data</param>
		public override void FromStringParser(StringParser sp) {
			// Parsing replaces all previous entries.
			sfstringlist.Clear();
			string s=sp.NextIdentifier();
			string st="";
			bool j;
			bool i;
			bool e=true;
			bool z=true;
			bool first=true;
			bool as_multi=true; // when string starts with '[' acts als multi else one value started with [
		
			// Without a leading "[" only one token is read, because the loop breaks after its
			// first pass.
			if (s!="[") as_multi=false;

			if (s.IndexOf("\"")==0)
			{
				// String.Replace returns a new string and the result is discarded, so s keeps its
				// quotes.
				s.Replace("\"","");
				st=s;
			}
			else {
				while(s!="" && s!="]") {
					j=false;
					i=false;
					
					if (s.IndexOf("\"")==0) {
						z=true;
						e=true;
					}
					if (s.IndexOf("\"", 1)!=-1) {
						i=true;
						e=true;
					}
					s.Replace("\"", "");
					j=i;
					

					// An empty token while z is set ends the current entry.
					if (z&&s=="") j=true;

					z=!z;

		
					if(e&&s!="") {
						if ((!first)||(s!="[")) {
							if (st!="") st+=" ";
							st+=s;
						}
					}
					else {
						// Outside a quoted run, brackets and commas are separators and are not
						// added to the text.
						if((s!=",")&&(s!="[")&&(s!="]")&&(s!="\"[\"")&&(s!="\"]\""))
						{
							if(st!="") st+=" ";
							st+=s;
						}
					}
					// A finished entry is stored and the accumulator reset; empty accumulations
					// are never stored.
					if(j&&(st!="")) {
						sfstringlist.Add(st);
						st = ""; 
						e=false;
					}
					first=false;
					if(!as_multi) break;
					
					s=sp.NextIdentifier();
				}
			}
			// Any text left when input ends is stored as a final entry.
			if(st != "") sfstringlist.Add(st);
		}


		
		public override VRMLDatatype GetSubfield(int index) {
			// Reading past the end pads the list with empty strings, so reading grows the
			// collection.
			while (sfstringlist.Count<=index) {
				sfstringlist.Add("");
			}
			SFString sfs= new SFString();
			sfs.value=sfstringlist[index].ToString();
			return sfs;
		}
		
		public override int lenght {
			get { return sfstringlist.Count; }
		}

		public override void SetSubfield(int index, object o) {
			// Pads with empty strings until the list holds index.
			while (sfstringlist.Count<=index) {
				sfstringlist.Add("");
			}
			bool castFailed=false;
			try {
				sfstringlist[index] = (string) o;
			} catch (Exception) {
				castFailed=true;
			}
			// A non-string value falls back to its ToString form; if that fails too, the entry
			// keeps its old value.
			if (castFailed) {
				try {
					sfstringlist[index] = o.ToString();
				} catch (Exception) {}
			}
			changed=true;
			// Routes are run after every set, so listeners see the new value immediately.
			UseRoutes();
		}
		#endregion

		public override VRMLDatatype FieldClone() {
			MFString s;
			s = (MFString) this.MemberwiseClone();
			// The list is replaced so the clone and the original do not share one
			// StringCollection.
			s.sfstringlist = new StringCollection();
			foreach(string sss in sfstringlist)
				s.sfstringlist.Add(sss.ToString());
			return s;
		}

	}
}
