/*
 * Declares the text layout fields with their defaults and this node as parent; ToCollection
 * returns them keyed by their VRML names. All of them are plain fields, not exposed fields or
 * events.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Font, size and layout of the strings of a Text node.
	/// </summary>
	public class FontStyle : SFNode
	{
		public MFString family;
		public SFBool horizontal;
		public MFString justify;
		public SFString language;
		public SFBool leftToRight;
		public SFFloat size;
		public SFFloat spacing;
		public SFString style;
		public SFBool topToBottom;

		public FontStyle(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			init();
		}

		public void init()
		{
			name = "FontStyle";
			family = new MFString("field", "family", this);
			// Each default entry is added straight into the list: one family, SERIF, and one
			// justify value, BEGIN.
			family.sfstringlist.Add("SERIF");
			horizontal = new SFBool("field", "horizontal", true, this);
			justify = new MFString("field", "justify", this);
			justify.sfstringlist.Add("BEGIN");
			// language starts as the empty string, not null.
			language = new SFString("field", "language", "", this);
			leftToRight = new SFBool("field", "leftToRight", true, this);
			// With size and spacing both 1, line spacing equals the font size.
			size = new SFFloat("field", "size", 1, this);
			spacing = new SFFloat("field", "spacing", 1, this);
			style = new SFString("field", "style", "PLAIN", this);
			topToBottom = new SFBool("field", "topToBottom", true, this);
			VrmlDatatype = VrmlDef.FontStyle;
		}

		public override Hashtable ToCollection()
		{
			Hashtable h = new Hashtable();
			h.Add("family", family);
			h.Add("horizontal", horizontal);
			h.Add("justify", justify);
			h.Add("language", language);
			h.Add("leftToRight", leftToRight);
			h.Add("size", size);
			h.Add("spacing", spacing);
			h.Add("style", style);
			h.Add("topToBottom", topToBottom);
			return h;
		}
	}
}
