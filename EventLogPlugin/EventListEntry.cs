using Gardanor.EPluginLib;

namespace EventLogPlugin
{
	/// <summary>
	/// One record of a recorded event log: the tag it names, its time in ticks since the start of
	/// the recording and the recorded value. Variable updates are read in force mode, 3D events not.
	/// </summary>
	public class EventListEntry
	{
		private ITagElement tag;
		private long time;
		private string value;
		private bool isForceMode;

		public EventListEntry(ITagElement tag, long time, string value, bool isForceMode)
		{
			this.tag = tag;
			this.time = time;
			this.value = value;
			this.isForceMode = isForceMode;
		}

		public ITagElement Tag
		{
			get { return tag; }
		}

		public long Time
		{
			get { return time; }
		}

		public string Value
		{
			get { return value; }
		}

		public bool IsForceMode
		{
			get { return isForceMode; }
		}
	}
}
