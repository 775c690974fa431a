/*
 * Checks the core helpers, each on a small input of its own, through their return values and the
 * state they leave in files, controls and collections.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

// The parts keep program-wide state (RuntimeConnection.sceneIsRunning, ErrorView.Exemplar, Dict,
// the Plugin folder), so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gardanor.Tests
{
	public class CoreTests
	{
		[Fact]
		public void RegToolWithoutLicenceComponentIsNotRegistered()
		{
			// The licence component's absence is asserted first, so IsRegistered is checked only
			// for the case where that file is missing.
			Assert.False(File.Exists(AppHelper.Path + "/Claire.dll"));
			Assert.False(new RegTool("DemoApplication", 1, 0, 2, "1.0").IsRegistered());
		}

		[Fact]
		public void DictReturnsTextOfChosenLanguageOrKey()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "<root><entry><key>Datei</key><english>File</english><german>Datei!</german></entry></root>");
			Dict.Open(file);
			Dict.SetLanguage("German");
			Assert.Equal("Datei!", Dict.Get("Datei"));
			// A shortened language name selects English too, and a key missing from the file comes
			// back as the key itself.
			Dict.SetLanguage("eng");
			Assert.Equal("File", Dict.Get("Datei"));
			Assert.Equal("unknown key", Dict.Get("unknown key"));
		}

		[Fact]
		public void IndexedDictKeepsOrderAndRenames()
		{
			IndexedDict d = new IndexedDict();
			d.Add("a", 1);
			d.Add("b", 2);
			d.Add("a", 3);
			// Adding an existing key drops its old entry and appends the new one: [a=1, b=2]
			// becomes [b=2, a=3].
			Assert.Equal(new object[] { 2, 3 }, d.Items.ToArray());
			d.Rename("a", "c");
			Assert.Null(d.Get("a"));
			Assert.Equal(3, d.Get("c"));
			d.DeleteFromKey((object)2);
			Assert.Equal(1, d.Count);
		}

		[Fact]
		public void TreeElementRenamesThroughParentAndSortsLeavesFirst()
		{
			TreeElement root = new TreeElement();
			TreeElement b = new TreeElement { Name = "b" }, a = new TreeElement { Name = "a" }, c = new TreeElement { Name = "c" };
			c.AddChildren(new TreeElement { Name = "x" });
			root.AddChildren(c);
			root.AddChildren(b);
			root.AddChildren(a);
			// a already names a sibling, so this rename is refused and b keeps its name; a free
			// name is taken, and the parent's lookup follows it.
			b.Name = "a";
			Assert.Equal("b", b.Name);
			b.Name = "d";
			Assert.Equal("d", b.Name);
			Assert.Same(b, root.GetChildren("d"));
			root.SortChildren();
			// Leaves come before elements with children, here a and b ahead of c, which holds x.
			Assert.Equal(new object[] { a, b, c }, root.Children.ToArray());

			// A child added without a name is refused a rename, not crashed on.
			TreeElement unnamed = new TreeElement();
			root.AddChildren(unnamed);
			unnamed.Name = "e";
			Assert.Null(unnamed.Name);
			// Collapsing and rebuilding c's children discards x's tree node; deleting x still works.
			c.CreateNode();
			c.ExpandTreeNode();
			c.Collapse();
			c.UpdateTreeNodeChildren();
			TreeElement x = c.GetChildren("x");
			x.Delete();
			Assert.Empty(c.Children);
		}

		[Fact]
		public void OptionEntryValuesWritesChosenValueBack()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<Quality id='q' desc='Quality'><Choose>2</Choose><Value desc='low'>1</Value><Value desc='high'>2</Value></Quality>");
			OptionEntryValues entry = new OptionEntryValues();
			entry.Init(doc.DocumentElement);
			// The combo box sits inside the entry's first control; Choose 2 matches the value
			// whose desc is high.
			ComboBox combo = (ComboBox)entry.Controls[0].Controls[0];
			Assert.Equal("high", combo.Text);
			combo.Text = "low";
			// Picking low writes its value 1 back into Choose in the XML node the entry was built
			// from.
			Assert.Equal("1", doc.SelectSingleNode("//Choose").InnerText);
		}

		[Fact]
		public void AboutDlgOpens()
		{
			using (AboutDlg dlg = new AboutDlg("DemoApplication", "1.2.3", 4))
			{
				dlg.Show();
				Application.DoEvents();
				Assert.True(dlg.Visible);
				dlg.Close();
			}
		}

		[Fact]
		public void CopyDirCopiesSubfolders()
		{
			string src = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), dst = src + "_copy";
			Directory.CreateDirectory(Path.Combine(src, "sub"));
			File.WriteAllText(Path.Combine(src, "sub", "f.txt"), "x");
			Assert.Equal(0, FileHelper.copyDir(src, dst));
			Assert.True(File.Exists(Path.Combine(dst, "sub", "f.txt")));
			// A file where the subfolder's target should go: the subfolder cannot be copied.
			string blocked = src + "_blocked";
			Directory.CreateDirectory(blocked);
			File.WriteAllText(Path.Combine(blocked, "sub"), "");
			Assert.Equal(2, FileHelper.copyDir(src, blocked));
		}

		/// <summary>
		/// Creating the Logfile in its own method leaves no reference to it after the return, so
		/// GC.Collect can collect it before the static logging that follows.
		/// </summary>
		static void LogThroughDroppedInstance()
		{
			new Logfile();
			Logfile.Log("first");
		}

		[Fact]
		public void LogfileKeepsWritingAfterAnInstanceIsCollected()
		{
			LogThroughDroppedInstance();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			Logfile.Log("second");
			Logfile.Debug("third");
			// FileShare.ReadWrite lets the file be read while the logger may still hold it open
			// for writing.
			using (FileStream fs = new FileStream(AppHelper.Path + "/gardanorSoftware.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				Assert.Contains("second", new StreamReader(fs).ReadToEnd());
		}
	}
}
