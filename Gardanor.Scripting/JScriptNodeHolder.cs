/*
 * Shared static state for running scripts: a scene, a node, a browser and an object table held in
 * static fields, plus a static integer x that AsString renders as text. SceneImpl answers name
 * lookups from its allEvents table after stripping an optional " [n]" suffix. BrowserImpl and
 * NodeImpl are base classes whose members return null or ignore values until overridden.
 */
using System;
using System.Collections;


namespace Gardanor.Scripting
{
    public class JScriptNodeHolder
    {        
        public static int x;
        public static void Print(object o)
        {            
        }

        public static string AsString()
        {
            return x.ToString();
        }

        /// <summary>
        /// TheScene is created eagerly, while TheNode and TheBrowser start null and must be
        /// assigned before any member is used through them.
        /// </summary>
        public static SceneImpl TheScene = new SceneImpl();
        public static NodeImpl TheNode = null;
        public static BrowserImpl TheBrowser = null;
        public static Hashtable AllObjects = new Hashtable();
    }
    public class BrowserImpl
    {
        public virtual TransferType createVrmlFromString(string s)
        {
            return null;
        }
    }
    public class NodeImpl
    {
        public string CurrentData;
        public Hashtable allEvents;
        public NodeImpl()
        {
            allEvents = new Hashtable();
        }
        public virtual object this[string name]
        {

            get { return null; }
            set { }
        }
        public virtual object CallFunction(string funcName)
        {
            return null;
        }

        public virtual TransferType CloneNode(object o)
        {
            return null;
        }

        public virtual TransferType CallFunctionWithParameters(object o)
        {
            return null;
        }
    }    

    public class SceneImpl
    {
        public Hashtable allEvents;

        public SceneImpl()
        {
            allEvents = new Hashtable();
        }

        /// <summary>
        /// Returns the ToString() of the value stored in allEvents under the name, or null if the
        /// name is missing; the setter discards values.
        /// </summary>
        public object this[string name]
        {
            get { 
                int idx = -1;
                // Example "pos [2]": " [" is at 3 and "]" at 6, so Substring(5, 1) gives idx 2 and
                // name becomes "pos"; the lookup below is then skipped and null returns. If the
                // digits fail to parse, idx stays -1 and the stripped name is looked up, and "pos
                // [-1]" also reaches the lookup.
                int pos_sb = name.IndexOf(" [");
                if (pos_sb != -1)
                {
                    // Detech []
                    int pos_eb = name.IndexOf("]", pos_sb + 1);
                    if (pos_eb != -1)
                    {
                        try{
                            idx = Int32.Parse(name.Substring(pos_sb + 2, pos_eb - pos_sb - 2));                                
                        }catch{};
                        name = name.Substring(0, pos_sb);                            
                    }
                }
                if (idx == -1)
                {
                    if (allEvents.ContainsKey(name))
                    {
                        return allEvents[name].ToString();
                    }
                }
                return null;
            }
            set { }
        }
    }


    public class CSClass
    {
        public static void Runable(string str){
            Console.WriteLine(str);
        }
    }
}
