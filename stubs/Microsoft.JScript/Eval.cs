// Stands in for the .NET Framework's JScript engine (Microsoft.JScript), which Mono lacks:
// evaluation, conversion and namespace import, handed to the Jint JavaScript interpreter.
using System;
using System.Globalization;
using System.Reflection;
using Jint.Runtime.Interop;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
	public class Eval
	{
		// An integral number comes back as an int; a syntax or runtime error as JScriptException.
		public static object JScriptEvaluate(object source, VsaEngine engine)
		{
			string code = source as string;
			if (code == null)
				return source;
			object result;
			try
			{
				result = engine.jint.Evaluate(code).ToObject();
			}
			catch (Jint.Runtime.JavaScriptException e)
			{
				throw new JScriptException(e.Message, e.Location.Start.Line, e);
			}
			if (result is double)
			{
				double d = (double)result;
				if (d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue)
					return (int)d;
			}
			return result;
		}
	}

	public class Convert
	{
		public static string ToString(object value, bool explicitOK)
		{
			if (value == null)
				return "undefined";
			if (value is bool)
			{
				if ((bool)value)
					return "true";
				return "false";
			}
			if (value is IConvertible)
				return ((IConvertible)value).ToString(CultureInfo.InvariantCulture);
			return value.ToString();
		}
	}

	public class Import
	{
		// Makes the public types of the namespace, found in the loaded assemblies, known to scripts by name.
		public static void JScriptImport(string name, VsaEngine engine)
		{
			if (engine.imported.Contains(name))
				return;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.IsDynamic)
					continue;
				Type[] types;
				try
				{
					types = assembly.GetExportedTypes();
				}
				catch (Exception)
				{
					continue;
				}
				foreach (Type type in types)
				{
					if (type.Namespace == name)
					{
						engine.jint.SetValue(type.Name, TypeReference.CreateTypeReference(engine.jint, type));
						engine.imported.Add(name);
					}
				}
			}
		}
	}
}
