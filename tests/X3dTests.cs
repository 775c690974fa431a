/*
 * Checks that VRML worlds survive parsing and writing. World covers transforms, DEF/USE sharing, a
 * switch, routes, a texture, several geometries, sensors, bindable nodes and an interpolator, and
 * CheckWorld asserts the parsed value of each. The file test reads World from disk, writes plain,
 * compressed and touch-sensor variants, reloads each and runs CheckWorld again, so a value lost in
 * writing fails the check. Other tests cover parser tolerance, SFImage text, number output under a
 * comma culture, bounding boxes, Collision defaults and routing of subfields.
 */
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Gardanor.X3d;
using Xunit;

namespace Gardanor.Tests
{
	public class X3dTests
	{
		/// <summary>
		/// There are nine top-level node statements. The two ROUTE lines are not nodes.
		/// </summary>
		const string World =
			"#VRML V2.0 utf8\n" +
			"# a comment line\n" +
			"DEF T Transform {\n" +
			"  translation 1 2.5 -3\n" +
			"  rotation 0 1 0 1.5\n" +
			"  children [\n" +
			"    DEF S Shape {\n" +
			"      appearance Appearance { material DEF M Material { diffuseColor 1 0 0 transparency 0.25 } }\n" +
			"      geometry IndexedFaceSet {\n" +
			"        coord Coordinate { point [ 0 0 0, 1 0 0, 0 1 0.5 ] }\n" +
			"        coordIndex [ 0, 1, 2, -1 ]\n" +
			"        solid FALSE\n" +
			"      }\n" +
			"    }\n" +
			"  ]\n" +
			"}\n" +
			"DEF G Group { children [ USE S ] }\n" +
			"DEF SW Switch { whichChoice 1 choice [ Group { } DEF T2 Transform { scale 2 2 2 } ] }\n" +
			"ROUTE T.translation TO T2.set_translation\n" +
			"DEF L Transform { children [\n" +
			"  Shape { appearance Appearance { texture MovieTexture { url \"m.mpg\" loop TRUE } } geometry Box { size 4 0.2 4 } }\n" +
			"  Shape { geometry Cylinder { radius 0.5 top FALSE } }\n" +
			"  Shape { geometry Extrusion { spine [ 0 0 0, 0 2 0, 0 3 1 ] scale [ 1 1, 0.5 0.5, 0.25 0.25 ] } }\n" +
			"  Shape { geometry Text { string \"Hi\" fontStyle FontStyle { size 2 family \"SANS\" } } }\n" +
			"  TouchSensor { enabled FALSE }\n" +
			"  CylinderSensor { maxAngle 1.5 }\n" +
			"] }\n" +
			"DEF VP Viewpoint { position 0 1.6 5 description \"Start\" }\n" +
			"DEF NI NavigationInfo { type [ \"EXAMINE\" \"ANY\" ] speed 2 }\n" +
			"DEF BG Background { skyColor [ 0 0 1, 1 1 1 ] skyAngle [ 1.5 ] }\n" +
			"DEF FG Fog { color 0.5 0.5 0.5 fogType \"EXPONENTIAL\" visibilityRange 20 }\n" +
			"DEF PI PositionInterpolator { key [ 0 1 ] keyValue [ 0 0 0, 0 2 0 ] }\n" +
			"ROUTE PI.value_changed TO T2.set_translation\n";

		static void CheckWorld(SceneGraph scene)
		{
			// The nine children are T, G, SW, L, VP, NI, BG, FG and PI. The routes are kept in
			// Routes instead.
			Assert.Equal(9, scene.children.Count);
			Transform t = (Transform)NodeFactory.GetNodeReference("T", scene);
			Assert.Equal("1 2.5 -3", t.translation.FieldString);
			Assert.Equal(1.5, t.rotation.angle, 6);
			Shape s = (Shape)t.children.nodelist[0];
			Assert.Equal("S", s.DefName);
			Material m = (Material)((Appearance)s.appearance).material;
			Assert.Equal("M", m.DefName);
			// Color components are decimals, hence the 1m literal.
			Assert.Equal(1m, m.diffuseColor.red);
			Assert.Equal(0.25, (double)m.transparency);
			IndexedFaceSet ifs = (IndexedFaceSet)s.geometry;
			Assert.Equal(new[] { 0, 1, 2, -1 }, ifs.coordIndex.sfint32_list);
			Assert.Equal(3, ((Coordinate)ifs.coord).point.lenght);
			Assert.Equal(0.5, ((Coordinate)ifs.coord)[2].z);
			Assert.False(ifs.solid.flag);
			// USE S inside G must give the very Shape instance found under T, not a copy.
			Assert.Same(s, ((Group)NodeFactory.GetNodeReference("G", scene)).children.nodelist[0]);
			Switch sw = (Switch)NodeFactory.GetNodeReference("SW", scene);
			Assert.Equal(1, sw.whichChoice.value);
			Assert.Equal(2, sw.choice.nodelist.Count);
			Transform t2 = (Transform)NodeFactory.GetNodeReference("T2", scene);
			Assert.Equal(2, t2.scale.y);
			// Routes are keyed by the source text "node.field", and AsVrmlString writes the route
			// line back in full.
			Assert.Equal("ROUTE T.translation TO T2.set_translation\n", ((RouteEntry)scene.Routes["T.translation"]).AsVrmlString());

			SFNode[] l = ((Transform)NodeFactory.GetNodeReference("L", scene)).children.nodelist.ToArray();
			Shape lamp = (Shape)l[0];
			Assert.Equal("4 0.2 4", ((Box)lamp.geometry).size.FieldString);
			MovieTexture movie = (MovieTexture)((Appearance)lamp.appearance).texture;
			Assert.True(movie.loop.flag);
			// MFString text is written as quoted items inside brackets, separated by commas with
			// no spaces.
			Assert.Equal("[\"m.mpg\"]", movie.url.FieldString);
			Cylinder cylinder = (Cylinder)((Shape)l[1]).geometry;
			Assert.Equal(0.5, (double)cylinder.radius);
			// The text gives no height, so 2.0 is the default.
			Assert.Equal(2.0, (double)cylinder.height);
			Assert.False(cylinder.top.flag);
			Extrusion extrusion = (Extrusion)((Shape)l[2]).geometry;
			Assert.Equal(1, extrusion.spine[2].z);
			Assert.Equal(0.25, extrusion.scale.vec2f_list[2].x);
			// The text gives no crossSection, so the default five-point cross section is filled
			// in.
			Assert.Equal(5, extrusion.crossSection.vec2f_list.Count);
			FontStyle font = (FontStyle)((Text)((Shape)l[3]).geometry).fontStyle;
			Assert.Equal(2.0, (double)font.size);
			Assert.Equal("[\"SANS\"]", font.family.FieldString);
			Assert.False(((TouchSensor)l[4]).enabled.flag);
			Assert.Equal(1.5, (double)((CylinderSensor)l[5]).maxAngle);
			Viewpoint view = (Viewpoint)NodeFactory.GetNodeReference("VP", scene);
			Assert.Equal("0 1.6 5", view.position.FieldString);
			Assert.Equal("Start", view.description.value);
			NavigationInfo navigation = (NavigationInfo)NodeFactory.GetNodeReference("NI", scene);
			Assert.Equal("[\"EXAMINE\",\"ANY\"]", navigation.type.FieldString);
			Assert.Equal(2.0, (double)navigation.speed);
			Background background = (Background)NodeFactory.GetNodeReference("BG", scene);
			Assert.Equal(2, background.skyColor.colorlist.Count);
			Assert.Equal(1.5, background.skyAngle.sffloatlist[0]);
			Fog fog = (Fog)NodeFactory.GetNodeReference("FG", scene);
			Assert.Equal(0.5m, fog.color.red);
			Assert.Equal("EXPONENTIAL", fog.fogType.value);
			Assert.Equal(20.0, (double)fog.visibilityRange);
			Assert.Equal(2, ((PositionInterpolator)NodeFactory.GetNodeReference("PI", scene)).keyValue[1].y);
			Assert.Equal("ROUTE PI.value_changed TO T2.set_translation\n", ((RouteEntry)scene.Routes["PI.value_changed"]).AsVrmlString());
		}

		[Fact]
		public void VrmlFileLoadsAndWritesBackPlainAndGzip()
		{
			// A random name keeps runs apart. The folder and everything written into it are
			// removed at the end.
			string dir = Path.Combine(Path.GetTempPath(), "x3dtest" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, "world.wrl");
			File.WriteAllText(file, World);

			SceneGraph scene = new SceneGraph("World");
			Assert.Equal(0, scene.ReadVRML(file));
			CheckWorld(scene);

			scene.WriteVRML(Path.Combine(dir, "plain.wrl"));
			SceneGraph plain = new SceneGraph("World");
			Assert.Equal(0, plain.ReadVRML(Path.Combine(dir, "plain.wrl")));
			CheckWorld(plain);

			// The true argument asks for compressed output, which TestZip then confirms.
			plain.WriteVRML(Path.Combine(dir, "packed.wrz"), true);
			Assert.True(FileUtil.TestZip(Path.Combine(dir, "packed.wrz")));
			SceneGraph packed = new SceneGraph("World");
			Assert.Equal(0, packed.ReadVRML(Path.Combine(dir, "packed.wrz")));
			CheckWorld(packed);

			new Exporter(packed).WriteVrmlWithTouch(Path.Combine(dir, "touch.wrl"));
			SceneGraph touch = new SceneGraph("World");
			Assert.Equal(0, touch.ReadVRML(Path.Combine(dir, "touch.wrl")));
			CheckWorld(touch);
			// The exporter is expected to add a TouchSensor after the Shape inside T. CheckWorld
			// still passes because it reads only the first child.
			Assert.IsType<TouchSensor>(((Group)touch.children[0]).children.nodelist[1]);
			Directory.Delete(dir, true);
		}

		[Fact]
		public void VrmlTextSkipsUnknownNodesAndReadsSingleChildAndUse()
		{
			SceneGraph scene = new SceneGraph("World");
			// The text has no header. The unknown node is skipped together with its body, a single
			// child without brackets is accepted, and the top-level USE A adds A again.
			Assert.Equal(0, scene.ReadVRMLFromString(
				"DEF A Transform { children Shape { geometry Cone { height 3 } } }\n" +
				"DEF B Group { children [ Unknown { size 1 1 1 } DEF C Transform { center 1 1 1 } ] }\n" +
				"USE A\n"));
			Transform a = (Transform)scene.GetNode("A");
			Assert.Equal(3.0, (double)((Cone)((Shape)a.children.nodelist[0]).geometry).height);
			Group b = (Group)scene.GetNode("B");
			Assert.Single(b.children.nodelist);
			Assert.Equal("C", b.children.nodelist[0].DefName);
			Assert.Equal(1, ((Transform)b.children.nodelist[0]).center.z);
			// The children are A, B and the reused A, which must be the same instance.
			Assert.Equal(3, scene.children.Count);
			Assert.Same(a, scene.children[2]);
		}

		[Fact]
		public void SFImageReadsOneValuePerPixel()
		{
			SFImage image = new SFImage();
			// The text reads width 3, height 1 and one component, so three pixel values follow.
			// Output ends each value with a space.
			image.FieldString = "3 1 1 10 20 30";
			Assert.Equal("3 1 1 10 20 30 ", image.FieldString);
			// Each pixel is one value even with three components. The hex values are written back
			// in decimal.
			image.FieldString = "2 1 3 0xFF0000 0x00FF00";
			Assert.Equal("2 1 3 16711680 65280 ", image.FieldString);
		}

		[Fact]
		public void FieldsWriteX3dNumbersUnderACommaCulture()
		{
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			// Under de-DE, output must still use dots. Multi-valued fields print a space after "["
			// but none before "]".
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				MFColor colors = new MFColor();
				colors.FieldString = "[ 0.5 0.25 1 ]";
				Assert.Equal("[ 0.5 0.25 1]", colors.FieldString);
				SFColor color = new SFColor();
				color.FieldString = "0.5 0.25 1";
				Assert.Equal("0.5 0.25 1", color.FieldString);
				MFVec2f scale = new MFVec2f();
				scale.FieldString = "[ 0.5 0.25 ]";
				Assert.Equal("[ 0.5 0.25]", scale.FieldString);
				MFRotation keys = new MFRotation();
				keys.FieldString = "[ 0 1 0 1.5 ]";
				Assert.Equal("[ 0 1 0 1.5]", keys.FieldString);
				SFRotation rotation = new SFRotation();
				rotation.FieldString = "0 1 0 1.5";
				Assert.Equal("0 1 0 1.5", rotation.FieldString);
				MFVec3f points = new MFVec3f();
				points.FieldString = "[ 0.5 0.25 1 ]";
				Assert.Equal("[ 0.5 0.25 1]", points.FieldString);
				MemoryStream stream = new MemoryStream();
				StreamWriter writer = new StreamWriter(stream);
				// Writing to a stream must give the same text as FieldString.
				points.WriteFieldstringToStream(writer);
				writer.Flush();
				Assert.Equal("[ 0.5 0.25 1]", Encoding.UTF8.GetString(stream.ToArray()));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
			}
		}

		[Fact]
		public void CollisionCollidesAndBoundingBoxesSkipBadIndicesAndGeometry()
		{
			SceneGraph scene = new SceneGraph("World");
			// Index 5 is out of range for the two points, so the box comes from (0,0,0) and
			// (2,2,2). The expected triples match their midpoint and extent.
			Assert.Equal(0, scene.ReadVRMLFromString(
				"DEF C Collision { children [ DEF S Shape { geometry IndexedFaceSet {\n" +
				"  coord Coordinate { point [ 0 0 0, 2 2 2 ] } coordIndex [ 5, 0, 1, -1 ] } } ] }\n"));
			// The text never sets collide, so true is its default.
			Assert.True(((Collision)scene.GetNode("C")).collide.flag);
			Shape shape = (Shape)NodeFactory.GetNodeReference("S", scene);
			Assert.Equal("[ 1 1 1, 2 2 2]", BoundingBoxUtil.GetBoundingBox(shape).FieldString);
			// A Group is not geometry, so no bounding box can be computed and null comes back.
			shape.geometry = new Group(shape, scene);
			Assert.Null(BoundingBoxUtil.GetBoundingBox(shape));
		}

		[Fact]
		public void SubfieldsRouteWithoutGrowingAndCombineWithNullKeepsRotation()
		{
			SceneGraph scene = new SceneGraph("World");
			Assert.Equal(0, scene.ReadVRMLFromString(
				"DEF A Coordinate { point [ 0 0 0 ] }\nDEF B Coordinate { }\nROUTE A.point TO B.point\n"));
			MFVec3f point = ((Coordinate)scene.GetNode("A")).point;
			// Setting one element of A's point fires the route, and B receives the whole field.
			point.SetSubfield(0, "1 2 3");
			Assert.Equal("[ 1 2 3]", ((Coordinate)scene.GetNode("B")).point.FieldString);
			// Reading an index past the end returns a zero vector. Neither GetSubfield form adds
			// an element, so lenght stays 1.
			Assert.Equal("0 0 0", point.GetSubfield(1).FieldString);
			point.GetSubfield(1, 0);
			Assert.Equal(1, point.lenght);
			MFVec2f scale = new MFVec2f();
			scale.FieldString = "[ 1 1 ]";
			scale.GetSubfield(1);
			scale.GetSubfield(1, 0);
			Assert.Equal(1, scale.lenght);

			SFRotation rotation = new SFRotation();
			rotation.FieldString = "0 1 0 1.5";
			// Combining with null must leave the rotation unchanged.
			rotation.combine(null);
			Assert.Equal("0 1 0 1.5", rotation.FieldString);
		}
	}
}
