/*
 * Represents a text geometry node that stores its strings, font style, per-string lengths and
 * maximum extent as fields. ReadSubNode accepts only a FontStyle child element. GetBoundingBox
 * returns a fixed tiny box and does not measure the text.
 */
using System;
using System.Collections;


using System.Windows.Forms;
using System.Xml;


namespace Gardanor.X3d
{
	public class Text : GeometryNode
	{
		public MFString text_string; 
		public SFNode fontStyle; 
		public MFFloat length; 
		public SFFloat maxExtent;

		public Text( SFNode predecessor, ParentNode World) : base(predecessor, World) 
		{
			init();
		}
		public void init() {
			name="Text";
			text_string = new MFString("exposedField","text_string",this);
			// fontStyle starts as a plain SFNode field and is replaced by the factory-built node
			// when a FontStyle element is read.
			fontStyle = new SFNode("exposedField","fontStyle",this);
			length = new MFFloat("exposedField","length",this);
			maxExtent = new SFFloat("exposedField","maxExtent",0,this);
			this.VrmlDatatype=VrmlDef.Text;
		}
		

		public override void ReadSubNode(XmlNode xNode) {
			if(xNode.Name.StartsWith("#")) return;
			SFNode node=TestUse(xNode);
			if (node == null)
				node	 = NodeFactory.GetNode(xNode.Name, this, World);
			if (node == null) return; 		
			
			node.ReadFields(xNode);
			switch(xNode.Name) {
					case "FontStyle" :
						fontStyle=node;
						fontStyle.Changed=true;
						break;
				default :
					// The message uses the literal Text rather than Name; unsupported children are
					// parsed but not kept.
					MessageBox.Show("Subnode " + xNode.Name + " in " + "Text" + " not supported");
					break;
			} 
		}

		/// <summary>
        /// Returns the maximum size of the Text Bounding Box
        /// Centered around 0,0,0
        /// </summary>
        /// <returns>BoundingBox</returns>
        public override MFVec3f GetBoundingBox() {
			MFVec3f box = new MFVec3f();
			SFVec3f min=new SFVec3f();
			SFVec3f max=new SFVec3f();
			// Each axis of max is fixed at 0.01, and min keeps the value it got from new
			// SFVec3f().
			max.x=0.01f; 
			max.y=0.01f;
			max.z=0.01f;			
			box.Add(min);
			box.Add(max);
			return box;
		}
		
		public override Hashtable ToCollection() {		
			Hashtable c = new Hashtable();
			// The collection key is "string", while the C# field and its own field name are
			// text_string.
			c.Add("string", text_string);
			c.Add("fontStyle", fontStyle);
			c.Add("length", length);
			c.Add("maxExtent", maxExtent);
			return c;
		}			
	}
}
