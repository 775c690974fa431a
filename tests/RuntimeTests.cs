/*
 * Builds a small VRML world in an X3dBrowser and drives it three ways: through the ContactComLib
 * eventIn and eventOut calls, through a RuntimeConnection that maps event log pool tags to scene
 * fields, and through tag transforms called directly. The connection part checks clamping of a
 * sink value, the feedback of a source field into its tag, what DeConnect silences, and a pool
 * that fails to connect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EventLogPlugin;
using Gardanor.EPluginLib;
using Gardanor.EPluginRuntime;
using Gardanor.X3d;
using Gardanor.X3dViewer;
using Gardanor.Xml;
using Xunit;

namespace Gardanor.Tests
{
	public class RuntimeTests
	{
		/// <summary>
		/// The ROUTE copies each change of T's translation to C; L starts off at intensity 0, so
		/// any change there comes from the runtime.
		/// </summary>
		const string World = "#VRML V2.0 utf8\nDEF T Transform { translation 1 2 3 children [ Shape { geometry Sphere { } } ] }\n"
			+ "DEF C Transform { }\nDEF L DirectionalLight { on FALSE intensity 0 }\nROUTE T.translation_changed TO C.set_translation\n";

		static X3dBrowser Browser()
		{
			SceneGraph scene = new SceneGraph("World");
			scene.ReadVRMLFromString(World);
			X3dBrowser browser = new X3dBrowser();
			browser.SetScene(scene);
			return browser;
		}

		class Recorder : ContactComLib.EventOutObserver
		{
			public List<string> Values = new List<string>();
			public void callback(ContactComLib.EventOut eventOut, double timeStamp, object userData)
			{
				Values.Add(userData + "=" + eventOut.toString());
			}
		}

		[Fact]
		public void BrowserWritesEventInsAndCallsAdvisedObservers()
		{
			X3dBrowser browser = Browser();
			Assert.Null(browser.GetNode("Unknown"));
			ContactComLib.Node t = browser.GetNode("T");
			Recorder rec = new Recorder();
			// Advise records the current value, and only a later change calls the observer; the
			// _changed suffix here and the set_ prefix below are stripped to reach the field.
			t.getEventOut("translation_changed").advise(rec, "T");
			browser.GetNode("C").getEventOut("translation").advise(rec, "C");
			t.getEventIn("set_translation").setValueFromString("4 5 6");
			Assert.Equal("4 5 6", t.getEventOut("translation").toString());
			// One write reports both T and C, since the ROUTE updates C before the observers are
			// called, in the order they were advised.
			Assert.Equal(new[] { "T=4 5 6", "C=4 5 6" }, rec.Values);
		}

		class TestRuntime : RuntimeConnection
		{
			/// <summary>
			/// Reads the inherited pool table by server name.
			/// </summary>
			public ITagPool Pool(string server) { return mAllPools[server]; }
		}

		static string Field(string node, string type, string name, int num, string route, string extra)
		{
			return "<Field><NodeName>" + node + "</NodeName><FieldType>" + type + "</FieldType><FieldName>" + name + "</FieldName><FieldNum>" + num
				+ "</FieldNum><Route>" + route + "</Route>" + extra + "</Field>";
		}

		static string Tag(int id, string path, string field)
		{
			return "<Tag><TagId>" + id + "</TagId><TagType>0</TagType><TagName>" + path + "</TagName><Path>" + path + "</Path><Fields num=\"1\">" + field + "</Fields></Tag>";
		}

		static string Record(string kind, string name, string value, long ms)
		{
			// Time in ticks, 10000 per millisecond: 300 ms becomes 3000000.
			return "<" + kind + "><name>" + name + "</name><value>" + value + "</value><time>" + ms * 10000 + "</time></" + kind + ">\n";
		}

		static bool WaitFor(Func<bool> done)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!done() && clock.ElapsedMilliseconds < 10000)
				Thread.Sleep(20);
			// Checks once more after the deadline, so a late success still counts.
			return done();
		}

		[Fact]
		public void LimitsClampTheSinkValueAndDeConnectMutesTheSourcesAndTheLog()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			// The program's build puts the pool into the Plugin folder next to Gardanor.dll.
			Directory.CreateDirectory(AppHelper.Path + "/Plugin/");
			File.Copy(typeof(EventLogPluginPool).Assembly.Location, AppHelper.Path + "/Plugin/EventLogPlugin.dll", true);
			string log = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<TagLog>\n" + Record("VarUpdate", ".Sim.Level", "9", 300)
				+ Record("VarUpdate", ".Sim.On", "1", 320) + Record("X3DEvent", ".Sim.LightOn", "0", 600000) + "</TagLog>\n";
			File.WriteAllText(AppHelper.Path + "/Plugin/EventLogPlugin.log", log);
			File.WriteAllText(new EventLogPluginPool().LogFile, log);
			string description = Path.Combine(dir, "scene.xml");
			File.WriteAllText(description, "<SceneDescription><Server name=\"EventLogPlugin\">"
				+ Tag(1, ".Sim.Level", Field("L", "SFFloat", "intensity", 0, "sink", "<Offset>0.05</Offset><Multiplicator>0.1</Multiplicator><Min>0</Min><Max>0.5</Max>"))
				+ Tag(2, ".Sim.On", Field("L", "SFBool", "on", 0, "sink", ""))
				+ Tag(4, ".Sim.LightOn", Field("L", "SFBool", "on", 0, "source", ""))
				+ "</Server></SceneDescription>");
			Environment.SetEnvironmentVariable("HOMEDRIVE", "");
			Environment.SetEnvironmentVariable("HOMEPATH", dir);

			X3dBrowser browser = Browser();
			TestRuntime runtime = new TestRuntime();
			runtime.SceneDescription = description;
			runtime.LogType = 2;
			runtime.Connect(browser);
			ContactComLib.Node l = browser.GetNode("L");
			ITagElement lightOn = runtime.Pool("EventLogPlugin").GetTag(".Sim.LightOn");
			Assert.True(WaitFor(() => lightOn.StringVal == "1" && l.getEventOut("intensity").toString() != "0"));
			Assert.Equal("0.5", l.getEventOut("intensity").toString());
			runtime.DeConnect();

			string logFile = Path.Combine(dir, "tvrcEventLog.log");
			long length = new FileInfo(logFile).Length;
			// After DeConnect a scene write neither grows the log nor reaches the pool tag, which
			// keeps 1.
			l.getEventIn("on").setValueFromString("FALSE");
			Assert.Equal(length, new FileInfo(logFile).Length);
			Assert.Equal("1", lightOn.StringVal);

			// without its log the pool fails to connect; the source field then writes to no pool
			File.Delete(new EventLogPluginPool().LogFile);
			browser = Browser();
			runtime = new TestRuntime();
			runtime.SceneDescription = description;
			runtime.Connect(browser);
			Assert.Null(runtime.Pool("EventLogPlugin"));
			// With no pool for the server, this write to the source field must go nowhere without
			// throwing.
			browser.GetNode("L").getEventIn("on").setValueFromString("TRUE");
			runtime.DeConnect();
		}

		class Transform : ITagTransform
		{
			public bool Info;
			public TagTransformParameters GetParameterList() { return null; }
			public string GetTagTransformName() { return "Test"; }
			public string GetTagTransformDescription() { return ""; }
			/// <summary>
			/// Clone hands back the same object, so later changes to Valid and Retry also reach a
			/// clone.
			/// </summary>
			public ITagTransform Clone() { return this; }
			public bool RequestAdditionalInfo { get { return Info; } }
		}

		class ControlledTransform : Transform, IDoubleTagTransform, IControlledTagTransform
		{
			public bool Valid = true, Retry = true;
			/// <summary>
			/// Ten times the tag's number: 2 gives 20, 3 gives 30.
			/// </summary>
			public double TransformDoubleValue(ITagElement tag) { return tag.GetDoubleVal() * 10; }
			public bool IsValid() { return Valid; }
			public bool MustRetry() { return Retry; }
		}

		class StringTransform : Transform, IStringTagTransform
		{
			public string TransformStringValue(ITagElement tag) { return tag.StringVal + "5"; }
		}

		[Fact]
		public void TransformsWriteVetoAndRetry()
		{
			X3dBrowser browser = Browser();
			ContactComLib.Node t = browser.GetNode("T");
			BManagementEvent bme = new BManagementEvent();
			bme.Event = t.getEventIn("translation");
			bme.LastValue = t.getEventOut("translation").toString();
			// Field number 3 of the SFVec3f picks its third component.
			FieldTag fTag = new FieldTag(new VrmlEventInfo("T", "translation", 3, "eventIn", "SFVec3f"));
			EventLogTag tag = new EventLogTag(".x");
			tag.StringVal = "2";

			// a double transform with the additional info it asks for, spliced into the third entry
			ControlledTransform tr = new ControlledTransform { Info = true };
			fTag.TagTransform = tr;
			Assert.True(TagTransformHelper.Transform(bme, fTag, tag));
			Assert.Equal("1 2 20", t.getEventOut("translation").toString());
			// Info being true makes the tag carry node, field, number and type.
			Assert.Equal(new[] { "T", "translation", "3", "SFVec3f" }, tag.X3DEventInfo);

			// a string transform takes the value as text, also when it is a number
			fTag.FieldNum = 1;
			tag.StringVal = "5";
			fTag.TagTransform = new StringTransform();
			Assert.True(TagTransformHelper.Transform(bme, fTag, tag));
			// FieldNum 1 picks the first component, and "5" + "5" joined as text gives 55.
			Assert.Equal("55 2 20", t.getEventOut("translation").toString());

			// a controlled transform vetoes; with a retry the value waits in the retry list
			tr.Valid = false;
			fTag.TagTransform = tr;
			tag.StringVal = "3";
			Assert.False(TagTransformHelper.Transform(bme, fTag, tag));
			ControlledTransformRetryList retry = new ControlledTransformRetryList();
			retry.Add(tag.StringVal, tr, tag, bme, fTag);
			// While the transform stays invalid, Update keeps the entry; once it is valid, Update
			// writes 3 × 10 = 30 into the first component and empties the list.
			retry.Update();
			Assert.False(retry.IsEmpty());
			tr.Valid = true;
			retry.Update();
			Assert.True(retry.IsEmpty());
			Assert.Equal("30 2 20", t.getEventOut("translation").toString());
			tr.Retry = false;
			tr.Valid = false;
			// Invalid but with no retry wanted, Transform still reports true.
			Assert.True(TagTransformHelper.Transform(bme, fTag, tag));
		}
	}
}
