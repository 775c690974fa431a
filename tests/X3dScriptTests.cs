/*
 * Tests script nodes and the rotation and transform math. LoadScript builds a small world from
 * VRML text: a Transform T, a Script S with the caller's field declarations and vrmlscript body,
 * and a route from S.pos into T's translation. The script tests then drive S through
 * initialization, event-ins and direct function calls, and read its fields back. The math tests
 * check rotations and Transform.Apply against points computed by hand, using Near as the tolerance
 * comparer for array equality.
 */
using System;
using Gardanor.X3d;
using Xunit;

namespace Gardanor.Tests
{
	public class X3dScriptTests
	{
		/// <summary>
		/// Every caller declares an eventOut named pos because the fixed ROUTE line reads S.pos.
		/// </summary>
		static Script LoadScript(SceneGraph scene, string fields, string script)
		{
			scene.ReadVRMLFromString("#VRML V2.0 utf8\nDEF T Transform { }\nDEF S Script {\n" + fields +
				"\n url \"vrmlscript: " + script + "\" }\nROUTE S.pos TO T.set_translation\n");
			return (Script)scene.GetNode("S");
		}

		[Fact]
		public void ScriptFunctionsRunAndWriteTheirFields()
		{
			SceneGraph scene = new SceneGraph("World");
			Script s = LoadScript(scene, "eventIn SFFloat set_f eventOut SFVec3f pos field SFInt32 calls 0",
				"function initialize() { pos = new SFVec3f(0, 1, 0); }\nfunction set_f(v, t) { pos = new SFVec3f(v, 0, 0); calls = calls + 1; }");

			// CallInititialize runs the script's initialize function, so pos already reads "0 1 0"
			// before any event arrives.
			s.CallInititialize();
			Assert.Equal("0 1 0", s.GetField("pos").FieldString);

			// The text "2" reaches set_f as v = 2, so pos becomes (2, 0, 0) and calls goes from 0
			// to 1. The route then carries pos into T's translation.
			scene.setNodeEventIn("S", "set_f", "2");
			Assert.Equal("2 0 0", s.GetField("pos").FieldString);
			Assert.Equal("2 0 0", scene.GetNode("T").GetField("translation").FieldString);
			Assert.Equal("1", s.GetField("calls").FieldString);

			// a call with an argument reaches the named function; a script variable holding a script
			// value reads back; numbers stay X3D text under a comma culture
			Script g = LoadScript(new SceneGraph("World"), "eventIn SFFloat set_g eventOut SFVec3f pos field SFInt32 calls 0 field SFFloat half 0",
				"function set_g(v) { tmp = new SFVec3f(v, 2, 3); pos = tmp; half = v / 2; half = v / 0; quarter = v / 4; bump(v); }\nfunction bump(a) { calls = calls + 1; }");
			// The call runs under de-DE, whose decimal separator is a comma. The finally block
			// restores the saved culture so later code on this thread is unaffected.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				SFFloat five = new SFFloat();
				five.value = 5;
				g.CallFunction("set_g", five);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			Assert.Equal("1", g.GetField("calls").FieldString);
			Assert.Equal("5 2 3", g.GetField("pos").FieldString);
			// With v = 5, half stays 2.5, so the later v / 0 assignment did not replace it.
			// quarter was never declared, yet it is expected in Fields as an SFFloat holding 1.25.
			Assert.Equal(new[] { 2.5, 1.25 }, new[] { ((SFFloat)g.GetField("half")).value, ((SFFloat)g.Fields["quarter"]).value });
		}

		[Fact]
		public void ConvertedBodyMapsNamesIndexesAndMathAndReportsErrors()
		{
			SceneGraph scene = new SceneGraph("World");
			Script s = LoadScript(scene, "eventIn SFFloat set_f eventOut SFVec3f pos field MFFloat list []",
				"function set_f(value) {list\n[1] = Math.atan2(value, 1)}\nfunction bad() {\n print(1);\n noSuchFunction(); }\nfunction rnd(value) {list[0] = Math.round(value)}");

			// the newline before [ is skipped, Math gets its .NET name, the last token is kept
			Assert.Equal("JScriptNodeHolder.TheNode[\"list[1]\"] = Math.Atan2(JScriptNodeHolder.TheNode.CurrentData, 1)", s.GetConvertedBody("set_f"));
			SFFloat f = new SFFloat();
			f.value = 1;
			s.CallFunction("set_f", f);
			// atan2(1, 1) is π/4. Writing index 1 of the empty list is expected to leave two
			// entries, 0 and π/4.
			Assert.Equal(new[] { 0, Math.PI / 4 }, ((MFFloat)s.GetField("list")).sffloatlist, new Near());

			// The parameter name value is mapped to CurrentData, in the same way as in set_f.
			Assert.Equal("JScriptNodeHolder.TheNode[\"list[0]\"] = Math.Round(JScriptNodeHolder.TheNode.CurrentData)", s.GetConvertedBody("rnd"));
			f.value = 2.7;
			s.CallFunction("rnd", f);
			Assert.Equal(3, ((MFFloat)s.GetField("list")).sffloatlist[0]);

			s.CallFunction("bad");
			// Counting from the line with bad's opening brace, the call to noSuchFunction sits on
			// the third line.
			Assert.Equal(3, s.ExceptionLineNo);
			Assert.Contains("noSuchFunction", s.ExceptionInfo);
		}

		/// <summary>
		/// Treats p as a point with w = 1: each result is a row of the upper 3×4 block dotted with
		/// (x, y, z), plus the translation column m[i,3].
		/// </summary>
		static double[] Times(MatrixTransform m, double[] p)
		{
			double[] r = new double[3];
			for (int i = 0; i < 3; i++)
				r[i] = m[i, 0] * p[0] + m[i, 1] * p[1] + m[i, 2] * p[2] + m[i, 3];
			return r;
		}

		[Fact]
		public void RotationsCombineInvertAndConvert()
		{
			// Only the angle is set. The axis 0 0 1 expected below shows the default axis is z.
			SFRotation quarter = new SFRotation();
			quarter.angle = Math.PI / 2;
			SFRotation half = new SFRotation(quarter);
			// Two quarter turns about z give π. Combining with the inverse brings the angle back
			// to π/2.
			half.combine(quarter);
			Assert.Equal(new[] { 0, 0, 1, Math.PI }, new[] { half.x, half.y, half.z, half.angle }, new Near());
			half.combine(quarter.inverse());
			Assert.Equal(new[] { 0, 0, 1, Math.PI / 2 }, new[] { half.x, half.y, half.z, half.angle }, new Near());

			// A quarter turn about z maps (1, 0, 0) to (0, 1, 0). The SFRotation and Quaternion
			// paths must agree.
			SmallSFVec3f p = quarter.getTransform(new SmallSFVec3f(1, 0, 0));
			Assert.Equal(new[] { 0.0, 1, 0 }, new[] { p.x, p.y, p.z }, new Near());
			Assert.Equal(new[] { 0.0, 1, 0 }, new Quaternion(quarter).rotateVector(new double[] { 1, 0, 0 }), new Near());

			SFRotation e = new SFRotation();
			e.FromEuler(0.3, 0.2, 0.1);
			double heading = 0, attitude = 0, bank = 0;
			e.toEuler(ref heading, ref attitude, ref bank);
			Assert.Equal(new[] { 0.3, 0.2, 0.1 }, new[] { heading, attitude, bank }, new Near());

			// the rotation that turns the x axis onto y: a quarter turn about z
			Assert.Equal(new[] { 0, 0, 1, (float)Math.PI / 2 }, Quaternion.rotationAxisToVector(0, new float[] { 0, 1, 0 }), new Near());
		}

		[Fact]
		public void TransformAppliesToPointsAndAgreesWithItsMatrices()
		{
			SceneGraph scene = new SceneGraph("World");
			// For (2, 0, 0): subtracting the center gives (1, 0, 0), rotating gives (0, 1, 0),
			// adding the center gives (1, 1, 0), and translating gives (2, 3, 3).
			scene.ReadVRMLFromString("#VRML V2.0 utf8\nDEF T Transform { translation 1 2 3 rotation 0 0 1 1.5707963267949 center 1 0 0 }\n");
			Transform t = (Transform)scene.GetNode("T");

			SmallSFVec3f p = t.Apply(new SmallSFVec3f(2, 0, 0));
			Assert.Equal(new[] { 2.0, 3, 3 }, new[] { p.x, p.y, p.z }, new Near());
			// The translation matrix adds only (1, 2, 3), so agreement requires the rotation
			// matrix to include the center shift.
			double[] m = Times(t.GetTranslationMatrix(), Times(t.GetRotationMatrix(), new double[] { 2, 0, 0 }));
			Assert.Equal(new[] { p.x, p.y, p.z }, m, new Near());

			// With scale 2, (2, 0, 0) becomes (1, 0, 0), then (2, 0, 0), then (0, 2, 0), then (1,
			// 2, 0), then (2, 4, 3). The point (1, 0, 0) sits on the center and lands at (2, 2,
			// 3).
			t.scale.FieldString = "2 2 2";
			MFVec3f points = new MFVec3f("field", "point", null);
			points.Add(2, 0, 0);
			points.Add(1, 0, 0);
			MFVec3f moved = t.Apply(points);
			Assert.Equal(new[] { 2.0, 4, 3, 2, 2, 3 }, new[] { moved[0].x, moved[0].y, moved[0].z, moved[1].x, moved[1].y, moved[1].z }, new Near());

			// The expectations add the translations, multiply the scales and sum the rotation
			// angles.
			Transform twice = t.Apply(t);
			Assert.Equal("2 4 6", twice.translation.FieldString);
			Assert.Equal("4 4 4", twice.scale.FieldString);
			Assert.Equal(Math.PI, twice.rotation.angle, 6);
		}

		/// <summary>
		/// Uses an absolute tolerance of 1e-6. The constant hash code leaves every comparison to
		/// Equals.
		/// </summary>
		class Near : System.Collections.Generic.IEqualityComparer<double>, System.Collections.Generic.IEqualityComparer<float>
		{
			public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-6; }
			public bool Equals(float a, float b) { return Math.Abs(a - b) < 1e-6; }
			public int GetHashCode(double a) { return 0; }
			public int GetHashCode(float a) { return 0; }
		}
	}
}
