// Stands in for the .NET Framework's JScript engine (Microsoft.JScript), which Mono lacks:
// the engine and its scope stack; scripts are run by the Jint JavaScript interpreter.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.JScript.Vsa
{
	public class VsaEngine
	{
		private static Dictionary<Assembly, VsaEngine> engines = new Dictionary<Assembly, VsaEngine>();

		internal Jint.Engine jint = new Jint.Engine(new Action<Jint.Options>(SetOptions));
		internal HashSet<string> imported = new HashSet<string>();
		private Stack<ScriptObject> scopes = new Stack<ScriptObject>();

		private VsaEngine()
		{
			// Converted scripts call Math by its .NET names (Math.Abs, Math.PI); a cast (long)(x) rounds.
			jint.Execute("['Abs','Acos','Asin','Atan','Atan2','Cos','Cosh','Exp','Floor','Log','Log10','Max','Min','Pow','Round','Sign','Sin','Sinh','Sqrt','Tan','Tanh']"
				+ ".forEach(function (n) { Math[n] = Math[n.toLowerCase()]; }); Math.Ceiling = Math.ceil;");
			jint.SetValue("long", new Func<double, long>(System.Convert.ToInt64));
		}

		private static void SetOptions(Jint.Options options)
		{
			options.Interop.MemberAccessor = ReadField;
		}

		// obj.name reads a declared field as JScript does; Jint would ask a string indexer of the object first.
		private static Jint.Native.JsValue ReadField(Jint.Engine engine, object target, string name)
		{
			FieldInfo field = target.GetType().GetField(name);
			if (field == null)
				return null;
			return Jint.Native.JsValue.FromObject(engine, field.GetValue(target));
		}

		// One engine per assembly, so globals persist between evaluations.
		public static VsaEngine CreateEngineWithType(RuntimeTypeHandle callingTypeHandle)
		{
			Assembly assembly = Type.GetTypeFromHandle(callingTypeHandle).Assembly;
			lock (engines)
			{
				VsaEngine engine;
				if (!engines.TryGetValue(assembly, out engine))
				{
					engine = new VsaEngine();
					engines[assembly] = engine;
				}
				return engine;
			}
		}

		public void PushScriptObject(ScriptObject obj)
		{
			scopes.Push(obj);
		}

		public ScriptObject PopScriptObject()
		{
			return scopes.Pop();
		}

		public ScriptObject ScriptObjectStackTop()
		{
			return scopes.Peek();
		}
	}
}
