/*
 * Tests loading and exporting scenes. Background VRML loads report to a client form and are pumped
 * with DoEvents until they finish; they can append into a wrapper node and can be cancelled. An
 * X3D XML file is read into nodes, prototypes and routes. The exporters write resolved inlines,
 * headers, touch-sensor wrappers, node arrays and a DXF-ready file, each read back to check it.
 * NodeExporter builds bounding-box snippets, and a file is fetched from a local HTTP listener.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Appearance = Gardanor.X3d.Appearance;
using Timer = System.Windows.Forms.Timer;
using Gardanor.X3d;
using Xunit;

namespace Gardanor.Tests
{
	public class X3dLoadExportTests
	{
		/// <summary>
		/// Form the scene graph calls back when a load ends; Loaded counts those calls, and the
		/// tests create its handle before loading.
		/// </summary>
		class Client : Form, ISceneGraphClient
		{
			public int Loaded;
			public void SceneIsLoaded() { Loaded++; }
			public void RefreshScene() { }
		}

		static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "x3dle" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Keeps processing window messages while it waits, so that background loads can report
		/// through the client form; it gives up after 30 seconds and asserts.
		/// </summary>
		static void Pump(Func<bool> done)
		{
			System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
			while (!done() && sw.ElapsedMilliseconds < 30000)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(done());
		}

		[Fact]
		public void BackgroundLoadAppendAndCancel()
		{
			string dir = NewDir();
			string file = Path.Combine(dir, "a.wrl"), add = Path.Combine(dir, "b.wrl"), big = Path.Combine(dir, "big.wrl");
			File.WriteAllText(file, "#VRML V2.0 utf8\nDEF T Transform { translation 1 2 3 }\nDEF G Group { }\n");
			File.WriteAllText(add, "#VRML V2.0 utf8\nDEF B Transform { scale 2 2 2 }\n");
			StringBuilder sb = new StringBuilder("#VRML V2.0 utf8\n");
			// 20000 nodes make the load long enough to cancel in the middle.
			for (int i = 0; i < 20000; i++)
				sb.Append("DEF N" + i + " Transform { translation 1 2 3 children [ Shape { geometry Cone { } } ] }\n");
			File.WriteAllText(big, sb.ToString());

			using (Client client = new Client())
			{
				// Reading Handle creates the window handle before any load starts.
				IntPtr handle = client.Handle;
				SceneGraph scene = new SceneGraph("World");
				// With a client the load runs in the background and returns -1 at once.
				Assert.Equal(-1, scene.ReadVRML(file, client));
				Pump(() => client.Loaded == 1);
				Assert.Equal(2, scene.children.Count);
				Assert.Equal(3, ((Transform)scene.GetNode("T")).translation.z);

				// Appended content goes into a new Transform wrapper at the end of children, its
				// DEFs join localDefinitions and VrmlFile stays the first file.
				Assert.Equal(-1, scene.AppendVRML(add, client));
				Pump(() => client.Loaded == 2);
				Assert.Equal(3, scene.children.Count);
				Transform wrapper = (Transform)scene.children[2];
				Transform b = (Transform)wrapper.children.nodelist[0];
				Assert.Same(b, scene.localDefinitions["B"]);
				Assert.Equal(2, b.scale.x);
				Assert.Equal(file, scene.VrmlFile);
				// A missing file also returns -1, adds nothing and leaves AppendNode null.
				Assert.Equal(-1, scene.AppendVRML(Path.Combine(dir, "none.wrl"), client));
				Assert.Equal(3, scene.children.Count);
				Assert.Null(SceneGraph.AppendNode);
				Assert.Equal(file, scene.VrmlFile);

				bool cancelled = false;
				scene.HandleLoadCancelEvent += (s, e) => cancelled = true;
				// Every 50 ms it closes every open form other than the client and InfoView,
				// dismissing windows the load or cancel opens.
				Timer closer = new Timer { Interval = 50 };
				closer.Tick += (s, e) =>
				{
					foreach (Form f in new ArrayList(Application.OpenForms))
						if (f != client && !(f is InfoView))
							f.Close();
				};
				Assert.Equal(-1, scene.ReadVRML(big, client));
				// Waits until nodes are being added, so the cancel hits a load in progress.
				Pump(() => scene.children.Count > 0);
				closer.Start();
				scene.CancelLoad();
				closer.Stop();
				Pump(() => cancelled);
				// Some but not all of the 20000 nodes were read.
				Assert.InRange(scene.children.Count, 1, 19999);

				// The cancel flag, which closing the progress window sets, stops an append; the
				// worker ends and lets go of the append target.
				closer.Start();
				Assert.Equal(-1, scene.AppendVRML(big, client));
				// The append wrapper is the last child, and waiting for its first child shows the
				// worker is filling it.
				Transform last = (Transform)scene.children[scene.children.Count - 1];
				Pump(() => last.children.nodelist.Count > 0);
				scene.IsCancel = true;
				// After IsCancel the worker reports once more and clears AppendNode.
				Pump(() => client.Loaded == 3 && SceneGraph.AppendNode == null);
				closer.Stop();
				Assert.InRange(last.children.nodelist.Count, 1, 19999);
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void X3dXmlFileReadsIntoNodes()
		{
			string dir = NewDir(), file = Path.Combine(dir, "w.x3d");
			File.WriteAllText(file,
				"<?xml version='1.0' encoding='UTF-8'?>\n" +
				"<!DOCTYPE X3D PUBLIC 'ISO//Web3D//DTD X3D 3.0//EN' 'http://www.web3d.org/specifications/x3d-3.0.dtd'>\n" +
				"<X3D profile='Immersive'><head><meta name='title' content='w'/></head><Scene>\n" +
				"<!-- a comment -->\n" +
				"<Transform DEF='T' translation='1 2 3'>\n" +
				"  <Shape DEF='S'><Appearance><Material diffuseColor='0 1 0'/></Appearance>\n" +
				"    <IndexedFaceSet coordIndex='0 1 2 -1' solid='false'><Coordinate point='0 0 0, 1 0 0, 0 1 0'/></IndexedFaceSet></Shape>\n" +
				"</Transform>\n" +
				"<Group DEF='G'><Shape USE='S'/></Group>\n" +
				"<Transform DEF='T2'/>\n" +
				"<ProtoDeclare name='Box2'><ProtoInterface><field accessType='inputOutput' name='pos' type='SFVec3f' value='0 0 0'/></ProtoInterface>\n" +
				"<ProtoBody><Transform DEF='In'><IS><connect nodeField='translation' protoField='pos'/></IS></Transform></ProtoBody></ProtoDeclare>\n" +
				"<ProtoInstance DEF='Pin' name='Box2'><fieldValue name='pos' value='4 5 6'/></ProtoInstance>\n" +
				"<ROUTE fromNode='T' fromField='translation' toNode='T2' toField='set_translation'/>\n" +
				"</Scene></X3D>\n");
			using (Client client = new Client())
			{
				IntPtr handle = client.Handle;
				SceneGraph scene = new SceneGraph("World");
				// Reading X3D returns 0 and has called the client once by the time it returns.
				Assert.Equal(0, scene.ReadXML(file, client));
				Assert.Equal(1, client.Loaded);
				// Four top-level nodes, T, G, T2 and the prototype instance; the ProtoDeclare and
				// the ROUTE do not count.
				Assert.Equal(4, scene.children.Count);
				ProtoType box = (ProtoType)scene.children[3];
				Assert.Equal("Box2", box.Name);
				Assert.Same(box, scene.GetNode("Pin"));
				Assert.Equal("4 5 6", ((Transform)box.implementation[0]).translation.FieldString);
				Transform t = (Transform)scene.GetNode("T");
				Assert.Equal("1 2 3", t.translation.FieldString);
				Shape s = (Shape)t.children.nodelist[0];
				Assert.Same(s, scene.GetNode("S"));
				// Colour components are decimals, hence 1m.
				Assert.Equal(1m, ((Material)((Appearance)s.appearance).material).diffuseColor.green);
				IndexedFaceSet ifs = (IndexedFaceSet)s.geometry;
				// coordIndex keeps the -1 face separator.
				Assert.Equal(new[] { 0, 1, 2, -1 }, ifs.coordIndex.sfint32_list);
				Assert.False(ifs.solid.flag);
				Assert.Equal(3, ((Coordinate)ifs.coord).point.lenght);
				// USE='S' yields the same Shape object, not a copy.
				Assert.Same(s, ((Group)scene.GetNode("G")).children.nodelist[0]);
				// Routes are keyed by the source node.field.
				Assert.Equal("ROUTE T.translation TO T2.set_translation\n", ((RouteEntry)scene.Routes["T.translation"]).AsVrmlString());
			}
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// An inline pointing at inner.wrl, a Switch, a sensor and a route, so each exporter can be
		/// checked against every kind of node.
		/// </summary>
		const string Scene =
			"#VRML V2.0 utf8\n" +
			"DEF T Transform { translation 1 0 0 children [ DEF S Shape { geometry Cone { height 2 bottomRadius 1 } } ] }\n" +
			"DEF SW Switch { whichChoice 0 choice [ Shape { appearance Appearance { material Material { diffuseColor 0 0 1 } } geometry Sphere { radius 0.5 } } ] }\n" +
			"DEF I Inline { url \"inner.wrl\" }\n" +
			"DEF SS SphereSensor { autoOffset FALSE }\n" +
			"ROUTE T.translation TO T.set_center\n";

		static SceneGraph Reload(string file)
		{
			SceneGraph scene = new SceneGraph("World");
			Assert.Equal(0, scene.ReadVRML(file));
			return scene;
		}

		static int Count(string text, string part)
		{
			// Counts by splitting, as n separators give n+1 pieces: "a{b{" split on "{" gives 3
			// pieces, so 2.
			return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
		}

		[Fact]
		public void ExportersWriteInlinesHeaderTouchNodeListAndDxf()
		{
			string dir = NewDir();
			Func<string, string> at = (name) => Path.Combine(dir, name);
			File.WriteAllText(at("scene.wrl"), Scene);
			File.WriteAllText(at("inner.wrl"), "#VRML V2.0 utf8\nDEF Inner Transform { scale 3 3 3 }\n");
			File.WriteAllText(at("header.wrl"), "DEF Head Group { }\n");
			SceneGraph scene = Reload(at("scene.wrl"));

			new SceneExporter(scene).WriteResolvedInlines(at("resolved.wrl"));
			SceneGraph resolved = Reload(at("resolved.wrl"));
			Assert.Equal(3, ((Transform)((Group)resolved.GetNode("I")).children.nodelist[0]).scale.x);
			Assert.False(((SphereSensor)resolved.GetNode("SS")).autoOffset.flag);
			SceneGraph fromText = new SceneGraph("World");
			// An absolute inline url also resolves for a scene read from text, which has no file
			// path.
			fromText.ReadVRMLFromString(Scene.Replace("inner.wrl", at("inner.wrl")));
			new SceneExporter(fromText).WriteResolvedInlines(at("resolved2.wrl"));
			Assert.Contains("DEF Inner", File.ReadAllText(at("resolved2.wrl")));

			// The header file's content ends the written file, after the usual first line.
			new Exporter(scene).WriteVrmlWithHeader(at("header.wrl"), at("withheader.wrl"));
			string text = File.ReadAllText(at("withheader.wrl"));
			Assert.StartsWith("#VRML V2.0 utf8", text);
			Assert.EndsWith("DEF Head Group { }\n", text);
			Assert.IsType<Transform>(Reload(at("withheader.wrl")).GetNode("T"));

			new Exporter(scene).WriteVrmlWithTouch(at("touch.wrl"));
			new Exporter(scene).WriteVrmlWithTouchAndHeader(at("header.wrl"), at("touchheader.wrl"));
			foreach (string name in new[] { "touch.wrl", "touchheader.wrl" })
			{
				text = File.ReadAllText(at(name));
				// All four top-level nodes get a TouchSensor wrapper, braces stay balanced and the
				// first top-level node becomes a Group holding T.
				Assert.Equal(4, Count(text, "TouchSensor { } ] }"));
				Assert.Equal(Count(text, "{"), Count(text, "}"));
				SceneGraph touch = Reload(at(name));
				Assert.Equal("T", ((Group)touch.children[0]).children.nodelist[0].DefName);
			}
			Assert.EndsWith("DEF Head Group { }\n", text);
			SceneGraph twice = new SceneGraph("World");
			// Two nodes with the same DEF must still give balanced braces.
			twice.ReadVRMLFromString("DEF T Transform { }\nDEF T Transform { }\n");
			new Exporter(twice).WriteVrmlWithTouch(at("twice.wrl"));
			text = File.ReadAllText(at("twice.wrl"));
			Assert.Equal(Count(text, "{"), Count(text, "}"));

			new Exporter(scene).CopyVrmlWithHeader(at("header.wrl"), at("copy.wrl"));
			// The copy is expected to match the scene file's text unchanged.
			Assert.Equal(Scene, File.ReadAllText(at("copy.wrl")));

			new NodeArrayExporter(new ArrayList { scene.GetNode("SW") }).WriteVrml(at("array.wrl"), false);
			SceneGraph array = Reload(at("array.wrl"));
			Assert.Single(array.children);
			Assert.IsType<Switch>(array.GetNode("SW"));
			string bare = "bare" + Path.GetRandomFileName() + ".wrl";
			// A bare file name is written relative to the current folder.
			new NodeArrayExporter(new ArrayList { scene.GetNode("SW") }).WriteVrml(bare, false);
			Assert.True(File.Exists(bare));
			File.Delete(bare);

			// isActive is set so the DXF check can show that it is left out.
			scene.GetNode("SS").GetField("isActive").FieldString = "TRUE";
			// PrepareDXF returns 0, drops the Switch and keeps its chosen Shape as a top-level
			// node, and leaves out isActive.
			Assert.Equal(0, VrmlExporter.PrepareDXF(at("dxf.wrl"), scene));
			text = File.ReadAllText(at("dxf.wrl"));
			Assert.DoesNotContain("Switch", text);
			Assert.DoesNotContain("isActive", text);
			SceneGraph dxf = Reload(at("dxf.wrl"));
			Assert.Equal(2.0, (double)((Cone)((Shape)((Transform)dxf.GetNode("T")).children.nodelist[0]).geometry).height);
			Assert.Equal(0.5, (double)((Sphere)((Shape)dxf.children[1]).geometry).radius);
			Directory.Delete(dir, true);
		}

		[Fact]
		public void NodeExporterGivesBoundingBoxAndVrmlSnippet()
		{
			SceneGraph scene = new SceneGraph("World");
			scene.ReadVRMLFromString(Scene);
			Transform t = (Transform)scene.GetNode("T");
			SFNode s = t.children.nodelist[0];
			// TreeNodes tagged with TreeNodeTag give GetBoundingBox the chain of enclosing nodes,
			// from the scene down to S.
			TreeNode root = new TreeNode { Tag = new TreeNodeTag { VrmlNode = scene } };
			TreeNode tn = root.Nodes.Add("T");
			tn.Tag = new TreeNodeTag { VrmlNode = t };
			TreeNode sn = tn.Nodes.Add("S");
			sn.Tag = new TreeNodeTag { VrmlNode = s };
			string box = NodeExporter.GetBoundingBox(s, sn, null);
			// The snippet repeats the enclosing Transform with its translation, then a Transform
			// sized to the cone: bottomRadius 1 and height 2 give 2 2 2.
			Assert.StartsWith("Transform{\ntranslation 1 0 0 #Transform\nchildren[\nTransform { \r\n                translation 0 0 0 \r\n                scale 2 2 2", box);
			Assert.EndsWith("] \n} \n", box);
			// CenterInScene and LastDimInScene are static and hold the results of the last call.
			Assert.Equal("1 0 0", NodeExporter.CenterInScene.FieldString);
			Assert.Equal("2 2 2", NodeExporter.LastDimInScene.FieldString);
			string vrml = NodeExporter.GetVrml(s);
			Assert.StartsWith("Transform{\ntranslation 1 0 0 #Transform\nchildren[\nDEF S Shape", vrml);
			Assert.Contains("height 2", vrml);
			Group empty = new Group(t, scene);
			TreeNode gn = tn.Nodes.Add("G");
			gn.Tag = new TreeNodeTag { VrmlNode = empty };
			// An empty Group still gives a closed snippet.
			Assert.EndsWith("] \n} \n", NodeExporter.GetBoundingBox(empty, gn, null));

			SceneGraph boxes = new SceneGraph("World");
			boxes.ReadVRMLFromString("DEF BT Transform { translation 1 0 0 scale 2 2 2 children [ Shape { geometry Box { size 4 0.5 4 } } ] }\n");
			Transform bt = (Transform)boxes.GetNode("BT");
			// The Stack form takes the enclosing nodes directly, with bt on top.
			Stack around = new Stack();
			around.Push(bt.children);
			around.Push(bt);
			NodeExporter.GetBoundingBox(bt.children.nodelist[0], around, null);
			Assert.Equal("1 0 0", NodeExporter.CenterInScene.FieldString);
			// Box 4 0.5 4 scaled by 2 gives 8 1 8; the center is the translation 1 0 0.
			Assert.Equal("8 1 8", NodeExporter.LastDimInScene.FieldString);

			// Fields of an extern prototype instance are written when its interface declares them.
			string dir = NewDir();
			File.WriteAllText(Path.Combine(dir, "box3.wrl"), "#VRML V2.0 utf8\nPROTO Box3 [ exposedField SFVec3f pos 0 0 0 exposedField MFNode children [ ] ] { Transform { translation IS pos children [ Shape { geometry Sphere { radius 2 } } ] } }\n");
			File.WriteAllText(Path.Combine(dir, "e.wrl"), "#VRML V2.0 utf8\nEXTERNPROTO Box3 [ exposedField SFVec3f pos exposedField MFNode children ] \"box3.wrl\"\nBox3 { pos 1 2 3 }\n");
			SceneGraph e = Reload(Path.Combine(dir, "e.wrl"));
			ExternProtoType b = (ExternProtoType)e.children[0];
			// A null entry in OrigFields must not stop the export.
			b.OrigFields.Add(null);
			Stack enclosing = new Stack();
			enclosing.Push(b);
			box = NodeExporter.GetBoundingBox(((Transform)b.implementation[0]).children.nodelist[0], enclosing, null);
			// The extern instance is written by name with its pos, and the sphere of radius 2
			// gives 4 4 4.
			Assert.StartsWith("Box3{\npos 1 2 3#proto \nTransform { \r\n                translation 0 0 0 \r\n                scale 4 4 4", box);
			e.WriteVRML(Path.Combine(dir, "e2.wrl"));
			// Writing the scene keeps the instance's pos.
			Assert.Contains("pos 1 2 3", File.ReadAllText(Path.Combine(dir, "e2.wrl")));
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Answers a single request with a fixed VRML body and closes the response.
		/// </summary>
		static void Serve(IAsyncResult ar)
		{
			System.Net.HttpListenerContext context = ((System.Net.HttpListener)ar.AsyncState).EndGetContext(ar);
			byte[] body = Encoding.ASCII.GetBytes("#VRML V2.0 utf8\nDEF T Transform { translation 1 2 3 }\n");
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		[Fact]
		public void VrmlFileLoadsFromAnHttpUrl()
		{
			// Binding port 0 and stopping again picks a free loopback port for the listener.
			System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			free.Start();
			string url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			System.Net.HttpListener server = new System.Net.HttpListener();
			server.Prefixes.Add(url);
			server.Start();
			// Only one request is served.
			server.BeginGetContext(Serve, server);
			SceneGraph scene = new SceneGraph("World");
			Assert.Equal(0, scene.ReadVRML(url + "w.wrl"));
			server.Stop();
			Assert.Equal(3, ((Transform)scene.GetNode("T")).translation.z);
		}
	}
}
