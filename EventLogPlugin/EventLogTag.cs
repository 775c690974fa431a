using System;
using System.Globalization;
using System.Xml;
using Gardanor.EPluginLib;

namespace EventLogPlugin
{
	/// <summary>
	/// A tag of the event log pool, named by a path recorded in the log.
	/// </summary>
	public class EventLogTag : ITagElement
	{
		private string path;
		private string stringVal = "";
		// The runtime fills slots 0 to 3 for transforms that ask for the scene event.
		private string[] x3dEventInfo = new string[4];

		public event TagChangeEventHandler Change;

		public EventLogTag(string path)
		{
			this.path = path;
		}

		public string Path
		{
			get { return path; }
		}

		/// <summary>
		/// The runtime looks changed tags up by InfoID and registers them by path, so it is the path.
		/// </summary>
		public string InfoID
		{
			get { return path; }
		}

		public string StringVal
		{
			get { return stringVal; }
			set { stringVal = value; }
		}

		public object InternValue
		{
			get { return stringVal; }
			set { stringVal = Convert.ToString(value, CultureInfo.InvariantCulture); }
		}

		public double GetDoubleVal()
		{
			return double.Parse(stringVal, CultureInfo.InvariantCulture);
		}

		public long GetLongVal()
		{
			return (long)GetDoubleVal();
		}

		public string[] X3DEventInfo
		{
			get { return x3dEventInfo; }
			set { x3dEventInfo = value; }
		}

		public XmlNode GetXmlDesc(XmlDocument doc)
		{
			XmlElement tag = doc.CreateElement("Tag");
			tag.SetAttribute("Path", path);
			tag.InnerText = stringVal;
			return tag;
		}

		public void OnChange()
		{
			TagChangeEventHandler change = Change;
			if (change != null)
				change(this);
		}
	}
}
