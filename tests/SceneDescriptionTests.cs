/*
 * Tests for tag and scene-description handling. Tags and their fields are written to XML with
 * ToXml, parsed back from a reparsed element and compared field by field. A scene-description file
 * on disk is loaded, and each of its fields is expected to raise TagAdded. Plug-in DLLs copied
 * into the Plugin folder are discovered. An EventTimer highlights a field on a viewer, pulses it
 * from another thread and restores it. Reparse is the shared step that turns written XML text back
 * into an element for the constructors that take an XmlNode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AxzalmeFen;
using Gardanor.EPluginLib;
using Gardanor.X3d;
using Gardanor.Xml;
using Xunit;

namespace Gardanor.Tests
{
	public class SceneDescriptionTests
	{
		/// <summary>
		/// Loads the text into a fresh document and returns its root element, so the constructors
		/// get exactly what ToXml wrote; LoadXml throws on malformed XML, which is what the
		/// escaping check at the end of the first test relies on.
		/// </summary>
		static XmlNode Reparse(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return doc.DocumentElement;
		}

		[Fact]
		public void TagsRoundTripThroughXmlAndTreeNodes()
		{
			SceneTag tag = new SceneTag(7, ".Sim.Lamp");
			tag.UpdateCycle = 100;
			tag.Path = ".Sim.Lamp";
			VrmlEventInfo sink = new VrmlEventInfo("T", "set_translation", 2, "eventIn", "SFVec3f");
			sink.Offset = 0.5;
			sink.Multiplicator = 2;
			sink.UseRestrictions = true;
			sink.Min = -1;
			sink.Max = 3;
			Hashtable events = new Hashtable();
			// The same events table is passed by ref to every AddField call in this test,
			// including the OPC ones further down.
			tag.AddField(sink, ref events);
			tag.AddField(new VrmlEventInfo("S", "isActive", 0, "eventOut", "SFBool"), ref events);
			StringWriter sw = new StringWriter();
			XmlTextWriter w = new XmlTextWriter(sw);
			tag.ToXml(ref w);

			SceneTag back = new SceneTag(Reparse(sw.ToString()));
			// The ids, cycle and type are compared as boxed longs, and Assert.Equal on object
			// arrays compares element types as well, so a read-back int 7 would not equal 7L.
			Assert.Equal(new object[] { 7L, 100L, ".Sim.Lamp", ".Sim.Lamp", (long)PluginTagType.Scene }, new object[] { back.TagId, back.UpdateCycle, back.TagName, back.Path, back.TagType });
			// Fields are keyed node/field/index, here T, set_translation and 2, taken from the
			// VrmlEventInfo constructor arguments.
			FieldTag f = back.Fields["T/set_translation/2"];
			Assert.Equal(new object[] { "SFVec3f", "sink", 0.5, 2.0, true, -1.0, 3.0 }, new object[] { f.FieldType, f.Route, f.Offset, f.Multiplicator, f.UseRestrictions, f.Min, f.Max });
			FieldTag s = back.Fields["S/isActive/0"];
			// The eventOut comes back as a source with the defaults Offset 0, Multiplicator 1 and
			// no restrictions, unlike the sink above, which keeps every transform setting.
			Assert.Equal(new object[] { "source", 0.0, 1.0, false }, new object[] { s.Route, s.Offset, s.Multiplicator, s.UseRestrictions });

			// Tree: tag icon 2, sink 4, source 5; a field's node carries its event with the data type.
			TreeNode tn = back.ToTreeNode();
			Assert.Equal(new[] { 2, 4, 5 }, new[] { tn.ImageIndex, tn.Nodes[0].ImageIndex, tn.Nodes[1].ImageIndex });
			VrmlEventInfo ei = ((TreeNodeTag)tn.Nodes[0].Tag).EventInfo;
			Assert.Equal("SFVec3f", ei.eventDataType);
			// A FieldTag built straight from the event must report the same data type as the tree
			// node's event, so both ways of making a field agree.
			Assert.Equal("SFVec3f", new FieldTag(ei).FieldType);

			OPCTag item = new OPCTag(new OpcTagInfo("OPC1", "Item1"));
			item.AddField(sink, ref events);
			sw = new StringWriter();
			w = new XmlTextWriter(sw);
			item.ToXml(ref w);
			Hashtable read = new Hashtable();
			// The server name is passed separately and the read table is filled by ref;
			// GetUniqueString is expected as server/item, here OPC1/Item1.
			OPCTag itemBack = new OPCTag(Reparse(sw.ToString()), "OPC1", ref read);
			Assert.Equal("OPC1/Item1", itemBack.GetUniqueString());
			Assert.Equal(3.0, itemBack.Fields["T/set_translation/2"].Max);
			// Same rather than Equal: the table filled while reading must hold the very FieldTag
			// objects in Fields, so a later edit made through either one reaches both.
			Assert.Same(itemBack.Fields["T/set_translation/2"], read["T/set_translation/2"]);

			// Append keeps the node/field/index keys, so equal field names of two nodes both stay.
			OPCTag other = new OPCTag(new OpcTagInfo("OPC1", "Item2"));
			other.AddField(new VrmlEventInfo("U", "set_translation", 2, "eventIn", "SFVec3f"), ref events);
			itemBack.Append(other, ref read);
			// The test expects the keys in the order they were added, T before U.
			Assert.Equal(new[] { "T/set_translation/2", "U/set_translation/2" }, new List<string>(itemBack.Fields.Keys).ToArray());
			Assert.Same(itemBack.Fields["U/set_translation/2"], read["U/set_translation/2"]);

			// Markup characters in name and path are escaped, so the file reads back.
			SceneTag marked = new SceneTag(8, "A&B<1>");
			marked.Path = "P&Q";
			sw = new StringWriter();
			w = new XmlTextWriter(sw);
			marked.ToXml(ref w);
			back = new SceneTag(Reparse(sw.ToString()));
			Assert.Equal(new[] { "A&B<1>", "P&Q" }, new[] { back.TagName, back.Path });
		}

		[Fact]
		public void LoadRaisesTagAddedPerFieldWithServerAndEvent()
		{
			string file = Path.GetTempFileName();
			// Two Server elements with three Field elements in all; the first field names a
			// TagTransform that is not installed and the second tag has no Path, and the test
			// still expects an event for every field.
			File.WriteAllText(file, "<SceneDescription>"
				+ "<Server name=\"EventLogPlugin\"><Tag><TagId>1</TagId><TagType>0</TagType><TagName>.Sim.A</TagName><Path>.Sim.A</Path><Fields num=\"2\">"
				+ "<Field><NodeName>T</NodeName><FieldType>SFVec3f</FieldType><FieldName>set_translation</FieldName><FieldNum>1</FieldNum><Route>sink</Route><TagTransform name=\"NotInstalled\"/></Field>"
				+ "<Field><NodeName>S</NodeName><FieldType>SFBool</FieldType><FieldName>isActive</FieldName><FieldNum>0</FieldNum><Route>source</Route></Field>"
				+ "</Fields></Tag></Server>"
				+ "<Server name=\"Other\"><Tag><TagId>2</TagId><TagType>0</TagType><TagName>.B</TagName><Fields num=\"1\">"
				+ "<Field><NodeName>M</NodeName><FieldType>SFFloat</FieldType><FieldName>transparency</FieldName><FieldNum>0</FieldNum><Route>sink</Route></Field>"
				+ "</Fields></Tag></Server></SceneDescription>");
			SceneDescription sDesc = new SceneDescription();
			List<string> seen = new List<string>();
			// The tag arrives as the sender; server, tag name, event key and data type are
			// recorded so that the order and content of every raise can be compared at the end.
			sDesc.TagAdded += delegate(SceneTag source, TagAddedEventArgs e)
			{
				Assert.Same(e.Tag, source);
				seen.Add(e.Server + ":" + e.Tag.TagName + ":" + e.vrmlEvent.GetUniqueString() + ":" + e.vrmlEvent.eventDataType);
			};
			sDesc.Load(file);
			// Deleted right after Load and before the assertion, so a failing comparison leaves no
			// file behind.
			File.Delete(file);
			// One event per field, in file order, each naming the server of its enclosing Server
			// element.
			Assert.Equal(new[] { "EventLogPlugin:.Sim.A:T/set_translation/1:SFVec3f", "EventLogPlugin:.Sim.A:S/isActive/0:SFBool", "Other:.B:M/transparency/0:SFFloat" }, seen);
		}

		[Fact]
		public void PluginCollectionFindsPoolInPluginFolder()
		{
			// As the program's build does, the pool goes into the Plugin folder next to Gardanor.dll
			// (the test runner may run from a shadow copy).
			Directory.CreateDirectory(AppHelper.Path + "/Plugin/");
			// Overwrites any copy left by an earlier run; the pool assembly is found through a
			// type it defines.
			File.Copy(typeof(EventLogPlugin.EventLogPluginPool).Assembly.Location, AppHelper.Path + "/Plugin/EventLogPlugin.dll", true);
			PluginCollection plugins = new PluginCollection();
			ITagPool pool = (ITagPool)plugins.InstalledPlugins["EventLogPlugin"];
			Assert.Equal("EventLogPlugin.EventLogPluginPool", pool.GetType().FullName);
			// An unknown transform name yields the empty string.
			Assert.Equal("", plugins.GetLibNameFromTransformName("Scale"));
			// The program's plug-ins bring no tag transform, so this test library is copied in to supply its own.
			File.Copy(typeof(SceneDescriptionTests).Assembly.Location, AppHelper.Path + "/Plugin/TestTransforms.dll", true);
			plugins = new PluginCollection();
			// The DLL is removed right after the collection is built, and the asserts below still
			// expect its transform, so the collection keeps what it found when it was constructed.
			File.Delete(AppHelper.Path + "/Plugin/TestTransforms.dll");
			Assert.Equal("Test", plugins.InstalledTagTransforms["Test"].GetTagTransformName());
			Assert.Equal("TestTransforms", plugins.GetLibNameFromTransformName("Test"));
		}

		/// <summary>
		/// Viewer subclass that records each setNodeEventIn call as node.event=value; the list is
		/// locked because the timer's pulse calls in from another thread while the test reads it.
		/// </summary>
		class RecordingViewer : AxblaxxunCC3D
		{
			public List<string> Values = new List<string>();

			public override bool setNodeEventIn(string nodeName, string eventInName, string value)
			{
				lock (Values)
					Values.Add(nodeName + "." + eventInName + "=" + value);
				return true;
			}

			public string Last
			{
				// Throws while nothing is recorded; the test reads it only after the first
				// EventView call.
				get { lock (Values) return Values[Values.Count - 1]; }
			}
		}

		/// <summary>
		/// Counts Render calls with Interlocked, since they may come from the timer thread; the
		/// other members do nothing.
		/// </summary>
		class CountingControl : I3DControl
		{
			public int Renders;
			public void Select(string name) { }
			public void SetScene(SceneGraph vrmlScene) { }
			public void Clean() { }
			public void Render() { Interlocked.Increment(ref Renders); }
		}

		[Fact]
		public void EventTimerHighlightsPulsesAndRestoresComponent()
		{
			SceneGraph scene = new SceneGraph("World");
			Assert.Equal(0, scene.ReadVRMLFromString("DEF T Transform { translation 1 0 0 }\n"));
			RecordingViewer viewer = new RecordingViewer();
			AxblaxxunCC3D ax = viewer;
			CountingControl control = new CountingControl();
			I3DControl ctl = control;
			EventTimer timer = new EventTimer(ref ax, scene, ref ctl);
			Transform t = (Transform)scene.GetNode("T");

			// With index 2 only the middle component changes, to 3, both in the value sent to the
			// viewer (which has a trailing space) and in the scene field, and the control renders
			// once.
			timer.EventView("T", "translation", 2, "1 0 0");
			Assert.Equal("T.translation=1 3 0 ", viewer.Values[0]);
			Assert.Equal("1 3 0", t.translation.FieldString);
			Assert.Equal(1, control.Renders);

			Stopwatch clock = Stopwatch.StartNew();
			// Polls for up to 3 seconds until the timer thread sends a different value; Last takes
			// the lock itself.
			while (viewer.Last == viewer.Values[0] && clock.ElapsedMilliseconds < 3000)
				Thread.Sleep(20);
			string[] pulse = viewer.Last.Split('=')[1].Split(' ');
			double y = double.Parse(pulse[1], CultureInfo.InvariantCulture);
			// The pulse must keep x at 1 and z at 0 and move y strictly between 0 and 2.1, below
			// the highlight of 3; on failure the last value is shown.
			Assert.True(y > 0 && y < 2.1 && pulse[0] == "1" && pulse[2] == "0", viewer.Last);

			int before;
			// The count is taken under the lock so that only the values sent from NoEventView on
			// are searched.
			lock (viewer.Values)
				before = viewer.Values.Count;
			// NoEventView must send the original 1 0 0 back to the viewer.
			timer.NoEventView();
			lock (viewer.Values)
				Assert.Contains("T.translation=1 0 0", viewer.Values.GetRange(before, viewer.Values.Count - before));
		}
	}
}
