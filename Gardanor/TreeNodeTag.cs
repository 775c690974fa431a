/*
 * Bundles data attached to a tree node: a type string, a flag and a count, plus loosely typed
 * object slots for related items, as public fields with no behaviour of their own.
 */
using System;

namespace Gardanor {
	/// <summary>
	/// Description of TreeNodeTag.
	/// </summary>
	public class TreeNodeTag
	{
		///This string specifies the type of the node
		public string Type;	
		public bool SubstructureExists;
		
		public object VrmlNode;
		public VrmlEventInfo EventInfo;
		public object OpcInfo;
		public object ConnectionTag;
		public object PluginInfo;
		public object WinModInfo;
		public long NoConnectedItems;
		public object SensorNode;
		public object SubTag;
		
	    /// <summary>
	    /// Type, ConnectionTag and SubTag are not assigned here and keep their default null.
	    /// </summary>
	    public TreeNodeTag()
	    {
			EventInfo = null;
			OpcInfo = null;
			PluginInfo = null;
	        WinModInfo = null;	
			VrmlNode = null;
			SensorNode = null;
			NoConnectedItems = 0;
			SubstructureExists = false;
	    }
	}
}
