using System;
using System.Collections.Specialized;

namespace Gardanor.X3d {
	/// <summary>
	/// Eine RouteEntry enthält das from und alle tos für einen Eintrag
	/// ROUTE ... TO ... einer vrml-Datei.
	/// From ist dabei immer ein string in der Form Knoten.FeldName,
	/// To ist ein StringCollection, da mehrere Ziele für eine einzige
	/// ROUTE möglich sein sollen.
	/// </summary>
	public class RouteEntry {
		/// <summary>
		///   Woher eine ROUTE kommt.
		/// </summary>
		public string From;
		/// <summary>
		///   Wohin eine ROUTE führt.
		/// </summary>
		public StringCollection To;
		public RouteEntry() {
			To = new StringCollection();
		}
		/// <summary>
		/// The text is split at the first dot, so for "a.b.c" the node is "a" and GetField returns
		/// "b.c"; a string without a dot gives "" for both.
		/// </summary>
		public static string GetNode (string entryString) {
			if (entryString.IndexOf(".") != -1) {
				return entryString.Substring(0,entryString.IndexOf("."));
			} else {
				return "";
			}
		}
		/// <summary>
		///   Liefert den fieldName eines entryStrings als statischer Funktionsaufruf.
		/// </summary>
		/// <param name="entryString">Der einzulesende string aus der Route.</param>
		/// <returns>Der feldname als string.</returns>
		public static string GetField (string entryString) {
			if (entryString.IndexOf(".") != -1) {
				return entryString.Substring(entryString.IndexOf(".")+1);
			} else {
				return "";
			}
		}

		/// <summary>
		///   Liefert den Namen des Knotens aus from des RouteEntrys.
		/// </summary>
		public string NodeFrom {
			get {
				// This throws if From is still null, because the constructor initializes only To.
				if (From.IndexOf(".") != -1) {
					return From.Substring(0,From.IndexOf("."));
				} else {
					return "";
				}
			}
		}

		/// <summary>
		/// A single entry holding n targets is written as n separate ROUTE lines, each ending in
		/// "\n".
		/// </summary>
		public string AsVrmlString() {
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			foreach(string target in To)    {
				result.Append("ROUTE "+From+" TO "+target+"\n");
			}
			return result.ToString();
		}

		/// <summary>
		/// Liefert den Knoten mit dem angegebenen Namen aus den Definitionen der Szene.
		/// </summary>
		protected SFNode GetSFNode (string nodeName, SceneGraph scene) {
			// Scene-wide definitions are searched before localDefinitions, so a name present in
			// both resolves to the global node.
			if (scene.Definitions.ContainsKey(nodeName)) {
				return (SFNode) scene.Definitions[nodeName];
			} else if (scene.localDefinitions.ContainsKey(nodeName)) {
				return (SFNode) scene.localDefinitions[nodeName];
			}
			return null;
		}

		/// <summary>
		///   Überprüft, ob die in der ROUTE genannten Knoten
		///   auch tatsächlich vorhanden sind.
		/// </summary>
		public bool IsValid(SceneGraph scene) {
			SFNode node = GetSFNode (GetNode(From), scene);
			if (node == null) return false;
			foreach(string target in To)  {
				SFNode toNode = GetSFNode (GetNode(target), scene);
				if (toNode == null) return false;
			}
			return true;
		}
	}
}
