using System.Collections;


namespace Gardanor.X3d{
	 /// <summary>
	/// Dieser Knoten gibt Informationen über den Rest der Datei, die im Vrml-Baum liegt.
	/// Der Knoten kann nur auf der obersten Ebene im Vrml-Baum verwendet werden.
	/// </summary>
	public class WorldInfo:SFNode{
	

		 /// <summary>
		/// info repräsentiert ein X3d-Feld. Strings, die hier untergebracht werden, können später von einem Browser gelesen werden.
		/// </summary>
		private MFString info;

		/// <summary>
		/// title repräsentiert ein X3d-Feld. Der Name des Filegeometries (enthält der Dateiname und eventuell der Dateipfad).
		/// </summary>
		private SFString title;

		/// <summary>
		/// WorldInfo holds only the info and title fields; init sets the node name and type code.
		/// </summary>
		public WorldInfo(SFNode predecessor,ParentNode World):base(predecessor,World)
		{
			init();

		}

		public void init()
		{
			name="WorldInfo";

			info=new MFString("field","info",this);
			title=new SFString("field","title",  "",this); 
			VrmlDatatype=VrmlDef.WorldInfo;
		}

		/// <summary>
		/// Each call returns a new table, but it holds the same field objects.
		/// </summary>
		public override Hashtable ToCollection()
		{

			Hashtable result=new Hashtable();
			result.Add("info",info);
			result.Add("title",title);


			return result;

		}

	}

}
