// Stands in for the scene-access library of the 3D viewer control (an ActiveX renderer that is not
// rebuilt here and that Mono cannot host). The scene is the project's own Gardanor.X3d.SceneGraph:
// an eventIn write goes through SceneGraph.setNodeEventIn, so ROUTEs carry it on; an eventOut reads
// the field's current value, and after each write every advised eventOut whose value changed calls
// its observer.
using System;
using System.Collections.Generic;
using Gardanor.X3d;

namespace ContactComLib
{
	public interface EventOutObserver
	{
		void callback(EventOut eventOut, double timeStamp, object userData);
	}

	/// <summary>
	/// The scene as the viewer shows it: node lookup by DEF name and the observers advised on it.
	/// </summary>
	public class Browser
	{
		internal SceneGraph scene;
		internal List<EventOut> advised = new List<EventOut>();

		public Browser(SceneGraph scene)
		{
			this.scene = scene;
		}

		public Node getNode(string name)
		{
			if (Find(name) == null)
				return null;
			return new Node(this, name);
		}

		// The tables that SceneGraph.setNodeEventIn writes through, then the scene's own lookup.
		internal SFNode Find(string name)
		{
			if (scene == null)
				return null;
			if (scene.Definitions.Contains(name))
				return (SFNode)scene.Definitions[name];
			if (scene.localDefinitions.Contains(name))
				return (SFNode)scene.localDefinitions[name];
			return scene.GetNode(name);
		}

		internal void EventsProcessed()
		{
			double timeStamp = (DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
			EventOut[] outs;
			lock (advised)
				outs = advised.ToArray();
			foreach (EventOut eOut in outs)
			{
				string value = eOut.toString();
				if (value != eOut.lastValue)
				{
					eOut.lastValue = value;
					eOut.observer.callback(eOut, timeStamp, eOut.userData);
				}
			}
		}
	}

	public class Node
	{
		internal Browser browser;
		internal string name;

		internal Node(Browser browser, string name)
		{
			this.browser = browser;
			this.name = name;
		}

		internal string FieldName(string eventName, string prefix, string suffix)
		{
			SFNode node = browser.Find(name);
			if (node == null)
				return null;
			if (node.GetField(eventName) != null)
				return eventName;
			if (prefix != "" && eventName.StartsWith(prefix))
				eventName = eventName.Substring(prefix.Length);
			if (suffix != "" && eventName.EndsWith(suffix))
				eventName = eventName.Substring(0, eventName.Length - suffix.Length);
			if (node.GetField(eventName) != null)
				return eventName;
			return null;
		}

		public EventIn getEventIn(string eventName)
		{
			string field = FieldName(eventName, "set_", "");
			if (field == null)
				return null;
			return new EventIn(this, field);
		}

		public EventOut getEventOut(string eventName)
		{
			string field = FieldName(eventName, "", "_changed");
			if (field == null)
				return null;
			return new EventOut(this, field);
		}
	}

	public class EventIn
	{
		internal Node node;
		internal string field;

		internal EventIn(Node node, string field)
		{
			this.node = node;
			this.field = field;
		}

		/// <summary>
		/// Writes the value in its VRML text form.
		/// </summary>
		public void setValueFromString(string value)
		{
			node.browser.scene.setNodeEventIn(node.name, field, value);
			node.browser.EventsProcessed();
		}
	}

	public class EventOut
	{
		internal Node node;
		internal string field;
		internal EventOutObserver observer;
		internal object userData;
		internal string lastValue;

		internal EventOut(Node node, string field)
		{
			this.node = node;
			this.field = field;
		}

		public string toString()
		{
			SFNode sfnode = node.browser.Find(node.name);
			if (sfnode == null)
				return "";
			VRMLDatatype value = sfnode.GetField(field);
			if (value == null)
				return "";
			return value.FieldString.Trim();
		}

		public void advise(EventOutObserver observer, object userData)
		{
			this.observer = observer;
			this.userData = userData;
			lastValue = toString();
			lock (node.browser.advised)
				node.browser.advised.Add(this);
		}
	}
}
