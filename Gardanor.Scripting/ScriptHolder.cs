/*
 * Stores script code and records the character index of each newline in mLines.
 */
using System.Collections;

namespace Gardanor.Scripting
{
    public class ScriptHolder
    {
        protected string mScript="";
        protected ArrayList mLines = new ArrayList();

        public ScriptHolder()
        {

        }
        public string Code { get { return mScript; } }
        /// <summary>
        /// Example: "a\nb\n" gives mLines [1, 3]; calling Init again clears the previous positions
        /// first.
        /// </summary>
        public void Init(string code)
        {
            mScript=code;
            mLines.Clear();
            int line = 0;
            string s = "";
            for (int i = 0; i < code.Length; i++)
            {
                s = code[i].ToString();
                if (s == "\n")
                {
                    mLines.Add(i);
                    line++;
                }
            }
        }

    }
}
