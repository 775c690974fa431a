/*
 * Starts the main form on the sample world, scene description and -log, lets the event log pool
 * replay its recording into the scene, then checks Lamp, Light and the user log in the home
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DemoApplication;
using Gardanor.X3dViewer;
using Xunit;

namespace Gardanor.Tests
{
	public class ProgramTests
	{
		/// <summary>
		/// CallerFilePath is filled in at compile time with this source file's path, so the sample
		/// folder is found in the source tree whatever the working directory.
		/// </summary>
		static string Sample([CallerFilePath] string source = "")
		{
			return Path.Combine(Path.GetDirectoryName(source), "..", "DemoApplication", "sample");
		}

		[Fact]
		public void MainFormConnectsThePoolAndReplaysIntoTheScene()
		{
			// As the program's build does: the pool and its recorded log in the Plugin folder.
			Directory.CreateDirectory(AppHelper.Path + "/Plugin/");
			File.Copy(typeof(EventLogPlugin.EventLogPluginPool).Assembly.Location, AppHelper.Path + "/Plugin/EventLogPlugin.dll", true);
			File.Copy(Path.Combine(Sample(), "EventLogPlugin.log"), AppHelper.Path + "/Plugin/EventLogPlugin.log", true);
			File.Copy(Path.Combine(Sample(), "EventLogPlugin.log"), new EventLogPlugin.EventLogPluginPool().LogFile, true);
			string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("HOMEDRIVE", "");
			// With HOMEDRIVE empty, HOMEPATH alone points at a fresh folder, where
			// tvrcEventLog.log is read at the end.
			Environment.SetEnvironmentVariable("HOMEPATH", home);

			MainForm form = new MainForm(new[] { "DemoApplication.exe", Path.Combine(Sample(), "world.wrl"), Path.Combine(Sample(), "scene.xml"), "-log" });
			form.Show();
			try
			{
				X3dBrowser browser = null;
				foreach (Control c in form.Controls)
					if (c is X3dBrowser)
						browser = (X3dBrowser)c;
				Stopwatch clock = Stopwatch.StartNew();
				// Polls with DoEvents for up to 10 s, since the replay reaches the scene over
				// time.
				while (browser.GetNode("Lamp").getEventOut("translation").toString() != "0 1 0" && clock.ElapsedMilliseconds < 10000)
					Application.DoEvents();
				Assert.Equal("0 1 0", browser.GetNode("Lamp").getEventOut("translation").toString());
				Assert.Equal("TRUE", browser.GetNode("Light").getEventOut("on").toString());
			}
			finally
			{
				form.Close();
			}
			Assert.Contains("<name>.Demo.LightIsOn</name>\n<value>1</value>", File.ReadAllText(Path.Combine(home, "tvrcEventLog.log")).Replace("\r", ""));
		}
	}
}
