// Stands in for the .NET Framework's JScript engine (Microsoft.JScript), which Mono lacks:
// the scope objects pushed on the engine's scope stack.
using System;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
	/// <summary>
	/// Scope objects pushed on the engine's scope stack: a static method's stack frame gets one
	/// empty local slot per field before it is pushed. In this stub GlobalScope ignores its parent,
	/// JSLocalField keeps neither name, type nor slot, and JSFunctionAttribute drops its value,
	/// where the .NET Framework classes keep them.
	/// </summary>
	public abstract class ScriptObject
	{
		public VsaEngine engine;
	}

	public class GlobalScope : ScriptObject
	{
		public GlobalScope(GlobalScope parent, VsaEngine engine)
		{
			this.engine = engine;
		}
	}

	public class StackFrame : ScriptObject
	{
		public object[] localVars;

		public static void PushStackFrameForStaticMethod(RuntimeTypeHandle thisclass, JSLocalField[] fields, VsaEngine engine)
		{
			StackFrame frame = new StackFrame();
			frame.engine = engine;
			frame.localVars = new object[fields.Length];
			engine.PushScriptObject(frame);
		}
	}

	public class JSLocalField
	{
		public JSLocalField(string name, RuntimeTypeHandle handle, int slotNumber)
		{
		}
	}

	public interface INeedEngine
	{
		VsaEngine GetEngine();
		void SetEngine(VsaEngine engine);
	}

	public enum JSFunctionAttributeEnum
	{
		HasStackFrame = 8
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class JSFunctionAttribute : Attribute
	{
		public JSFunctionAttribute(JSFunctionAttributeEnum value)
		{
		}
	}
}
