namespace Gardanor.EPluginRuntime
{
	/// <summary>
	/// One scene eventIn that tag values are written to, cached per "node.field". LastValue holds
	/// the field's last known value, which multi-value fields splice new entries into.
	/// </summary>
	public class BManagementEvent
	{
		public string LastValue = "";
		public ContactComLib.EventIn Event = null;

		/// <summary>
		/// Writes the value into the scene through the eventIn and keeps LastValue current.
		/// </summary>
		public string ValueAsString
		{
			set
			{
				Event.setValueFromString(value);
				LastValue = value;
			}
		}
	}
}
