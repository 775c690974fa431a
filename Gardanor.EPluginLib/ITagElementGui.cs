/*
 * Adds a name, a Windows Forms context menu and tree node creation to tags.
 */
using System.Windows.Forms;

namespace Gardanor.EPluginLib
{
    public interface ITagElementGui : ITagElement 
    {
        string Name { get;  }
        ContextMenuStrip GetContextMenu();
        TreeNode CreateNode();
    }
}
