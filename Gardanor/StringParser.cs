using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Gardanor
{
	/// <summary>
	/// Tokenizer for VRML values, whole VRML files and JavaScript text.
	/// VRML tokens are separated by whitespace and commas; [ ] { } are tokens of their own and a
	/// quoted string is one token with its quotes. "#" comments are skipped; the text of "#@"
	/// comments is kept until PopComment. JavaScript tokens are words, quoted strings, runs of
	/// whitespace and single punctuation characters.
	/// </summary>
	public class StringParser
	{
		protected string text = "";
		protected int pos = 0;
		protected int savedPos = 0;
		protected int startLast = 0;
		protected int endLast = 0;
		protected StringBuilder comments = new StringBuilder();

		// a keyword glued to a number, e.g. "RADIUS0.5"
		protected static Regex keywordNumber = new Regex(@"^([A-Za-z_]+)([-+]?[0-9]*\.[0-9]+([eE][-+]?[0-9]+)?)$");

		public StringParser()
		{
		}

		public StringParser(string text)
		{
			if (text != null)
				this.text = text;
		}

		/// <summary>
		/// Loads the whole text of the reader; length is not needed for that.
		/// </summary>
		public void Read(StreamReader sr, long length)
		{
			text = sr.ReadToEnd();
			Init();
		}

		public void ReadFromStream(Stream s)
		{
			text = new StreamReader(s).ReadToEnd();
			Init();
		}

		public void Close()
		{
			text = "";
			Init();
		}

		/// <summary>
		/// Back to the start of the text.
		/// </summary>
		public void Init()
		{
			pos = 0;
			startLast = endLast = 0;
			comments.Length = 0;
		}

		/// <summary>
		/// True once the whole text has been read.
		/// </summary>
		public bool IsEnd()
		{
			return pos >= text.Length;
		}

		public long Length
		{
			get { return text.Length; }
		}

		public long CurrentPos
		{
			get { return pos; }
		}

		public int StartPosLastIdentifier
		{
			get { return startLast; }
		}

		public int EndPosLastIdentifier
		{
			get { return endLast; }
		}

		public void SaveStartpos()
		{
			savedPos = pos;
		}

		public void LoadStartpos()
		{
			pos = savedPos;
		}

		public override string ToString()
		{
			return text;
		}

		// ---------------------------------------------------------------- VRML

		protected void SkipSpaceAndComments()
		{
			while (pos < text.Length)
			{
				char c = text[pos];
				if (char.IsWhiteSpace(c) || c == ',')
				{
					pos++;
				}
				else if (c == '#')
				{
					int end = text.IndexOfAny(new char[] { '\n', '\r' }, pos);
					if (end < 0)
						end = text.Length;
					if (pos + 1 < text.Length && text[pos + 1] == '@')
						comments.Append(text.Substring(pos + 2, end - pos - 2)).Append('\n');
					pos = end;
				}
				else
					return;
			}
		}

		protected int QuotedEnd(int start)
		{
			int i = start + 1;
			while (i < text.Length && text[i] != text[start])
			{
				if (text[i] == '\\')
					i++;
				i++;
			}
			return Math.Min(i + 1, text.Length);
		}

		public string NextIdentifier()
		{
			SkipSpaceAndComments();
			int start = pos;
			if (pos >= text.Length)
				return "";
			char c = text[pos];
			if (c == '[' || c == ']' || c == '{' || c == '}')
				pos++;
			else if (c == '"')
				pos = QuotedEnd(pos);
			else
			{
				while (pos < text.Length && !char.IsWhiteSpace(text[pos]) && "[]{},\"#".IndexOf(text[pos]) < 0)
					pos++;
				Match m = keywordNumber.Match(text.Substring(start, pos - start));
				if (m.Success)
					pos = start + m.Groups[1].Length;
			}
			startLast = start;
			endLast = pos;
			return text.Substring(start, pos - start);
		}

		public string FirstIdentifier()
		{
			Init();
			return NextIdentifier();
		}

		public string FirstWord()
		{
			return FirstIdentifier();
		}

		/// <summary>
		/// The next token without reading it.
		/// </summary>
		public string TestNextIdentifier()
		{
			int p = pos, s = startLast, e = endLast, l = comments.Length;
			string ret = NextIdentifier();
			pos = p; startLast = s; endLast = e; comments.Length = l;
			return ret;
		}

		/// <summary>
		/// The next n tokens joined by blanks.
		/// </summary>
		public string NextWords(int n)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < n; i++)
			{
				if (i > 0)
					sb.Append(' ');
				sb.Append(NextIdentifier());
			}
			return sb.ToString();
		}

		/// <summary>
		/// The inside of the next balanced {...} or [...] block, without the outer brackets.
		/// </summary>
		public string NextBlock()
		{
			SkipSpaceAndComments();
			if (pos >= text.Length || (text[pos] != '{' && text[pos] != '['))
				return "";
			int start = pos + 1, depth = 0;
			while (pos < text.Length)
			{
				char c = text[pos];
				if (c == '"')
				{
					pos = QuotedEnd(pos);
					continue;
				}
				if (c == '#')
				{
					int end = text.IndexOfAny(new char[] { '\n', '\r' }, pos);
					if (end < 0)
						pos = text.Length;
					else
						pos = end;
					continue;
				}
				pos++;
				if (c == '{' || c == '[')
					depth++;
				else if ((c == '}' || c == ']') && --depth == 0)
					return text.Substring(start, pos - 1 - start);
			}
			return text.Substring(start);
		}

		/// <summary>
		/// A multi-valued field: the inside of a bracketed list, or one value of n words.
		/// </summary>
		public string NextBlock(int n)
		{
			if (TestNextIdentifier() == "[")
				return NextBlock();
			return NextWords(n);
		}

		/// <summary>
		/// The unread rest of the text, without its leading whitespace.
		/// </summary>
		public string RestOfString()
		{
			string ret = text.Substring(Math.Min(pos, text.Length)).TrimStart();
			pos = text.Length;
			return ret;
		}

		/// <summary>
		/// The rest of the current line; the position moves past its line end.
		/// </summary>
		public string RestOfLine()
		{
			int end = text.IndexOf('\n', pos);
			if (end < 0)
				end = text.Length;
			string ret = text.Substring(pos, end - pos).TrimEnd('\r');
			pos = Math.Min(end + 1, text.Length);
			return ret;
		}

		/// <summary>
		/// The text of the "#@" comments read since the last call, one line each.
		/// </summary>
		public string PopComment()
		{
			string ret = comments.ToString();
			comments.Length = 0;
			return ret;
		}

		// ---------------------------------------------------------------- JavaScript

		protected string NextJS(bool skipSpace)
		{
			while (skipSpace && pos < text.Length)
			{
				if (char.IsWhiteSpace(text[pos]))
					pos++;
				else if (text[pos] == '/' && pos + 1 < text.Length && text[pos + 1] == '/')
					RestOfLine();
				else if (text[pos] == '/' && pos + 1 < text.Length && text[pos + 1] == '*')
				{
					int end = text.IndexOf("*/", pos + 2);
					if (end < 0)
						pos = text.Length;
					else
						pos = end + 2;
				}
				else
					break;
			}
			int start = pos;
			if (pos >= text.Length)
				return "";
			char c = text[pos];
			if (char.IsWhiteSpace(c))
			{
				while (pos < text.Length && char.IsWhiteSpace(text[pos]))
					pos++;
			}
			else if (char.IsLetterOrDigit(c) || c == '_' || c == '$')
			{
				while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '$'))
					pos++;
			}
			else if (c == '"' || c == '\'')
				pos = QuotedEnd(pos);
			else
				pos++;
			startLast = start;
			endLast = pos;
			return text.Substring(start, pos - start);
		}

		/// <summary>
		/// The next JavaScript token; whitespace comes back as a token of its own.
		/// </summary>
		public string NextJSIdentifier()
		{
			return NextJS(false);
		}

		/// <summary>
		/// The next JavaScript token, skipping whitespace and comments.
		/// </summary>
		public string NextJSIdentifier2()
		{
			return NextJS(true);
		}

		public string FirstJSIdentifier()
		{
			Init();
			return NextJSIdentifier();
		}

		public string TestNextJSIdentifier()
		{
			int p = pos, s = startLast, e = endLast;
			string ret = NextJS(false);
			pos = p; startLast = s; endLast = e;
			return ret;
		}

		public string TestNextJSIdentifier2()
		{
			int p = pos, s = startLast, e = endLast;
			string ret = NextJS(true);
			pos = p; startLast = s; endLast = e;
			return ret;
		}

		/// <summary>
		/// The inside of the next balanced (...) or {...} block, without the outer brackets.
		/// </summary>
		public string NextJSBlock()
		{
			string open = NextJS(true);
			if (open != "(" && open != "{")
				return "";
			int start = pos, depth = 1;
			while (pos < text.Length)
			{
				string t = NextJS(false);
				if (t == "/" && pos < text.Length && text[pos] == '/')
					RestOfLine();
				else if (t == "(" || t == "{")
					depth++;
				else if ((t == ")" || t == "}") && --depth == 0)
					return text.Substring(start, startLast - start);
			}
			return text.Substring(start);
		}
	}
}
