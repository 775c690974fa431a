/*
 * Stores a 2D texture transform as center, rotation, scale and translation fields, which init
 * creates and ToCollection lists by name.
 */
using System.Windows.Forms;
using System.Collections;

namespace Gardanor.X3d {
	public class TextureTransform : SFNode {

		public SFVec2f center; 
		public SFFloat rotation;
		public SFVec2f scale;
		public SFVec2f translation;
		
		public TextureTransform(SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}


		public void init() {
			name = "TextureTransform";
			this.VrmlDatatype=VrmlDef.TextureTransform;
			center = new SFVec2f("exposedField","center",0,0, this);
			rotation = new SFFloat("exposedField","rotation",0, this);
			// The defaults amount to an identity transform: no center offset, zero rotation, unit
			// scale and zero translation.
			scale = new SFVec2f("exposedField","scale",1,1, this);
			translation=new SFVec2f("exposedField","translation",0,0, this);
		}

		public override Hashtable ToCollection() {
			Hashtable c = new Hashtable();
			c.Add("center",center);
			c.Add("rotation",rotation);
			c.Add("scale",scale);
			c.Add("translation",translation);
			return c;
		}
	}
}
