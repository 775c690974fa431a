/*
 * Tests the script layer. JSInterpreter.Interp evaluates JScript text and returns its value, keeps
 * globals between calls and can reach script types such as SFVec3f and JScriptNodeHolder. Syntax
 * errors surface as JScriptException. The editor helpers re-indent and colour a RichTextBox, and
 * SceneImpl's indexer looks names up in allEvents.
 */
using System.Drawing;
using System.Windows.Forms;
using Gardanor.Scripting;
using Microsoft.JScript;
using Xunit;

namespace Gardanor.Tests
{
	public class ScriptingTests
	{
		[Fact]
		public void InterpRunsScriptsWithScriptingTypesAndDotNetMath()
		{
			object sum = JSInterpreter.Interp("1+2");
			// An integer sum comes back as a boxed int, not a double.
			Assert.IsType<int>(sum);
			Assert.Equal(3, sum);
			Assert.Equal("ab3", JSInterpreter.Interp("'a' + 'b' + 3"));
			// The global g declared here is still defined in the next call.
			JSInterpreter.Interp("var g = 4;");
			Assert.Equal("1 2 4", JSInterpreter.Interp("JScriptNodeHolder.x = g; new SFVec3f(1, 2, JScriptNodeHolder.x).ValueAsString()"));
			Assert.Equal("4", JScriptNodeHolder.AsString());
			// what Script.GetConvertedBody makes of Math.abs(-2) + Math.round(2.6)
			Assert.Equal(5, JSInterpreter.Interp("Math.Abs(-2) + (long)(2.6)"));
		}

		[Fact]
		public void ScriptErrorsAreJScriptExceptionsWithTheirLine()
		{
			// Line is 1-based: the error sits on the second line of the script.
			Assert.Equal(2, Assert.Throws<JScriptException>(() => JSInterpreter.Interp("var a = 1;\nvar b = ;")).Line);
		}

		[Fact]
		public void FormatIndentsByBraceDepthAndFontifyColoursKeywordsAndEvents()
		{
			using (RichTextBox r = new RichTextBox())
			{
				r.Text = "function f() {\nf('{');\n  if (a) {\nb();\n\n }\n}";
				new ScriptHelper().Format(r);
				// Each brace level adds three spaces, the brace inside quotes does not count, the
				// blank line is dropped and a final newline is added.
				Assert.Equal("function f() {\n   f('{');\n   if (a) {\n      b();\n   }\n}\n", r.Text);

				VRMLScriptHelper h = new VRMLScriptHelper();
				h.AddEventIn("set_pos", null);
				h.AddEventOut("pos_changed", null);
				r.Text = "if (set_pos) pos_changed = 1;";
				r.Select(5, 3);
				h.Fontify(r);
				// Fontify restores the selection it was called with.
				Assert.Equal(new[] { 5, 3 }, new[] { r.SelectionStart, r.SelectionLength });
				r.Select(0, 2);
				Assert.Equal(Color.Blue.ToArgb(), r.SelectionColor.ToArgb());
				r.Select(4, 7);
				Assert.Equal(Color.DarkRed.ToArgb(), r.SelectionColor.ToArgb());
				r.Select(13, 11);
				Assert.Equal(Color.DarkViolet.ToArgb(), r.SelectionColor.ToArgb());
			}
		}

		[Fact]
		public void SceneIndexerSplitsNameFromIndex()
		{
			SceneImpl s = new SceneImpl();
			s.allEvents["abc"] = "1 2 3";
			s.allEvents["ab"] = "4";
			Assert.Equal("1 2 3", s["abc"]);
			// A bracketed number gives null, while a bracketed non-number falls back to the plain
			// name abc.
			Assert.Null(s["abc [2]"]);
			Assert.Equal("1 2 3", s["abc [x]"]);
		}
	}
}
