// Stands in for the .NET Framework's JScript engine (Microsoft.JScript), which Mono lacks:
// a script's syntax or runtime error with the line it occurred on.
using System;

namespace Microsoft.JScript
{
	public class JScriptException : ApplicationException
	{
		private int line;

		internal JScriptException(string message, int line, Exception inner) : base(message, inner)
		{
			this.line = line;
		}

		public int Line
		{
			get { return line; }
		}
	}
}
