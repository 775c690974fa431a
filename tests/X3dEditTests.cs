/*
 * Tests editing of a loaded VRML scene graph. Load writes the World text and a library holding an
 * external prototype into a temp folder and reads it. Each test then changes routes, nodes,
 * prototype fields or clones and checks the resulting field strings. Field reads a field's text,
 * and Impl takes the first node of a prototype's implementation, which is where IS bindings land.
 * Many of the asserts therefore check that a change to an interface field reaches the body.
 */
using System.IO;
using System.Xml;
using Gardanor.X3d;
using Xunit;

namespace Gardanor.Tests
{
	public class X3dEditTests
	{
		/// <summary>
		/// Library the World's EXTERNPROTO refers to as lib.wrl#Ext; it binds where to the
		/// translation of its body transform ET.
		/// </summary>
		const string Lib =
			"#VRML V2.0 utf8\n" +
			"PROTO Ext [ exposedField SFVec3f where 0 0 0 ] { DEF ET Transform { translation IS where } }\n";
		/// <summary>
		/// Shared scene with a PROTO Box2 whose pos drives PT, an EXTERNPROTO Ext, nested
		/// transforms A and B, a Shape SH and two routes chaining A to C to P.
		/// </summary>
		const string World =
			"#VRML V2.0 utf8\n" +
			"PROTO Box2 [ exposedField SFVec3f pos 0 0 0 exposedField MFNode kids [] ]\n" +
			"{ DEF PT Transform { translation IS pos children IS kids } }\n" +
			"EXTERNPROTO Ext [ exposedField SFVec3f where ] \"lib.wrl#Ext\"\n" +
			"DEF A Transform { children [ DEF B Transform { } ] }\n" +
			"DEF C Transform { }\n" +
			"DEF P Box2 { pos 4 5 6 }\n" +
			"DEF E Ext { where 7 8 9 }\n" +
			"DEF SH Shape { geometry Cone { } }\n" +
			"ROUTE A.translation TO C.set_translation\n" +
			"ROUTE C.translation_changed TO P.set_pos\n";

		static SceneGraph Load(string text)
		{
			// The folder is named after the process id, so every test in a run shares it and
			// rewrites both files; lib.wrl must sit beside world.wrl for the relative url.
			string dir = Path.Combine(Path.GetTempPath(), "x3dedit" + System.Diagnostics.Process.GetCurrentProcess().Id);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "lib.wrl"), Lib);
			File.WriteAllText(Path.Combine(dir, "world.wrl"), text);
			SceneGraph scene = new SceneGraph("World");
			// ReadVRML returns 0 on success.
			Assert.Equal(0, scene.ReadVRML(Path.Combine(dir, "world.wrl")));
			return scene;
		}

		static string Field(SceneGraph scene, string node, string field)
		{
			return scene.GetNode(node).GetField(field).FieldString;
		}

		static Transform Impl(SFNode proto)
		{
			// Casts the first implementation node to Transform, which throws if the body starts
			// with any other node.
			return (Transform)((ProtoType)proto).implementation[0];
		}

		[Fact]
		public void SetNodeEventInCarriesRoutesOnToTheirTargets()
		{
			SceneGraph s = Load(World);
			// One eventIn follows both routes, A to C and then C's translation_changed to P's
			// set_pos, and goes on through IS into P's body.
			s.setNodeEventIn("A", "translation", "1 2 3");
			Assert.Equal("1 2 3", Field(s, "C", "translation"));
			Assert.Equal("1 2 3", Field(s, "P", "pos"));
			Assert.Equal("1 2 3", Impl(s.GetNode("P")).translation.FieldString);
		}

		[Fact]
		public void AddRouteAndDeleteRouteLinkAndUnlinkTheFields()
		{
			SceneGraph s = Load(World);
			// Routes into an extern instance's set_where, so a later change to C reaches E's body.
			Assert.Equal(0, s.AddRoute("C.translation", "E.set_where"));
			s.setNodeEventIn("C", "translation", "2 2 2");
			Assert.Equal("2 2 2", Impl(s.GetNode("E")).translation.FieldString);
			Assert.Equal(0, s.DeleteRoute("A.translation", "C.set_translation"));
			// Deleting a route that no longer exists returns -1.
			Assert.Equal(-1, s.DeleteRoute("A.translation", "C.set_translation"));
			s.setNodeEventIn("A", "translation", "3 3 3");
			// With the route gone, C keeps 2 2 2.
			Assert.Equal("2 2 2", Field(s, "C", "translation"));
			// A RouteEntry holds one source and a list of targets; this target names the exposed
			// field itself rather than set_translation.
			RouteEntry route = new RouteEntry();
			route.From = "A.translation";
			route.To.Add("C.translation");
			s.AddRoute(route);
			s.setNodeEventIn("A", "translation", "4 4 4");
			Assert.Equal("4 4 4", Field(s, "C", "translation"));
		}

		[Fact]
		public void AddNodeAndRemoveNodeEditTheTreeAndTheNameTable()
		{
			SceneGraph s = Load(World);
			Transform c = (Transform)s.GetNode("C");
			Group g = new Group(null, s);
			g.DefName = "G";
			// AddNode with a node parent appends to its children and registers the DefName.
			Assert.Equal(0, s.AddNode(g, c));
			Assert.Same(g, c.children.nodelist[0]);
			Assert.Same(g, s.GetNode("G"));
			Group h = new Group(null, s);
			h.DefName = "H";
			// The parent is given by DEF name, so A now holds B and H.
			Assert.Equal(0, s.AddNode(h, "A"));
			Assert.Equal(2, ((Transform)s.GetNode("A")).children.nodelist.Count);
			// An empty parent name adds at top level: the World's five nodes A, C, P, E and SH
			// plus this one give 6.
			Assert.Equal(0, s.AddNode(new Group(null, s), ""));
			Assert.Equal(6, s.children.Count);
			// The third argument names the field of SH that receives the node.
			s.AddNode(new Sphere(null, s), "SH", "geometry");
			Shape sh = (Shape)s.GetNode("SH");
			Assert.IsType<Sphere>(sh.geometry);

			s.RemoveNode(g, c);
			Assert.Empty(c.children.nodelist);
			// Removing also drops the name from the table.
			Assert.Null(s.GetNode("G"));
			s.RemoveNode("H", s.GetNode("A"));
			Assert.Single(((Transform)s.GetNode("A")).children.nodelist);
			// Removing an SFNode field's value leaves the field null.
			s.RemoveNode(sh.geometry, sh);
			Assert.Null(sh.geometry);
		}

		[Fact]
		public void ProtoFieldsAreAddedSetAndRemovedInBothTables()
		{
			ProtoType p = (ProtoType)Load(World).GetNode("P");
			// The interface starts with pos and kids, and the three additions make five entries,
			// with size at index 2.
			p.AddField("exposedField", "SFFloat", "size", "2.5");
			p.AddField("eventIn", "SFBool", "go");
			p.AddField(new SFInt32("field", "n", 3, null), "n");
			Assert.Equal("2.5", p.GetField("size").FieldString);
			Assert.Equal("eventIn", p.GetField("go").Type);
			SFFloat big = new SFFloat("exposedField", "size", 9, null);
			// SetField replaces the field both in the name lookup and in the ordered list.
			p.SetField("size", big);
			Assert.Same(big, p.GetField("size"));
			Assert.Same(big, ((FieldListEntry)p.FieldsAsArrayList[2]).Value);
			// Five entries less go leaves 4.
			p.RemoveField("go");
			Assert.Null(p.GetField("go"));
			Assert.Equal(4, p.FieldsAsArrayList.Count);
		}

		[Fact]
		public void VrmlUtilAddsReplacesAndRemovesSubnodes()
		{
			SceneGraph s = Load(World);
			Transform a = (Transform)s.GetNode("A");
			Group g = new Group(null, s), g2 = new Group(null, s);
			// VrmlUtil.AddNode sets the child's predecessor; A already holds B, so g lands at
			// index 1.
			VrmlUtil.AddNode(a, g);
			Assert.Same(a, g.predecessor);
			VrmlUtil.ReplaceSubnode(a, g, g2);
			Assert.Same(g2, a.children.nodelist[1]);
			VrmlUtil.RemoveSubnode(a, g2);
			Assert.Single(a.children.nodelist);
			// Removing B by name empties A; the second call, with B already gone, must not throw.
			VrmlUtil.RemoveNode(s, "B");
			Assert.Empty(a.children.nodelist);
			VrmlUtil.RemoveNode(s, "B");

			VrmlUtil.AddNode(a, g);
			VrmlUtil.AddNode(a, g);
			// Every occurrence of g is replaced, so both slots hold g2.
			VrmlUtil.ReplaceSubnode(a, g, g2);
			Assert.Equal(new SFNode[] { g2, g2 }, a.children.nodelist.ToArray());
			Transform c = (Transform)s.GetNode("C");
			VrmlUtil.AddNode(c, g);
			VrmlUtil.AddNode(a, g);
			// A node with two parents keeps the other one as predecessor when it is removed from
			// one.
			VrmlUtil.RemoveSubnode(c, g);
			Assert.Same(a, g.predecessor);
			VrmlUtil.AddNode(c, g);
			VrmlUtil.RemoveSubnode(c, g);
			// With its last parent gone, the Predecessors list is empty.
			Assert.Empty(g.Predecessors);
		}

		[Fact]
		public void CloneNodeInstantiatesProtoAndExternProtoFromALocalFile()
		{
			SceneGraph s = Load(World);
			// CloneNode makes a new instance of a prototype by name; the copy's IS binding is
			// live, so setting pos moves its body.
			ProtoType box = (ProtoType)s.CloneNode("Box2");
			box.GetField("pos").FieldString = "1 1 1";
			Assert.Equal("1 1 1", Impl(box).translation.FieldString);
			// For the extern prototype the body is read from lib.wrl beside the scene file.
			ExternProtoType ext = (ExternProtoType)s.CloneNode("Ext");
			ext.GetField("where").FieldString = "3 3 3";
			Assert.Equal("ET", Impl(ext).DefName);
			Assert.Equal("3 3 3", Impl(ext).translation.FieldString);
			// The scene's own E keeps 7 8 9, so the clone does not share its body.
			Assert.Equal("7 8 9", Impl(s.GetNode("E")).translation.FieldString);
			// An unknown name gives null.
			Assert.Null(s.CloneNode("Nothing"));

			// Interface lists cut off before "]", of the named PROTO and of another one before it.
			File.WriteAllText(Path.Combine(Path.GetDirectoryName(s.VrmlFile), "cut.wrl"), "PROTO Cut [ exposedField SFVec3f where 0 0 0\n");
			File.WriteAllText(Path.Combine(Path.GetDirectoryName(s.VrmlFile), "other.wrl"), "PROTO Other [ field SFFloat x 1\n");
			// Both interface lists lack the closing bracket; loading must still succeed, give both
			// instances as ExternProtoType and go on to read After.
			SceneGraph cut = Load("EXTERNPROTO Cut [ exposedField SFVec3f where ] \"cut.wrl#Cut\"\n" +
				"EXTERNPROTO Cut2 [ exposedField SFVec3f where ] \"other.wrl#Cut\"\n" +
				"DEF C Cut { }\nDEF C2 Cut2 { }\nDEF After Transform { }\n");
			Assert.IsType<ExternProtoType>(cut.GetNode("C"));
			Assert.IsType<ExternProtoType>(cut.GetNode("C2"));
			Assert.IsType<Transform>(cut.GetNode("After"));
		}

		[Fact]
		public void DeepCloneAndFieldCloneCopyWithoutTouchingTheSource()
		{
			SceneGraph s = Load(World);
			Transform a = (Transform)s.GetNode("A");
			// DeepClone renames with a _0 suffix, nested DEFs included, and gives the copy its own
			// children list.
			Transform copy = (Transform)a.DeepClone();
			Assert.Equal("A_0", copy.DefName);
			Assert.NotSame(a.children.nodelist, copy.children.nodelist);
			Assert.Equal("B_0", copy.children.nodelist[0].DefName);
			copy.translation.FieldString = "5 5 5";
			Assert.Equal("0 0 0", a.translation.FieldString);

			ProtoType p = (ProtoType)s.GetNode("P");
			// The deep copy of an instance has its own interface and body, bound to each other,
			// while the source keeps 4 5 6 in both.
			ProtoType deep = (ProtoType)p.DeepClone();
			deep.GetField("pos").FieldString = "8 8 8";
			Assert.Equal("8 8 8", Impl(deep).translation.FieldString);
			Assert.Equal("4 5 6", p.GetField("pos").FieldString);
			Assert.Equal("4 5 6", Impl(p).translation.FieldString);
			Assert.NotSame(p.GetField("kids"), deep.GetField("kids"));
			// FieldClone also gives an instance whose pos change reaches its body without touching
			// p.
			ProtoType same = (ProtoType)p.FieldClone();
			same.GetField("pos").FieldString = "9 9 9";
			Assert.Equal("9 9 9", Impl(same).translation.FieldString);
			Assert.Equal("4 5 6", p.GetField("pos").FieldString);

			ExternProtoType e = (ExternProtoType)s.GetNode("E");
			// An extern instance's clone starts with the source's value and carries its own
			// binding.
			ExternProtoType eCopy = (ExternProtoType)e.DeepClone();
			Assert.Equal("7 8 9", Impl(eCopy).translation.FieldString);
			eCopy.GetField("where").FieldString = "1 2 3";
			Assert.Equal("1 2 3", Impl(eCopy).translation.FieldString);
			Assert.Equal("7 8 9", Impl(e).translation.FieldString);
		}

		[Fact]
		public void PostLoadMakesNestedDefNamesVisible()
		{
			SceneGraph s = Load(World);
			// The nested B is not in the name table until PostLoad walks the tree, while the
			// top-level C is.
			Assert.Null(s.GetNode("B"));
			s.PostLoad();
			Assert.Same(((Transform)s.GetNode("A")).children.nodelist[0], s.GetNode("B"));
			Assert.NotNull(s.GetNode("C"));
		}

		[Fact]
		public void AppendMergesPrototypesWithoutOverwriting()
		{
			SceneGraph s = Load(World);
			SFNode box = (SFNode)s.Protos["Box2"];
			SceneGraph other = new SceneGraph("World");
			other.ReadVRMLFromString("PROTO Box2 [ ] { Group { } }\nPROTO Other [ field SFFloat x 1 ] { Group { } }\n");
			// Append keeps the existing Box2 object and adds only Other, so ProtoArray has two
			// entries.
			s.Append(other);
			Assert.Same(box, s.Protos["Box2"]);
			Assert.Equal(2, s.ProtoArray.Count);
			// Other brings its default x of 1.
			Assert.Equal("1", ((ProtoType)s.CloneNode("Other")).GetField("x").FieldString);
		}

		[Fact]
		public void RoutesLinkInBodiesAndALoopEnds()
		{
			// Routes inside a prototype body and inside an instance's braces are linked, and the
			// route back from R to Q closes a cycle that must end.
			SceneGraph s = Load(
				"PROTO Pair [ exposedField SFVec3f a 0 0 0 ] { DEF X Transform { translation IS a } DEF Y Transform { } ROUTE X.translation TO Y.set_translation }\n" +
				"DEF Q Transform { }\nDEF R Transform { }\n" +
				"DEF PR Pair { ROUTE Q.translation TO R.set_translation }\n" +
				"ROUTE R.translation TO Q.set_translation\n");
			s.setNodeEventIn("Q", "translation", "1 2 3");
			Assert.Equal("1 2 3", Field(s, "R", "translation"));
			ProtoType pair = (ProtoType)s.GetNode("PR");
			pair.GetField("a").FieldString = "6 6 6";
			// X.translation is bound to a and routed to Y, the second body node.
			Assert.Equal("6 6 6", ((Transform)pair.implementation[1]).translation.FieldString);
			// A route to an unknown node still returns 0.
			Assert.Equal(0, s.AddRoute("Q.translation", "Nobody.set_translation"));
		}

		[Fact]
		public void PrototypeExpansionBindsIsAndRegistersNames()
		{
			// Covers nested prototypes, an MFNode default given as a bare node, named SFNode field
			// values, unknown node types, USE in a field that takes no node and an extern
			// instance.
			SceneGraph s = Load(
				"PROTO Box2 [ exposedField SFVec3f pos 0 0 0 exposedField MFNode kids Group { } exposedField SFNode app NULL ]\n" +
				"{ DEF PT Transform { translation IS pos children IS kids } }\n" +
				"PROTO Outer [ exposedField SFVec3f opos 1 1 1 ] { Box2 { pos IS opos } }\n" +
				"EXTERNPROTO Ext [ exposedField SFVec3f where ] \"lib.wrl#Ext\"\n" +
				"DEF O Outer { opos 2 2 2 }\n" +
				"DEF P Box2 { app DEF AP Appearance { } }\n" +
				"DEF P2 Box2 { app DEF IB Outer { } }\n" +
				"Unknown { size 1 1 1 }\n" +
				"DEF U Unknown { }\n" +
				"DEF X Transform { translation USE O scale 2 2 2 }\n" +
				"DEF E Ext { }\n");
			// Outer's body is a Box2 instance whose pos IS opos, so setting opos on O must reach
			// two levels down.
			ProtoType inner = (ProtoType)((ProtoType)s.GetNode("O")).implementation[0];
			Assert.Equal("2 2 2", Impl(inner).translation.FieldString);
			s.GetNode("O").GetField("opos").FieldString = "5 5 5";
			Assert.Equal("5 5 5", Impl(inner).translation.FieldString);
			// kids keeps its second place in the interface list.
			Assert.Equal("kids", ((FieldListEntry)((ProtoType)s.Protos["Box2"]).FieldsAsArrayList[1]).Key);
			Assert.IsType<Appearance>(s.GetNode("AP"));
			// IB is looked up relative to P2, where it was named as a field value.
			Assert.IsType<ProtoType>(NodeFactory.GetNodeReference("IB", s.GetNode("P2")));
			// Of the seven top-level statements only O, P, P2, X and E count; the two Unknown
			// nodes are not kept.
			Assert.Equal(5, s.children.Count);
			Assert.Equal("0 0 0", Field(s, "X", "translation"));
			Assert.Equal("2 2 2", Field(s, "X", "scale"));
			// GetNode on an instance with an unknown name gives null.
			Assert.Null(((ProtoType)s.GetNode("E")).GetNode("Nothing"));

			// A scene with no world, as VrmlUtil reads an inline's file into.
			SceneGraph temp = new SceneGraph("tempScene");
			// A scene named tempScene still expands a local PROTO and records the EXTERNPROTO.
			temp.ReadVRMLFromString("PROTO Q [ exposedField SFVec3f q 1 2 3 ] { Transform { translation IS q } }\nDEF I Q { }\n" +
				"EXTERNPROTO Ext [ exposedField SFVec3f where ] \"lib.wrl#Ext\"\n");
			Assert.Equal("1 2 3", Impl(temp.GetNode("I")).translation.FieldString);
			Assert.True(temp.ExternProtos.ContainsKey("Ext"));
		}

		[Fact]
		public void SoundSpotLightAndMultiFieldsKeepTheirParts()
		{
			SceneGraph s = Load("DEF SND Sound { source AudioClip { } }\nDEF SL SpotLight { on FALSE }\n");
			Sound snd = (Sound)s.GetNode("SND");
			// Sound's source field can be removed like Shape's geometry.
			s.RemoveNode(snd.source, snd);
			Assert.Null(snd.source);
			SpotLight light = (SpotLight)s.GetNode("SL");
			SpotLight copy = (SpotLight)light.DeepClone();
			copy.on.FieldString = "TRUE";
			Assert.Equal("FALSE", light.on.FieldString);

			MFVec3f v = new MFVec3f();
			v.FieldString = "[ 1 2 3, 4 5 6 ]";
			v.GetSubfield(1);
			// Reading a subfield leaves the count at 2.
			Assert.Equal(2, v.lenght);
			MFString t = new MFString();
			t.FieldString = "[ \"a\" \"b\" ]";
			// Setting an existing index replaces it, so the count stays 2.
			t.SetSubfield(1, "c");
			Assert.Equal(2, t.lenght);
			MFRotation r = new MFRotation();
			r.FieldString = "[ 0 1 0 1 ]";
			r.SetSubfield(0, "0 0 1 2");
			Assert.Equal(1, r.lenght);
		}

		[Fact]
		public void InfoTextsSurviveARewriteAndRoutesMatchWholeNames()
		{
			// Entities in the info XML are decoded on reading; GetCommentString writes them back
			// so that a second parse yields the same text.
			NodeInfo info = new NodeInfo("<summary><eng>a &amp; b</eng></summary><Name><ger>A &amp; B</ger><eng>A &amp; B</eng><spa>A &amp; B</spa></Name><Values><Value eng='&quot;x&quot;'>&lt;1&gt;</Value></Values>");
			info = new NodeInfo(info.GetCommentString());
			Assert.Equal("a & b", info.Summary);
			Assert.Equal("A & B", info.Name);
			Assert.Equal("\"x\"", ((ValueEntry)info.Values[0]).eng);
			Assert.Equal("<1>", ((ValueEntry)info.Values[0]).val);

			SceneGraph s = Load("DEF Box Transform { }\nDEF Box2 Transform { }\nROUTE Box2.translation TO Box2.set_scale\n");
			// Box and Box2 share a prefix; the route on Box2 must not count for Box, so its Routes
			// begin with RouteToAdd.
			XmlNode routes = VrmlInfo.GetInfo(s.GetNode("Box"), s).SelectSingleNode("Routes");
			Assert.Equal("RouteToAdd", routes.ChildNodes[0].Name);
		}
	}
}
