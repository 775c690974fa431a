namespace Gardanor.X3d {
	/// <summary>
	/// One field of a node in list order: its VRML name and its value. A class, so that Value can
	/// be replaced on an entry met in a foreach.
	/// </summary>
	public class FieldListEntry {
		protected string key;
		protected VRMLDatatype val;

		public FieldListEntry(string key, VRMLDatatype value) {
			this.key = key;
			this.val = value;
		}

		public string Key {
			get { return key; }
		}

		public VRMLDatatype Value {
			get { return val; }
			set { val = value; }
		}
	}
}
