using System.Collections.Generic;
using Gardanor.EPluginLib;
using Gardanor.Xml;

namespace Gardanor.EPluginRuntime
{
	/// <summary>
	/// Tag values that a controlled transform refused and asked to retry. Update transforms each
	/// again and drops it once the transform lets it through.
	/// </summary>
	public class ControlledTransformRetryList
	{
		private class Entry
		{
			public ITagElement tag;
			public BManagementEvent bEvent;
			public FieldTag fTag;
		}

		// One entry per field: a newer refused value of the same field replaces the older one.
		private Dictionary<string, Entry> entries = new Dictionary<string, Entry>();

		/// <summary>
		/// value is the tag's value when it was refused; the retry transforms the tag as it is then.
		/// </summary>
		public void Add(string value, ITagTransform transform, ITagElement tag, BManagementEvent bEvent, FieldTag fTag)
		{
			Entry entry = new Entry();
			entry.tag = tag;
			entry.bEvent = bEvent;
			entry.fTag = fTag;
			entries[tag.InfoID + "/" + fTag.getUniqueString()] = entry;
		}

		public bool IsEmpty()
		{
			return entries.Count == 0;
		}

		public void Update()
		{
			foreach (KeyValuePair<string, Entry> kV in new List<KeyValuePair<string, Entry>>(entries))
			{
				if (TagTransformHelper.Transform(kV.Value.bEvent, kV.Value.fTag, kV.Value.tag))
					entries.Remove(kV.Key);
			}
		}
	}
}
