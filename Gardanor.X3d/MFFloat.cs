using System;
using System.Collections.Generic;
using System.Text;

namespace Gardanor.X3d
{
	/// <summary>
	/// Feld mit einer Liste von Gleitkommazahlen.
	/// </summary>
	public class MFFloat : MFDatatype
	{
		public List<double> sffloatlist;

		public MFFloat()
		{
			VrmlDatatype = VrmlDef.MFFloat;
			sffloatlist = new List<double>();
		}

		public MFFloat(string type, string name, SFNode parent) :
			base(type, name, parent)
		{
			VrmlDatatype = VrmlDef.MFFloat;
			sffloatlist = new List<double>();
		}

		/// <summary>
		/// When the field is bound by IS, only the reference is written.
		/// </summary>
		public override string FieldString
		{
			get
			{
				if (isflag)
					return "IS " + isname;
				StringBuilder rets = new StringBuilder("[");
				bool isFirst = true;
				foreach (double f in sffloatlist)
				{
					if (!isFirst)
						rets.Append(", ");
					else
						isFirst = false;
					rets.Append(f.ToString(SceneGraph.X3dNumberFormatInfo));
				}
				rets.Append("]");
				return rets.ToString();
			}
			set
			{
				FromStringParser(new StringParser(value));
			}
		}

		public override void FromStringParser(StringParser sp)
		{
			sffloatlist.Clear();
			string token = sp.NextIdentifier();
			// A single value may appear without brackets. A value that fails to parse leaves the
			// list truncated at that point, and no error is reported.
			try
			{
				if (token != "[")
				{
					sffloatlist.Add(double.Parse(token, SceneGraph.X3dNumberFormatInfo));
				}
				else
				{
					token = sp.NextIdentifier();
					while ((token != "") && (token != "]"))
					{
						sffloatlist.Add(double.Parse(token, SceneGraph.X3dNumberFormatInfo));
						token = sp.NextIdentifier();
					}
				}
			}
			catch (Exception)
			{
			}
			changed = true;
			UseRoutes();
		}

		public override VRMLDatatype GetSubfield(int index)
		{
			// Reading past the end grows the list with zeros, as in MFInt32.
			while (sffloatlist.Count <= index)
				sffloatlist.Add(0);
			SFFloat f = new SFFloat();
			if (index >= 0)
				f.value = sffloatlist[index];
			return f;
		}

		public override void SetSubfield(int index, object o)
		{
			if (index < 0)
				return;
			while (sffloatlist.Count <= index)
				sffloatlist.Add(0);
			// A value whose text does not parse keeps the slot's old value.
			try
			{
				sffloatlist[index] = double.Parse(o.ToString(), SceneGraph.X3dNumberFormatInfo);
			}
			catch (Exception)
			{
			}
			Changed = true;
			UseRoutes();
		}

		public override VRMLDatatype FieldClone()
		{
			// The member-wise clone would share the list with the original.
			MFFloat rv = (MFFloat)MemberwiseClone();
			rv.sffloatlist = new List<double>(sffloatlist);
			return rv;
		}

		public override int lenght
		{
			get { return sffloatlist.Count; }
		}
	}
}
