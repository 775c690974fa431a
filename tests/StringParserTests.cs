/*
 * Tests StringParser, a tokenizer over VRML and JavaScript text. The identifier, block, word and
 * line readers are called in sequence over one string. Each call moves a shared read position that
 * the next call starts from.
 */
using System.Collections.Generic;
using Xunit;

namespace Gardanor.Tests
{
	public class StringParserTests
	{
		static List<string> Tokens(StringParser sp)
		{
			List<string> l = new List<string>();
			// The empty string marks the end of the input, so the loop stops there.
			for (string t = sp.NextIdentifier(); t != ""; t = sp.NextIdentifier())
				l.Add(t);
			return l;
		}

		[Fact]
		public void VrmlTokensSkipCommentsAndSplitGluedKeywords()
		{
			// The header line is skipped, the #@ line is kept for PopComment, RADIUS0.5 splits
			// into a word and a number, commas separate like spaces and a quoted string stays one
			// token.
			StringParser sp = new StringParser("#VRML V2.0 utf8\n#@ <Name><eng>x</eng></Name>\nDEF Box01 Sphere{RADIUS0.5 url\"a b.wrl\" [1,2 3]} ROUTE A.b TO C.d");
			Assert.Equal(new[] { "DEF", "Box01", "Sphere", "{", "RADIUS", "0.5", "url", "\"a b.wrl\"", "[", "1", "2", "3", "]", "}", "ROUTE", "A.b", "TO", "C.d" }, Tokens(sp));
			Assert.True(sp.IsEnd());
			// PopComment hands out the collected comment once, then returns empty.
			Assert.Equal(" <Name><eng>x</eng></Name>\n", sp.PopComment());
			Assert.Equal("", sp.PopComment());
			// FirstIdentifier rewinds to the start; TestNextIdentifier peeks without moving, so
			// the NextIdentifier after it returns the same token.
			Assert.Equal("DEF", sp.FirstIdentifier());
			Assert.Equal("Box01", sp.TestNextIdentifier());
			Assert.Equal("Box01", sp.NextIdentifier());
		}

		[Fact]
		public void BlocksWordsAndRestOfString()
		{
			StringParser sp = new StringParser("PROTO P [ ] { Group { children [ Shape {} ] } # }\n } 1 2 3 [ 4 5 ] 6 7");
			sp.NextIdentifier(); sp.NextIdentifier(); sp.NextBlock();
			// The block text excludes the outer braces, and the brace after # up to the line end
			// does not close it.
			Assert.Equal(" Group { children [ Shape {} ] } # }\n ", sp.NextBlock());
			Assert.Equal("1 2 3", sp.NextWords(3));
			// With an argument NextBlock reads a square-bracket block; at the next call, with no
			// brackets left, it returns the remaining words.
			Assert.Equal(" 4 5 ", sp.NextBlock(2));
			Assert.Equal("6 7", sp.NextBlock(2));
		}

		[Fact]
		public void RestOfLineMovesPastBlankLines()
		{
			StringParser sp = new StringParser("a\r\n\nb");
			Assert.Equal("a", sp.RestOfLine());
			// The empty line between the two line ends reads as empty, yet the parser is not at
			// the end.
			Assert.Equal("", sp.RestOfLine());
			Assert.False(sp.IsEnd());
			Assert.Equal("b", sp.RestOfLine());
			Assert.True(sp.IsEnd());
		}

		[Fact]
		public void JavaScriptTokensAndBlocks()
		{
			string code = "function f(a) { x = 'a}'; // }\n if (a) { y[1] = \"s }\"; } }";
			StringParser sp = new StringParser(code);
			Assert.Equal("function", sp.FirstJSIdentifier());
			Assert.Equal(" ", sp.NextJSIdentifier());
			Assert.Equal("f", sp.NextJSIdentifier2());
			Assert.Equal("a", sp.NextJSBlock());
			string body = sp.NextJSBlock();
			// Braces inside quotes and after // do not end the body.
			Assert.Equal(" x = 'a}'; // }\n if (a) { y[1] = \"s }\"; } ", body);
			StringParser b = new StringParser(body);
			string rebuilt = b.FirstJSIdentifier();
			// NextJSIdentifier also returns spaces and punctuation as tokens, so joining them
			// rebuilds the body exactly.
			while (!b.IsEnd())
				rebuilt += b.NextJSIdentifier();
			Assert.Equal(body, rebuilt);
			// Init rewinds, and NextJSIdentifier2 skips leading whitespace.
			b.Init();
			Assert.Equal("x", b.NextJSIdentifier2());
		}
	}
}
