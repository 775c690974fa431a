/*
 * Describes a line set built from indexed coordinates and optional colors, read from X3D XML child
 * elements. The constructor calls init, which sets default fields and creates empty Color and
 * Coordinate nodes. ReadSubNode later replaces those nodes when matching child elements appear.
 * ToArrayList and ToCollection expose the same seven entries under the same names, the first as an
 * ordered list and the second keyed by name.
 */
using System;
using System.Collections;

using System.Windows.Forms;
using System.Xml;


namespace Gardanor.X3d {

	/// <summary>
	/// Renders a lineset
	/// </summary>
	public class IndexedLineSet : IndexedGeometry {
		
		public MFInt32 set_colorIndex;
		public SFNode color;
		public MFInt32 colorIndex;
		public SFBool colorPerVertex;
		
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="World">Node container is contained in</param>
		public IndexedLineSet(SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}

		/// <summary>
		/// set_coordIndex, coord and coordIndex are assigned here but not declared in this class,
		/// so they come from a base type.
		/// </summary>
		public override void init() {
			name="IndexedLineSet";
			this.VrmlDatatype=VrmlDef.IndexedLineSet;
			set_colorIndex= new MFInt32("eventIn","set_colorIndex",this);
			set_coordIndex= new MFInt32("eventIn","set_coordIndex",this);
			// Default child nodes keep color and coord non-null before any XML child is read.
			color=new Color(this,World);
			coord=new Coordinate(this,World);
			colorIndex=new MFInt32("field","colorIndex",this);
			colorPerVertex=new SFBool("field","colorPerVertex",true,this);
			coordIndex=new MFInt32("field","coordIndex",this);
		}


		/// <summary>
		/// Reads the Subnodes into the container
		/// </summary>
		/// <param name="xNode">Node that contains the node information</param>
		public override void ReadSubNode(XmlNode xNode) {
			// Names beginning with '#' are XML non-element nodes such as #text or #comment, which
			// hold no subnode.
			if(xNode.Name.StartsWith("#")) return;
			SFNode node=TestUse(xNode);
			if (node == null)
				node	 = NodeFactory.GetNode(xNode.Name, this, World);
			if (node == null) return; 		
			// Fields are read before the switch, so even an unsupported element is parsed and then
			// discarded.
			node.ReadFields(xNode);

			switch(xNode.Name) {
				case "Coordinate":
					coord=node;	
					// Changed is set on the new node so that code checking the flag can see it has
					// replaced the default.
					coord.Changed=true;
					break;
				case "Color":
					color=node;	
					color.Changed=true;
					break;
				default :
					// Unknown children are not stored; a modal message box names them and reading
					// then continues.
					MessageBox.Show("Subnode " + xNode.Name + " in " + Name + " not supported");
					break;
			} 
		}

		/// <summary>
		/// Returns a list of all fields and subnodes of the container
		/// </summary>
		/// <returns>ArrayList containing fields and subnodes of the container</returns>
		public override ArrayList ToArrayList() {	
			ArrayList res = new ArrayList();
			res.Add(new FieldListEntry("set_colorIndex", set_colorIndex));
			res.Add(new FieldListEntry("set_coordIndex", set_coordIndex));
			res.Add(new FieldListEntry("color", color));
			res.Add(new FieldListEntry("coord", coord));
			res.Add(new FieldListEntry("colorIndex", colorIndex));
			res.Add(new FieldListEntry("colorPerVertex", colorPerVertex));
			res.Add(new FieldListEntry("coordIndex", coordIndex)); 		
			return res;
		}

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so every name here must stay unique.
		/// </summary>
		public override Hashtable ToCollection() {		
			Hashtable c = new Hashtable();
			c.Add("set_colorIndex", set_colorIndex);
			c.Add("set_coordIndex", set_coordIndex);
			c.Add("color", color);
			c.Add("coord", coord);
			c.Add("colorIndex", colorIndex);
			c.Add("colorPerVertex", colorPerVertex);
			c.Add("coordIndex", coordIndex);
			return c;
		}	
	}
}
