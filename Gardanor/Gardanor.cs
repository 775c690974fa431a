/*
 * Shared building blocks for a Windows Forms program: a tree model that mirrors itself into
 * TreeView nodes, a keyed collection that keeps insertion order, a static log writer, static
 * program-wide state, a record describing a VRML event, and a base user control set up from an XML
 * option node. Each TreeElement keeps its children in an ordered list plus a name index and builds
 * its TreeNode on demand. A collapsed node gets a placeholder child until ExpandTreeNode fills in
 * the real ones. Logfile holds one writer shared by all callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using System.Drawing;
using System.ComponentModel;

namespace Gardanor
{
	public class VrmlEventInfo
	{
		public string nodeName;
		public string eventName;
		public string eventType;
		public string eventDataType;
		public int index;
		public double Offset;
		public bool UseRestrictions;
		public double Min;
		public double Max;
		public object TagTransform;
		public string Route = "";
        public double Multiplicator = 1;

		public VrmlEventInfo(string nodeName,string eventName,int index,string eventType,string eventDataType)
		{
			this.nodeName=nodeName;
			this.eventName=eventName;
			this.index=index;
			this.eventType=eventType;
			this.eventDataType=eventDataType;
        }

        /// <summary>
        /// Joins node name, event name and index with slashes, e.g. node "Box", event "set_x",
        /// index 2 gives "Box/set_x/2".
        /// </summary>
        public string GetUniqueString()
        {
            return nodeName + '/' + eventName + '/' + index.ToString();
        }
    }
    public class OptionEntry : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components;

        protected XmlNode optionDesc = null;
        protected string descr = "";
        protected string id = "";
        protected string origValue = "";

        public OptionEntry()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }
        /// <summary>
        /// Reads the "id" and "desc" attributes from the option node and keeps the node's inner
        /// text as the original value; a missing attribute leaves the earlier field value
        /// unchanged.
        /// </summary>
        public virtual void Init(XmlNode xNode)
        {
            optionDesc = xNode;
            XmlNode n;
            n = xNode.Attributes.GetNamedItem("id");
            if (n != null)
                id = n.Value;
            n = xNode.Attributes.GetNamedItem("desc");
            if (n != null)
                descr = Dict.Get(n.Value);
            origValue = xNode.InnerText;
        }

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Objektunterstützung - 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // OptionEntry
            // 
            this.Name = "OptionEntry";
            this.Size = new System.Drawing.Size(288, 32);
        }
        #endregion
    }

    public class TreeElement : ICloneable
	{
		/// <summary>
		/// Set by every Name assignment and never cleared here.
		/// </summary>
		protected bool mChanged=false;
		protected string mName;

        public ArrayList Children =new ArrayList();
		public TreeElement Parent=null;
        public Color mForeColor=Color.Black;
        public string mType;
        public string mBaseType="";
        public long Id;
		/// <summary>
		/// Static, so one counter is shared by every TreeElement across the process.
		/// </summary>
		protected static long MaxID;
		public XmlNode XmlDescription=null;
		/// <summary>
		/// Name index over Children, kept in step by AddChildren, ChangeNameOfChild and
		/// RemoveChildren; children with a null name are in Children but not here.
		/// </summary>
		protected Hashtable ChildNames=new Hashtable();
		protected bool mIsExpanded=false;
		protected bool mVisible=true;
		public TreeNode TreeNodeReference=null;

		public object Tag=null;

		public TreeElement()
		{
		}
		[Browsable(false)]
		public bool Changed
		{
			get
			{
				return mChanged;
			}
		}
		[Description("Der Name.")]
		[Category("Identifizierung")]
        public virtual string Name
		{
			get
			{
				return mName;
			}
			// With a parent, the parent's name index must accept the new name first; if it
			// refuses, mName keeps its old value, but the node text is refreshed and Changed is
			// still set.
			set
			{
				if(Parent!=null)
				{
					if(Parent.ChangeNameOfChild(this,value))
						mName=value;
					UpdateTreeNode();
					mChanged=true;
				}
				else
				{
					mName=value;
					mChanged=true;
				}
			}
		}
        /// <summary>
        /// Builds this element's TreeNode and stores it in TreeNodeReference for later updates.
        /// Children are built recursively only when expanded; a collapsed element with children
        /// gets a single "dummyNode" child, so the view shows an expand mark without building the
        /// subtree.
        /// </summary>
        virtual public TreeNode CreateNode()
		{
			TreeNode tn =new TreeNode(Name);
			tn.Tag=this;
            tn.ImageIndex = GetTreeNodeImageIndex();
			tn.SelectedImageIndex=GetSelectedTreeNodeImageIndex();
			if(Children.Count > 0)
			{
				if(mIsExpanded)
				{
					foreach(TreeElement teNode in Children)
					{
						tn.Nodes.Add(teNode.CreateNode());
					}
					tn.Expand();
				}
				else
				{
					tn.Nodes.Add("dummyNode");
				}
			}
			tn.ForeColor=mForeColor;
			TreeNodeReference=tn;
			return tn;
		}
		/// <summary>
		/// Copies icon, text and colour to the stored node if there is one, and turns on label
		/// editing for the whole TreeView holding it.
		/// </summary>
		public virtual void UpdateTreeNode()
		{
			if(TreeNodeReference!=null)
			{
				TreeNodeReference.ImageIndex=GetTreeNodeImageIndex();
				TreeNodeReference.SelectedImageIndex=GetSelectedTreeNodeImageIndex();
				TreeNodeReference.Text=Name;
				TreeNodeReference.ForeColor=mForeColor;
				if(TreeNodeReference.TreeView!=null)
					TreeNodeReference.TreeView.LabelEdit=true;
			}

		}
		[Browsable(false)]
		public Color ForeColor
		{
			set
			{
				mForeColor=value;
				UpdateTreeNode();
			}
			get
			{
				return mForeColor;
			}
		}
		/// <summary>
		/// Rebuilds the direct child nodes from scratch, skipping hidden children; as in
		/// CreateNode, a collapsed element gets only the placeholder.
		/// </summary>
		public virtual void UpdateTreeNodeChildren()
		{
			if(TreeNodeReference!=null)
			{
				TreeNodeReference.Nodes.Clear();
				if(Children.Count>0)
				{
					if(mIsExpanded)
					{
						foreach(TreeElement teNode in Children)
						{
							if(teNode.Visible)
								TreeNodeReference.Nodes.Add(teNode.CreateNode());
						}
						TreeNodeReference.Expand();
					}
					else
					{
						TreeNodeReference.Nodes.Add("dummyNode");
					}
				}
			}
		}
		virtual protected int GetTreeNodeImageIndex()
		{
			return 1;
		}
		virtual protected int GetSelectedTreeNodeImageIndex()
		{
			return 1;
		}
		[Category("Identifizierung")]
		[Description("Bezeichnung des Datentypes.")]
        public string Type
		{
			get
			{
				return mType;
			}
		}
		[Description("Der Objekttyp.")]
		[Category("Identifizierung")]
        public string BaseType
		{
			get
			{
				return mBaseType;
			}
		}
		/// <summary>
		/// Increments the shared counter before assigning, so the first id handed out is 1.
		/// </summary>
		public void CreateID()
		{
			MaxID++;
			Id=MaxID;
		}
		/// <summary>
		/// The child's Parent is reassigned but it is not removed from any earlier parent's lists;
		/// a child whose name is already indexed replaces the earlier entry in the index while both
		/// stay in Children.
		/// </summary>
		public virtual void AddChildren(TreeElement teNode)
		{
			if(teNode==null)
				return;
			Children.Add(teNode);
			if(teNode.Name!=null)
				ChildNames[teNode.Name]=teNode;
			teNode.Parent=this;
		}
        /// <summary>
        /// Returns true only when the child is indexed under its current name and the new name is
        /// free, moving the index entry. Throws if the old name maps to a different element, since
        /// the index and the child would disagree.
        /// </summary>
        public bool ChangeNameOfChild(TreeElement teNode, string newName)
		{
			if(newName==null||teNode.Name==null)
				return false;
			if(ChildNames.ContainsKey(teNode.Name))
			{
				if(teNode!=(TreeElement)ChildNames[teNode.Name])
				{
					throw(new Exception("in ["+Name+"].ChangeNameOfChild("+teNode.Name+","+newName+"): teNode!=ChildNames[teNode.Name]"));
				}
				if(!ChildNames.ContainsKey(newName))
				{
					ChildNames.Remove(teNode.Name);
					ChildNames.Add(newName,teNode);
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Creates a detached element named "xNode" in a new XmlDocument on first use and appends
		/// one child element per call; an empty name is ignored, and any exception (such as an
		/// invalid element name) is swallowed.
		/// </summary>
		public void AddInfo(string name, string text)
		{
			try
			{
				if(name=="")
					return;
				if(XmlDescription==null)
				{
					XmlDocument doc =new XmlDocument();
					XmlDescription=doc.CreateNode(XmlNodeType.Element,"xNode","");
				}
				XmlNode node = XmlDescription.OwnerDocument.CreateNode(XmlNodeType.Element,name,"");
				node.InnerText=text;
				XmlDescription.AppendChild(node);
			}
			catch(System.Exception )
			{
			}
		}
		/// <summary>
		/// Returns early once expanded, so repeated expand events do not rebuild the child nodes.
		/// </summary>
		public virtual void ExpandTreeNode()
		{
			if(mIsExpanded)
				return;

			mIsExpanded=true;
			// damit nicht imer extra die anhängsel gelöscht bzw erzeugt werden
			CreateTreeSubnodes();
		}
		/// <summary>
		/// Does nothing until CreateNode has given this element a TreeNode.
		/// </summary>
		public void CreateTreeSubnodes()
		{
			if(TreeNodeReference==null)
				return;

			TreeNodeReference.Nodes.Clear();
			foreach(TreeElement teNode in Children)
			{
				if(teNode.Visible)
				{
					TreeNodeReference.Nodes.Add(teNode.CreateNode());
					teNode.UpdateTreeNode();
				}
			}
		}
		/// <summary>
		/// Only clears the flag; the existing child nodes stay in the view until it is rebuilt.
		/// </summary>
		public void Collapse()
		{
			mIsExpanded=false;
		}

		/// <summary>
		/// Depth-first pre-order list that starts with this element, e.g. root R with children A
		/// (child A1) and B gives R, A, A1, B.
		/// </summary>
		public ArrayList GetAllSubnodes()
		{
			ArrayList nodeList=new ArrayList();
			AddSubnodes(nodeList,this);
			return nodeList;
		}
		protected void AddSubnodes(ArrayList nodeList,TreeElement tNode)
		{
			nodeList.Add(tNode);
			foreach(TreeElement teNode in tNode.Children)
			{
				AddSubnodes(nodeList,teNode);
			}
		}

		/// <summary>
		/// A root element is left alone; errors from the parent's removal are swallowed so the
		/// TreeNode is still detached.
		/// </summary>
		public void Delete()
		{
			if(Parent==null)
				return;

			try
			{
				Parent.RemoveChildren(this);
			}
			catch (System.Exception )
			{
			}
			if(TreeNodeReference!=null)
			{
				// A top-level node has no parent node and must be removed from the TreeView's own
				// collection. A node in no view (discarded by a rebuild) has nothing to remove.
				if(TreeNodeReference.Parent!=null)
					TreeNodeReference.Parent.Nodes.Remove(TreeNodeReference);
				else if(TreeNodeReference.TreeView!=null)
					TreeNodeReference.TreeView.Nodes.Remove(TreeNodeReference);
			}
		}
		public void RemoveChildren(TreeElement tEl)
		{
			Children.Remove(tEl);
			if(tEl.Name!=""&&tEl.Name!=null && ChildNames.Contains(tEl.Name))
				ChildNames.Remove(tEl.Name);
		}
		/// <summary>
		/// MemberwiseClone copies reference fields such as Tag, XmlDescription and Id as they are,
		/// so Children, ChildNames, Parent and the TreeNode reference are reset here. Children are
		/// then cloned recursively and re-added, which rebuilds the clone's own name index.
		/// </summary>
		public virtual object Clone()
		{
			TreeElement tEl=(TreeElement)MemberwiseClone();
			tEl.Parent=null;
			tEl.Children=new ArrayList();
			tEl.ClearChildNames();
			foreach(TreeElement teChild in Children)
				tEl.AddChildren((TreeElement)teChild.Clone());
			tEl.TreeNodeReference=null;

			return tEl;
		}
		public void ClearChildNames()
		{
			ChildNames=new Hashtable();
		}
		public bool IsNameOfChildren(string name)
		{
			if(name==""||name==null) return false;
			return ChildNames.ContainsKey(name);
		}
        virtual public TreeElement GetChildren(string name)
        {
            if (ChildNames.ContainsKey(name))
            {
                return (TreeElement)ChildNames[name];
            }

            return null;
        }
		[Browsable(false)]
		public bool IsExpanded
		{
			get
			{
				return mIsExpanded;
			}
		}
		[Browsable(false)]
		public bool Visible
		{
			get
			{
				return mVisible;
			}
			set
			{
				mVisible=value;
			}
		}
		/// <summary>
		/// Leaves first, then elements with children, each group ordered by name. Every child needs
		/// a distinct, non-null name, because SortedDictionary.Add throws on a duplicate or null
		/// key. The tree view is not refreshed here.
		/// </summary>
		virtual public void SortChildren()
		{
			System.Collections.Generic.SortedDictionary<string,TreeElement> leaves=new System.Collections.Generic.SortedDictionary<string,TreeElement>();
			System.Collections.Generic.SortedDictionary<string,TreeElement> withSubnodes=new System.Collections.Generic.SortedDictionary<string,TreeElement>();
			// Objekte sortieren
			foreach(TreeElement te in Children)
			{
				if(te.Children.Count==0)
					leaves.Add(te.Name,te);
				else
					withSubnodes.Add(te.Name,te);
			}
			Children.Clear();
			// Objekte sortieren
			foreach(System.Collections.Generic.KeyValuePair<string,TreeElement> kv in leaves)
				Children.Add(kv.Value);
			foreach(System.Collections.Generic.KeyValuePair<string,TreeElement> kv in withSubnodes)
				Children.Add(kv.Value);
		}
	}
	public class Logfile
	{
		/// <summary>
		/// One writer shared by every caller; null means logging is closed.
		/// </summary>
		private static StreamWriter sw=null;
        /// <summary>
        /// Open proceeds only while this is true and clears it, so a second Open returns -1 until a
        /// new Logfile instance resets the flag.
        /// </summary>
        private static bool is_new =true;
        public static int Level = 0;

        /// <summary>
        /// Returns 0 when it creates a writer that overwrites the file under AppHelper.Path using
        /// ISO-8859-1, and -1 when not re-armed or when creating the writer fails.
        /// </summary>
        public static int Open(string filename)
		{
            try
            {
                if (is_new)
                {
                    is_new = false;
                    if (sw != null) sw.Close();
                    sw = new StreamWriter(AppHelper.Path + "/" + filename, false, Encoding.GetEncoding("iso-8859-1"));
                    return 0;
                }
                return -1;
            }
            catch
            {
                sw=null;
                return -1;
            }
        }

        public Logfile()
        {
            is_new = true;
        }
        /// <summary>
        /// Opens the default log file on first use; any failure while opening or writing is
        /// swallowed, so callers never see an exception.
        /// </summary>
        public static void Log(string info)
		{
            try
            {
                if (sw == null) Open("gardanorSoftware.log");
                sw.WriteLine(DateTime.Now.ToString()+": "+info);
                sw.Flush();
            }
            catch
            {
            }
        }
		/// <summary>
		/// Unlike Log, writes only when a file is already open.
		/// </summary>
		public static void Debug(string info)
		{
			if(sw==null) return;
			sw.WriteLine(DateTime.Now.ToString()+": "+info);
			sw.Flush();
		}
        public static void Debug(int level,string info)
        {
            if (sw == null) return;
            // Writes only levels strictly below Level, e.g. Level 3 allows levels 0, 1 and 2; with
            // the default Level of 0, no non-negative level is written.
            if (level < Level)
            {
                sw.WriteLine(DateTime.Now.ToString() + ": " + info);
                sw.Flush();
            } 
        }

        /// <summary>
        /// Closes the writer that all callers share; logging stays off until a new instance
        /// re-arms Open.
        /// </summary>
        public void Dispose()
        {
            if (sw == null) return;
            sw.Close();
            sw = null;
        }
    }
	/// <summary>
	/// Static fields shared across the whole process: error texts, progress bars and status values
	/// read and written from elsewhere.
	/// </summary>
	public class StaticObjects
    {
        public StaticObjects()
        {
        }
		public static string GlobalError="";
		public static string LastError="";
		public static string LastWarning="";
		public static string DropInfo="";
		public static ProgressBar progress=null;
		public static ProgressBar scriptProgress=null;
		public static ProgressBar optimizerProgress=null;
        public static ToolStripProgressBar tsProgress = null;

        public static string CurrentObject="";
		public static string ClipBoardObject1="";
        public static Dictionary<string, string> Infos = new Dictionary<string, string>();

        public static long ProgramStatus = 0;
        public static string InsertInfo = "";
        public static long Info1 = 0;
        public static long Info2 = 0;
        public static object Status=null;
    }
	public class IndexedDict
	{
		public IndexedDict()
		{
		}
		/// <summary>
		/// Only the key in the hashtable changes; the value keeps its place in the ordered list.
		/// </summary>
		public void Rename(string oldName,string newName)
		{
			if(oldName==newName) return;
			if(hTable.ContainsKey(oldName))
			{
				object o=hTable[oldName];
				hTable.Remove(oldName);
				hTable[newName]=o;
			}
		}
		/// <summary>
		/// Re-adding an existing key drops the old value from the list and appends the new one, so
		/// it moves to the end. A nested IndexedDict takes its key as its Name.
		/// </summary>
		public void Add(string key,object o)
		{
			if(hTable.ContainsKey(key))
				aList.Remove(hTable[key]);
			hTable[key]=o;
			aList.Add(o);
			if(o is IndexedDict)
			{
				IndexedDict iD = (IndexedDict)o;
				iD.name=key;
			}
		}
		public void Clear()
		{
			hTable.Clear();
			aList.Clear();
		}
		public object Get(string key)
		{
			if(hTable.Contains(key))
				return hTable[key];
			return null;
		}
        /// <summary>
        /// An unknown key shows a message box instead of throwing.
        /// </summary>
        public void DeleteFromKey(string key)
        {
            if (hTable.Contains(key))
            {
                aList.Remove(hTable[key]);
                hTable.Remove(key);
            }
            else
            {
                MessageBox.Show("hTable contains no \""+ key+"\"");
            }
        }
        /// <summary>
        /// Removes the first list entry equal to the object and the first hashtable key whose value
        /// is equal to it.
        /// </summary>
        public void DeleteFromKey(object o)
        {
            if (hTable.ContainsValue(o))
            {
                aList.Remove(o);
                object foundKey = null;
                foreach (DictionaryEntry de in hTable)
                {
                    if (Equals(de.Value, o)) { foundKey = de.Key; break; }
                }
                if (foundKey != null)
                    hTable.Remove(foundKey);
            }
        }
        /// <summary>
        /// Counted from the ordered list rather than the hashtable.
        /// </summary>
        public int Count
        {
            get
            {
                return aList.Count;
            }
        }
		public string Name
		{
			get
			{
				return name;
			}
		}
		/// <summary>
		/// Returns the live list in insertion order; changing it directly bypasses the hashtable.
		/// </summary>
		public ArrayList Items
		{
			get
			{
				return aList;
			}
		}
		public Hashtable ItemsAsHashtable
		{
			get
			{
				return hTable;
			}
		}

		protected string name="";
		protected Hashtable hTable=new Hashtable();
		protected ArrayList aList=new ArrayList();
    }
}
