/*
 * Highlights VRML script text in a RichTextBox: the constructor registers keywords and VRML field
 * type names as reserved, and callers add variables, eventIns, eventOuts and exposed fields by
 * name. Fontify resets the whole text to black monospace and walks its tokens. It grays the gaps
 * between tokens and colors each token by the tables that contain it, then restores the user's
 * selection.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace Gardanor.Scripting
{
    public class VRMLScriptHelper : ScriptHelper
    {
        /// <summary>
        /// Only the keys are looked up; the values passed to the Add methods are stored but not
        /// read in this class.
        /// </summary>
        protected Hashtable eventIns = new Hashtable();
        protected Hashtable eventOuts = new Hashtable();
        protected Hashtable exposedFields = new Hashtable();
        /// <summary>
        /// Static, so every instance shares one font object.
        /// </summary>
        protected static Font monospaceFont = new Font(FontFamily.GenericMonospace, 12, FontStyle.Regular);
        public void AddEventIn(string varName, object val)
        {
            eventIns[varName] = val;
        }

        public void AddEventOut(string varName, object val)
        {
            eventOuts[varName] = val;
        }

        public void AddExposedField(string varName, object val)
        {
            exposedFields[varName] = val;
        }
        public VRMLScriptHelper()
        {
            AddReservedString("for");
            AddReservedString("if");
            AddReservedString("while");
            AddReservedString("do");
            AddReservedString("int");
            AddReservedString("double");
            AddReservedString("float");            
            AddReservedString("SFVec2f");
            AddReservedString("SFVec3f");
            AddReservedString("SFInt32");
            AddReservedString("SFFloat");
            AddReservedString("SFRotation");
            AddReservedString("SFString");
            AddReservedString("SFNode");
            AddReservedString("MFVec2f");
            AddReservedString("MFVec3f");
            AddReservedString("MFInt32");
            AddReservedString("MFFloat");
            AddReservedString("MFRotation");
            AddReservedString("MFString");
            AddReservedString("MFNode");
            AddReservedString("break");
            AddReservedString("switch");
            AddReservedString("case");
            AddReservedString("print");
            AddReservedString("else");            
        }

        public override void Fontify(RichTextBox rText)
        {
            // Text longer than 600 characters is left as it is, with its existing colors.
            if (rText.TextLength > 600) return;
            string text = rText.Text;
            // Saved first because every Select call below moves the selection.
            int selectionStart = rText.SelectionStart;
            int selectionLength = rText.SelectionLength;

            StringParser sp = new StringParser(text);            
            rText.Select(0, text.Length);
            rText.SelectionColor = Color.Black;
            rText.SelectionFont = monospaceFont;

            string token = sp.FirstJSIdentifier();
            int last = 0;
            while (token != "")
            {
                // Text between the end of the previous token and the start of this one turns gray,
                // including any text before the first token, since last starts at 0: if one token
                // ends at 1 and the next starts at 4, characters 1 to 3 are grayed.
                if (last != sp.StartPosLastIdentifier)
                {
                    rText.Select(last, sp.StartPosLastIdentifier - last);
                    rText.SelectionColor = Color.Gray;                    
                }
                // The checks run in order and each one recolors, so a name found in several tables
                // ends with the last match's color: a name that is both a variable and an eventOut
                // shows dark violet.
                if (ReservedStrings.ContainsKey(token))
                {
                    rText.Select(sp.StartPosLastIdentifier, token.Length);
                    rText.SelectionColor = Color.Blue;                    
                }
                if (Variables.ContainsKey(token)) {
                    rText.Select(sp.StartPosLastIdentifier, token.Length);
                    rText.SelectionColor = Color.Brown;                    
                }
                if (exposedFields.ContainsKey(token)) {
                    rText.Select(sp.StartPosLastIdentifier, token.Length);
                    rText.SelectionColor = Color.DarkGreen;                    
                }
                if (eventIns.ContainsKey(token)) {
                    rText.Select(sp.StartPosLastIdentifier, token.Length);
                    rText.SelectionColor = Color.DarkRed;                    
                }
                if (eventOuts.ContainsKey(token)) {
                    rText.Select(sp.StartPosLastIdentifier, token.Length);
                    rText.SelectionColor = Color.DarkViolet;                    
                }

                // Becomes the start of the next gray gap.
                last = sp.EndPosLastIdentifier;                           
                token = sp.NextJSIdentifier2();
            }
            // Puts the user's caret and selection back, so the last token is not left highlighted.
            rText.Select(selectionStart, selectionLength);            
        }
    }
}
