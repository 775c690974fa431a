using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Gardanor.EPluginLib;

namespace EventLogPlugin
{
	/// <summary>
	/// Tag pool that replays a recorded event log (the file the runtime writes with LogType 2),
	/// read from EventLogPlugin.log next to this DLL. Its tags are the names recorded in the log.
	/// Connect reads the log, Subscribe starts the replay, UnSubscribe stops it.
	/// </summary>
	public class EventLogPluginPool : ITagPool
	{
		private Dictionary<string, EventLogTag> mTags = new Dictionary<string, EventLogTag>();
		private LogEventList mEvents;
		private bool mReading = false;
		private Thread mReplay;
		private ManualResetEvent mStop = new ManualResetEvent(false);

		public event TagChangeEventHandler TagChanged;

		public EventLogPluginPool()
		{
		}

		public string Name
		{
			get { return "EventLogPlugin"; }
		}

		public string LogFile
		{
			get { return Path.ChangeExtension(GetType().Assembly.Location, ".log"); }
		}

		/// <summary>
		/// Returns -1 when the log cannot be read.
		/// </summary>
		public Int32 Connect()
		{
			mEvents = new LogEventList();
			// While the log is read, GetTag makes a tag for each recorded name.
			mReading = true;
			try
			{
				mEvents.Read(LogFile, this);
			}
			catch (Exception)
			{
				return -1;
			}
			finally
			{
				mReading = false;
			}
			return 0;
		}

		public Int32 Subscribe()
		{
			mStop.Reset();
			mReplay = new Thread(Replay);
			mReplay.IsBackground = true;
			mReplay.Start();
			return 0;
		}

		/// <summary>
		/// Every recorded tag is replayed; the runtime keeps the changes of the tags it registered.
		/// </summary>
		public void SubscribeTo(string tagId)
		{
		}

		public Int32 UnSubscribe()
		{
			mStop.Set();
			if (mReplay != null)
			{
				mReplay.Join();
				mReplay = null;
			}
			return 0;
		}

		/// <summary>
		/// Log times are ticks since the start of the recording; each entry is applied once as much
		/// time has passed since the start of the replay.
		/// </summary>
		private void Replay()
		{
			Stopwatch clock = Stopwatch.StartNew();
			mEvents.Reset();
			while (mEvents.Next() != -1)
			{
				long wait = Math.Max(0, mEvents.CurrentTime - clock.Elapsed.Ticks);
				// whole milliseconds, rounded up, so no entry comes early
				if (mStop.WaitOne((int)((wait + TimeSpan.TicksPerMillisecond - 1) / TimeSpan.TicksPerMillisecond)))
					return;
				EventListEntry entry = mEvents.Get();
				entry.Tag.StringVal = entry.Value;
				entry.Tag.OnChange();
				TagChangeEventHandler changed = TagChanged;
				if (changed != null)
					changed(entry.Tag);
			}
		}

		/// <summary>
		/// The tag of a name recorded in the log, null for any other name.
		/// </summary>
		public ITagElement GetTag(string path)
		{
			EventLogTag tag;
			if (!mTags.TryGetValue(path, out tag) && mReading)
			{
				tag = new EventLogTag(path);
				mTags.Add(path, tag);
			}
			return tag;
		}

		public Int32 SetTagValue(string tagName, string value)
		{
			ITagElement tag = GetTag(tagName);
			if (tag == null)
				return -1;
			tag.StringVal = value;
			tag.OnChange();
			return 0;
		}

		public Int32 SetTagValue(string tagName, Int64 value)
		{
			return SetTagValue(tagName, value.ToString(CultureInfo.InvariantCulture));
		}

		public Int32 SetTagValue(string tagName, double value)
		{
			return SetTagValue(tagName, value.ToString(CultureInfo.InvariantCulture));
		}

		public XmlNode GetPoolInfo()
		{
			XmlElement info = new XmlDocument().CreateElement("Pool");
			info.SetAttribute("Name", Name);
			info.SetAttribute("LogFile", LogFile);
			return info;
		}
	}
}
