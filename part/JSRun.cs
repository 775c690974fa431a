/*
 * Evaluates a JScript source string at runtime on a fresh engine that has Gardanor.Scripting
 * imported. The code runs inside a pushed stack frame whose two locals hold the code and its
 * result. The class also supplies an engine through INeedEngine, creating one lazily and caching
 * it.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

[Serializable]
public class JSRun : INeedEngine {
	[NonSerialized]
	private VsaEngine cachedEngine;

	[JSFunction(JSFunctionAttributeEnum.HasStackFrame)]
	public static object Eval(string code) {
		object retVal = null;

		VsaEngine jsEngine = VsaEngine.CreateEngineWithType(typeof(JSRun).TypeHandle);
		new GardanorImportScope(new GlobalScope(null, jsEngine)).ImportGardanorScripting();

		JSLocalField[] fields = {	new JSLocalField("code", typeof(string).TypeHandle, 0),
									new JSLocalField("return value", typeof(object).TypeHandle, 1)};
		// Evaluation needs this frame on the script stack, and the finally block pops it even if
		// evaluation throws.
		StackFrame.PushStackFrameForStaticMethod(typeof(JSRun).TypeHandle, fields, jsEngine);

		try {
			Object[] staticVars = ((StackFrame)jsEngine.ScriptObjectStackTop()).localVars;
			staticVars[0] = code; staticVars[1] = retVal;

			object result = Microsoft.JScript.Eval.JScriptEvaluate(code, jsEngine);
			
			// The frame's locals are read again after evaluation because the evaluated code may
			// have changed them.
			staticVars = ((StackFrame)jsEngine.ScriptObjectStackTop()).localVars;
			code = Microsoft.JScript.Convert.ToString(staticVars[0], true);
			retVal = staticVars[1];

			retVal = result;

			staticVars = ((StackFrame)jsEngine.ScriptObjectStackTop()).localVars;
			staticVars[0] = code; staticVars[1] = retVal;
		}
		finally {
			jsEngine.PopScriptObject();
		}
		return retVal;
	}

	VsaEngine INeedEngine.GetEngine() {
		if (cachedEngine == null) {
			cachedEngine = VsaEngine.CreateEngineWithType(typeof(JSRun).TypeHandle);
		}
		return cachedEngine;
	}

	void INeedEngine.SetEngine(VsaEngine engine) {
		cachedEngine = engine;
	}
}
