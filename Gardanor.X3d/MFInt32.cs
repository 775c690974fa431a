/*
 * Holds a multi-valued integer field as a List<int> and converts it to and from VRML text. Parsing
 * replaces the whole list, marks the field changed and calls UseRoutes; SetSubfield also notifies.
 * GetSubfield and SetSubfield grow the list with zeros up to the requested index. FieldString and
 * WriteFieldstringToStream emit the same bracketed, comma-separated form, or an IS reference when
 * the field is bound through IS.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for MFInt32.
	/// </summary>
	public class MFInt32 : MFDatatype
	{
        public List<int> sfint32_list;
		public MFInt32()
		{
			VrmlDatatype = VrmlDef.MFInt32;
            sfint32_list = new List<int>();
		}
		public MFInt32(string type, string name, SFNode parent) :
			base(type, name, parent)
		{
			VrmlDatatype = VrmlDef.MFInt32;
            sfint32_list = new List<int>();
		}

		/// <summary>
		/// Entries are parsed at once, so the field starts filled and flagged as changed.
		/// </summary>
		public MFInt32(String type, String name, String entries) :
			base(type, name)
		{
			VrmlDatatype = VrmlDef.MFInt32;

            sfint32_list = new List<int>();

			FromStringParser(new StringParser(entries));
		}

		public override string FieldString
		{
			get
			{
				// A field bound with IS prints only its reference, not its values.
				if (isflag)
					return "IS " + isname;
				else
				{
					bool isFirst = true;

					System.Text.StringBuilder rets = new System.Text.StringBuilder();
					rets.Append("[");
					{
						int valuesOnLine = 0;
						foreach (Object s in sfint32_list)
						{
							if (!isFirst)
								rets.Append(", ");
							else
								isFirst = false;
							// A newline goes in once more than 1000 values are on the current
							// line, so breaks come every 1001 values: 2500 values give breaks
							// before the 1002nd and the 2003rd.
							if (valuesOnLine > 1000)
							{
								rets.Append("\n");
								valuesOnLine = 0;
							}
							valuesOnLine++;
							rets.Append(s.ToString());
						}
					}
					rets.Append("]");
					return rets.ToString();
				}
			}
			set
			{
				FromStringParser(new StringParser(value));
			}

		}

		/// <summary>
		/// Writes the same text as FieldString, but straight to the stream instead of building the
		/// whole string first.
		/// </summary>
		public override void WriteFieldstringToStream(StreamWriter sw)
		{
			if (isflag)
			{
				sw.Write("IS " + isname);
			}
			else
			{

				bool isFirst = true;

				sw.Write("[");
				{
					int valuesOnLine = 0;
					foreach (Object s in sfint32_list)
					{
						if (!isFirst)
						{
							sw.Write(", ");
						}
						else
							isFirst = false;
						if (valuesOnLine > 1000)
						{
							sw.Write("\n");
							valuesOnLine = 0;
						}
						valuesOnLine++;
						sw.Write(s.ToString());
					}
				}
				sw.Write("]");
			}
		}
		public override void FromStringParser(StringParser sp)
		{

			// Clearing first means input that fails to parse leaves an empty or partial list, not
			// the old values.
			sfint32_list.Clear();
			string token = sp.NextIdentifier();
			// A bare number without brackets is taken as a single value, so "7" gives [7]; a token
			// that is not an integer leaves the list empty.
			if (token != "[")
			{
				try
				{
					// 1 Element
					sfint32_list.Add(int.Parse(token));
				}
				catch (Exception e)
				{

				}
			}
			else
			{
				token = sp.NextIdentifier();

				try
				{
					// mehrere Elemente
					while ((token != "") && (token != "]"))
					{
						// Commas and opening brackets are skipped, so "[1, 2 3]" gives [1, 2, 3];
						// the first non-integer token ends parsing and keeps the values read
						// before it.
						if (token != "," && token != "[" && token != "]")
						{
							sfint32_list.Add(int.Parse(token));
						}
						token = sp.NextIdentifier();
					}
				}
				catch (Exception e)
				{

				}
			}
			// The field is flagged and routes fire even when nothing was parsed.
			changed = true;
			UseRoutes();
		}

		public override VRMLDatatype GetSubfield(int index)
		{
			// Reading past the end pads the list with zeros, so a read can lengthen the field.
			while (sfint32_list.Count <= index)
			{
				sfint32_list.Add(0);
			}
			SFInt32 f = new SFInt32();
			try
			{
				f.value = sfint32_list[index];
			}
			catch (Exception e)
			{
			}
			return f;
		}

		public override void SetSubfield(int index, object o)
		{
			while (sfint32_list.Count <= index)
			{
				sfint32_list.Add(0);
			}
			bool parseError = false;
			// A boxed int is stored directly; any other object falls back to parsing its text, and
			// if that also fails the slot keeps its earlier value or the padded zero.
			try
			{
				sfint32_list[index] = ((int)o);
			}
			catch (Exception)
			{
				parseError = true;
			}
			if (parseError)
			{
				try
				{
					sfint32_list[index] = int.Parse(o.ToString());
				}
				catch (Exception e)
				{
				}

			}

			Changed = true;
			UseRoutes();
		}
		public override VRMLDatatype FieldClone()
		{
			MFInt32 rv = (MFInt32)MemberwiseClone();
            // MemberwiseClone copies only the list reference, so the clone gets its own list
            // filled with the same values.
            rv.sfint32_list = new List<int>();
			{
				foreach (int f in sfint32_list)
				{
                    rv.sfint32_list.Add(f);
				}
			}
			return rv;
		}

		public override int lenght
		{
			// Number of stored values.
			get { return sfint32_list.Count; }
		}

	}
}
