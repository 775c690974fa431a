namespace Gardanor.X3d {
	/// <summary>
	/// Extension nodes of the 3D viewer control. Their EXTERNPROTO declaration is written from the
	/// canned text here instead of from the scene's field list, so it always matches the viewer.
	/// </summary>
	public class BlaxxiNodes {
		/// <summary>
		/// Exporter and SceneExporter also write this declaration ahead of tvrcTemp.wrl.
		/// </summary>
		protected const string Layer2D =
			"\r\nEXTERNPROTO Layer2D [ #!%group{*}\r\n" +
			"exposedField MFNode children\r\n" +
			"exposedField SFVec2f translation #!%coord\r\n" +
			"exposedField SFVec2f size #!%coord(-1 -1)\r\n" +
			"exposedField SFNode background #!{Background}\r\n" +
			"exposedField SFNode viewport #!{Viewpoint}\r\n" +
			"eventIn MFNode addChildren\r\n" +
			"eventIn MFNode removeChildren\r\n" +
			"]\r\n" +
			"[ \"urn:inet:blaxxun.com:node:Layer2D\",\"http://www.blaxxun.com/vrml/protos/nodes.wrl#Layer2D\" ]\r\n\r\n";

		public static bool IsBlaxxiNode(string protoName) {
			return GetNodeDef(protoName) != "";
		}

		/// <summary>
		/// The EXTERNPROTO text of the node, "" for a name that is not a viewer node.
		/// </summary>
		public static string GetNodeDef(string protoName) {
			switch (protoName) {
				case "Layer2D": return Layer2D;
			}
			return "";
		}
	}
}
