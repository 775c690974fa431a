using System.Collections.Generic;
using System.Xml;

namespace Gardanor.Xml
{
	/// <summary>
	/// A scene description file: the Tag elements of SceneTag, grouped by the server (plugin) that
	/// owns them, e.g. &lt;SceneDescription&gt;&lt;Server name="EventLogPlugin"&gt;&lt;Tag&gt;...&lt;/Tag&gt;&lt;/Server&gt;&lt;/SceneDescription&gt;.
	/// </summary>
	public class SceneDescription
	{
		public delegate void TagAddedEventHandler(SceneTag source, TagAddedEventArgs e);

		/// <summary>
		/// Raised by Load once for each field of each tag.
		/// </summary>
		public event TagAddedEventHandler TagAdded;

		protected PluginCollection mPlugins;

		public SceneDescription()
		{
			// Built before any FieldTag is read, because a TagTransform is looked up in the
			// global plugin collection.
			mPlugins = new PluginCollection();
		}

		public PluginCollection Plugins
		{
			get
			{
				return mPlugins;
			}
		}

		public void Load(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			foreach (XmlNode server in doc.DocumentElement.ChildNodes)
			{
				if (server.Name != "Server")
					continue;
				string serverName = server.Attributes.GetNamedItem("name").InnerText;
				foreach (XmlNode n in server.ChildNodes)
				{
					if (n.Name != "Tag")
						continue;
					SceneTag tag = new SceneTag(n);
					tag.ServerName = serverName;
					foreach (KeyValuePair<string, FieldTag> kV in tag.Fields)
					{
						TagAddedEventArgs e = new TagAddedEventArgs();
						e.Tag = tag;
						e.Server = serverName;
						e.vrmlEvent = kV.Value.GetEventInfo();
						if (TagAdded != null)
							TagAdded(tag, e);
					}
				}
			}
		}
	}
}
