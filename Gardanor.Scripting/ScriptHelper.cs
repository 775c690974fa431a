/*
 * Base editor helper for script text in a RichTextBox: it keeps tables of variable names and
 * reserved words for subclasses to highlight, and Format re-indents the text by brace depth.
 * Fontify does nothing here; it is virtual so subclasses such as VRMLScriptHelper can supply the
 * coloring.
 */
using System.Text;
using System.Collections;
using System.Windows.Forms;

namespace Gardanor.Scripting
{
    public class ScriptHelper
    {
        protected Hashtable Variables = new Hashtable();
        protected Hashtable ReservedStrings = new Hashtable();
        public ScriptHelper()
        {
        }

        public void AddVariable(string varName, object val)
        {
            Variables[varName] = val;
        }

        /// <summary>
        /// Only the key matters, because lookups use ContainsKey, so the stored value is null.
        /// </summary>
        public void AddReservedString(string name)
        {
            ReservedStrings[name] = null;
        }

        public virtual void Fontify(RichTextBox rText)
        {
            
        }

        public virtual void Format(RichTextBox rText)
        {
            string text = rText.Text;
            rText.Text = "";
            StringBuilder sb = new StringBuilder();

            StringParser sp = new StringParser(text);

            ArrayList lines = new ArrayList();
            sp.Init();
            string read = sp.RestOfLine();

            // The loop continues while text remains, so an empty read before the end does not stop
            // it; blank and whitespace-only lines are dropped below.
            while (read != "" || !sp.IsEnd())
            {
                string trimmed = read.TrimStart(' ', '\n', '\t', '\r').TrimEnd(' ', '\n', '\t', '\r');
                if (trimmed != "")
                    lines.Add(trimmed);
                read = sp.RestOfLine();
            }

            int lvl = 0;
            foreach (string line in lines)
            {
                int incr = 0;
                int decr = 0;

                StringParser line_sp = new StringParser(line);
                string token = line_sp.FirstJSIdentifier();
                
                while (token != "")
                {
                    if (token == "{")
                        incr++;
                    if (token == "}")
                        decr++;
                    token = line_sp.NextJSIdentifier();
                }
                // Closing braces lower the level before the line is indented and opening ones
                // raise it after, so "if (a) {" prints at level 0, its body at 3 spaces and "}"
                // back at 0, while "} else {" stays at the outer level.
                lvl -= decr;

                StringBuilder indent = new StringBuilder();
                // When closing braces outnumber opening ones, lvl goes negative; this loop then
                // adds no indent, and the deficit carries into later lines.
                for (int j = 0; j < lvl; j++)
                {
                    indent.Append("   ");
                }
                sb.Append(indent.ToString() + line + "\n");
                lvl += incr;                
            }
            rText.Text = sb.ToString();
        }
    }
}
