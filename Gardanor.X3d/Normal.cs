/*
 * Wraps one list of 3D vectors named vector and exposes it through ToCollection; init creates the
 * empty field and sets the type tag.
 */
using System.Collections;

using System.Windows.Forms;


namespace Gardanor.X3d {
	public class Normal : SFNode {

		public MFVec3f vector; 
		
		public Normal(SFNode predecessor, ParentNode World) : base(predecessor, World) {
			init();
		}


		public void init() {
			name="Normal";
			vector = new MFVec3f("exposedField","vector",this);
			this.VrmlDatatype=VrmlDef.Normal;
		}

		public override Hashtable ToCollection() {		
			Hashtable c = new Hashtable();
			c.Add("vector", vector);
			return c;
		}
	}
}
