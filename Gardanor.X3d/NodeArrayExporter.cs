/*
 * Exports a given list of nodes rather than a whole scene. The base receives a null argument and
 * WithTouch is cleared. Start resets DefinedNodes, then passes each node to OnNode in list order,
 * and a null list exports nothing.
 */
using System.Collections;
using Gardanor.X3d;

namespace Gardanor.X3d {
    /// <summary>
    /// Summary description for NodeArrayExporter.
    /// </summary>
    public class NodeArrayExporter : SceneExporter {
        protected ArrayList mNodeList = new ArrayList();
        public NodeArrayExporter(ArrayList nodeList) : base(null) {
            mNodeList = nodeList;
            WithTouch = false;
        }

        public override void Start() {
            DefinedNodes = new Hashtable();
            if (mNodeList != null) {
                foreach (SFNode Node in mNodeList) {
                    OnNode(Node);
                }
            }
        }
    }
}
