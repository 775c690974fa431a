/*
 * Passes the script text to JSRun.Eval and returns its result unchanged.
 */
namespace Gardanor.Scripting
{
    public class JSInterpreter
    {
        public static
        
        object Interp(string script)
        {
            return global::JSRun.Eval(script);
        }
    }
}
