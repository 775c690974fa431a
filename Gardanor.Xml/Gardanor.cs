using System;

namespace Gardanor.Xml
{
	/// <summary>
    /// Summary description for OpcTagInfo.
	/// </summary>
	public class OpcTagInfo
	{
		
		/// <summary>
		/// server to connect with
		/// </summary>
		public string server = null;

		/// <summary>
		/// tagname 
		/// </summary>
		public string name;
		

		public OpcTagInfo(string pServer, string pName)
		{
			server = pServer;
			name = pName;
		}

		public string GetUniqueString() {
			// A null server or name concatenates as an empty string, so two tags differing only in
			// which part holds a "/" can produce the same key.
			return server + "/" + name;
		}
	}
	
	/// <summary>
	/// Summary description for TagAddedEventArgs.
	/// </summary>
	public class TagAddedEventArgs : EventArgs
	{
		public SceneTag Tag;
		public VrmlEventInfo vrmlEvent;
		/// <summary>
		/// Starts empty rather than null.
		/// </summary>
		public string Server="";

		public TagAddedEventArgs()
		{
		}
	}
}
