/*
 * Loads timed tag updates from an XML log into a list and replays them through a cursor. Read
 * looks at top-level "taglog" elements and turns each "varupdate" or "x3devent" child into an
 * entry bound to a pool tag, dropping entries whose tag is not found. Read appends in file order
 * without clearing. After Reset, each Next advances the cursor and caches the entry's time, and
 * Get returns the current entry.
 */
using System.Xml;
using System.Collections.Generic;
using Gardanor.EPluginLib;


namespace EventLogPlugin
{
	public class LogEventList
	{
		public List<EventListEntry> EventList = new List<EventListEntry>();

		protected long currentTime = -1;
		protected int currentIndex = -1;

		public long CurrentTime 
		{
			get
			{
				return currentTime;
			}
		}

		public void Add(EventListEntry entry)
		{
			EventList.Add(entry);
		}

		public void Reset()
		{
			currentIndex = -1;
			currentTime = -1;
		}

		public int Next()
		{
			currentIndex++;

			// Past the last entry the cursor returns to -1 and CurrentTime becomes 0 rather than
			// -1, so the next call to Next starts again at the first entry.
			if(currentIndex > EventList.Count-1)
			{
				currentIndex = -1;
				currentTime = 0;
				return -1;
			}
			else
			{
				currentTime = Get().Time;
				return 0;
			}
		}

		public EventListEntry Get()
		{
			if(currentIndex < 0 || currentIndex > EventList.Count-1)
				return null;
			else
				return EventList[currentIndex];
		}

		public void Read(string logFile, EventLogPluginPool pool)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.Load(logFile);
			
			foreach(XmlNode node in xmlDocument)
			{
				if(node.Name.ToLower() == "taglog")
				{
					foreach(XmlNode childnode in node)
					{
						if(childnode.Name.ToLower() == "varupdate" || childnode.Name.ToLower() == "x3devent")
						{
							// This name is used when the element has no "name" child.
							string name = "."+pool.Name;
							string value = "";
							long time = 0;
							foreach(XmlNode attnode in childnode)
							{
								switch(attnode.Name.ToLower())
								{
									case "name":
										name = attnode.InnerText;
										break;
									case "value":
										value = attnode.InnerText;
										break;
									case "time":
										// A time that is not a number makes long.Parse throw,
										// which ends the whole read.
										time = long.Parse(attnode.InnerText);
										break;
								}
							}

							if(name != null)
							{
								// "varupdate" entries are marked as force mode and "x3devent"
								// entries are not.
								bool isForceMode = true;
								if(childnode.Name.ToLower() == "x3devent")
								{
									isForceMode = false;
								}

								ITagElement tagElement = pool.GetTag(name);
								if(tagElement != null)
								{
									this.Add(new EventListEntry(tagElement, time, value,isForceMode));
								}
							}
						}
					}
				}
			}
		}
	}
}
