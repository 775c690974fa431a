/*
 * Imports the Gardanor.Scripting namespace into a new global scope layered over an existing one.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.JScript;

[CompilerGlobalScope]
public class GardanorImportScope : GlobalScope {
    public GardanorImportScope(GlobalScope e) : base(e, e.engine) {
    }
    public Object ImportGardanorScripting() {
        // The import acts on the engine's top scope, so this scope is pushed first and popped
        // afterwards.
        engine.PushScriptObject(this);
        Microsoft.JScript.Import.JScriptImport("Gardanor.Scripting", engine);
        engine.PopScriptObject();
        return null;
    }
}
