/*
 * Keeps named options as strings in one dictionary, with a shared instance in Exemplar and three
 * defaults set by the constructor.
 */
using System.Collections.Generic;

namespace Gardanor
{
	/// <summary>
	/// The program's option store. Flags are kept as the text "true" or "false".
	/// </summary>
	public class Options : IOptions
	{
		private static Options exemplar = new Options();
		protected Dictionary<string, string> values = new Dictionary<string, string>();

		public Options()
		{
			values["Quick Loading"] = "false";
			values["ParsePrototypes"] = "true";
			values["CallVrmlScripts"] = "true";
		}

		public static Options Exemplar
		{
			get { return exemplar; }
		}

		public bool GetBool(string name)
		{
			return GetFlag(name);
		}

		public bool GetFlag(string name)
		{
			// An unknown name yields "", so it reads as false; case is ignored, so "True" also
			// counts as true.
			return GetStringValue(name).ToLower() == "true";
		}

		public string GetStringValue(string name)
		{
			string value;
			if (values.TryGetValue(name, out value))
				return value;
			return "";
		}

		public void SetValue(string name, string strvalue)
		{
			// Overwrites any earlier value stored under the same name.
			values[name] = strvalue;
		}
	}
}
