/*
 * Carries the selected scene node and, through the second constructor only, its tree view node;
 * TNode stays null otherwise.
 */
using System;
using System.Windows.Forms;

namespace Gardanor.X3d
{
    public class NodeSelectEventArgs : EventArgs
    {
        public TreeNode TNode;
        public SFNode Node;
        public NodeSelectEventArgs(SFNode node)
        {
            Node = node;
        }
        public NodeSelectEventArgs(SFNode node, TreeNode tNode)
        {
            Node = node;
            TNode = tNode;
        }

    }
}
