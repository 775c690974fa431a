using System.Collections;
using System.Collections.Generic;

namespace Gardanor.X3d
{
	/// <summary>
	/// Multi-node field, e.g. the children of a grouping node. Nodes read into the list get the
	/// list as their predecessor, as AddSubNode and SceneGraph.AddNode do.
	/// </summary>
	public class MFNode : SFNode
	{
		public List<SFNode> nodelist;

		public MFNode()
		{
			VrmlDatatype = VrmlDef.MFNode;
			nodelist = new List<SFNode>();
		}

		public MFNode(string type, string name) : base(type, name)
		{
			VrmlDatatype = VrmlDef.MFNode;
			nodelist = new List<SFNode>();
		}

		public int NoOfSubnodes
		{
			get { return nodelist.Count; }
		}

		/// <summary>
		/// Reads "[ node ... ]" and adds each node: "DEF name Type { }", "USE name", "Type { }" or
		/// a prototype instance. Without a leading bracket a single node is read.
		/// </summary>
		/// <param name="sp">parser standing before the value</param>
		/// <param name="pred">node that owns this field; USE and DEF names are resolved from it</param>
		/// <param name="world">world that builds the nodes and holds the prototypes</param>
		public void AddNodes2(StringParser sp, SFNode pred, ParentNode world)
		{
			string s = sp.NextIdentifier();
			bool isList = (s == "[");
			if (isList)
				s = sp.NextIdentifier();
			while ((s != "]") && (s != ""))
			{
				if (s == "DEF")
				{
					string defName = sp.NextIdentifier();
					FromString2(defName, sp.NextIdentifier(), sp, pred, world);
				}
				else if (s == "USE")
				{
					// A name that is not defined adds nothing.
					SFNode o = NodeFactory.GetNodeReference(sp.NextIdentifier(), pred);
					if (o != null)
					{
						if (o.Predecessors == null)
							o.Predecessors = new ArrayList();
						o.Predecessors.Add(pred);
						nodelist.Add(o);
					}
				}
				else
				{
					FromStringParser(s, sp, pred, world);
				}
				if (!isList)
					break;
				s = sp.NextIdentifier();
			}
		}

		/// <summary>
		/// Reads the node after "DEF defName typeName" and adds it. The name goes into the local
		/// definitions of the world and of every ancestor below it, as SFNode.ReadFields does for
		/// single node fields.
		/// </summary>
		public void FromString2(string defName, string typeName, StringParser sp, SFNode pred, ParentNode world)
		{
			SFNode o = NewNode(typeName, world);
			if (o == null)
			{
				// An unknown node type is skipped with its brace block.
				sp.NextBlock();
				return;
			}
			o.DefName = defName;
			if (world != null)
				world.localDefinitions[defName] = o;
			for (SFNode p = pred; p != null && p != world; p = p.Predecessor)
			{
				if (p.localDefinitions != null)
					p.localDefinitions[defName] = o;
			}
			o.ReadFields(sp);
			nodelist.Add(o);
		}

		/// <summary>
		/// Reads the node after its type name typeName and adds it.
		/// </summary>
		public void FromStringParser(string typeName, StringParser sp, SFNode pred, ParentNode world)
		{
			SFNode o = NewNode(typeName, world);
			if (o == null)
			{
				sp.NextBlock();
				return;
			}
			o.ReadFields(sp);
			nodelist.Add(o);
		}

		/// <summary>
		/// A built-in node from the factory, else a copy of the prototype of that name; null when
		/// the name is neither.
		/// </summary>
		protected SFNode NewNode(string typeName, ParentNode world)
		{
			SFNode o = NodeFactory.GetNode(typeName, this, world);
			if (o == null && world != null)
			{
				o = world.CloneNode(typeName);
				if (o != null)
					o.predecessor = this;
			}
			if (o != null)
				o.Changed = true;
			return o;
		}

		/// <summary>
		/// A script assigns either a node list or a single node.
		/// </summary>
		public override void FromObject(object o)
		{
			if (o is MFNode)
			{
				nodelist = new List<SFNode>(((MFNode)o).nodelist);
			}
			else if (o is SFNode)
			{
				nodelist.Clear();
				nodelist.Add((SFNode)o);
			}
		}

		/// <summary>
		/// The clone gets its own list holding a FieldClone of every node, so the nodes are not
		/// shared with the source.
		/// </summary>
		public override VRMLDatatype FieldClone()
		{
			MFNode rv = (MFNode)MemberwiseClone();
			rv.nodelist = new List<SFNode>();
			foreach (SFNode n in nodelist)
			{
				if (n != null)
				{
					SFNode c = (SFNode)n.FieldClone();
					c.predecessor = rv;
					rv.nodelist.Add(c);
				}
			}
			rv.UniqueName = VrmlUtil.GetUniqueName();
			return rv;
		}

		/// <summary>
		/// The copy gets its own list holding a DeepClone of every node.
		/// </summary>
		public override SFNode DeepClone()
		{
			MFNode rv = (MFNode)MemberwiseClone();
			rv.predecessor = null;
			rv.Predecessors = null;
			rv.nodelist = new List<SFNode>();
			foreach (SFNode n in nodelist)
			{
				if (n != null)
				{
					SFNode c = n.DeepClone();
					c.predecessor = rv;
					rv.nodelist.Add(c);
				}
			}
			rv.UniqueName = VrmlUtil.GetUniqueName();
			return rv;
		}
	}
}
