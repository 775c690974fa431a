/*
 * Abstract WinForms control that takes events through OnEvent and exposes the browser it currently
 * targets.
 */
using System.Windows.Forms;

namespace Gardanor.X3d
{
	/// <summary>
	/// The X3D browser plugin
	/// </summary>
	public abstract class BrowserBase : UserControl, IEventListener
	{
		protected AvailableBrowsers currentBrowser;


		public abstract void OnEvent(object o);

		public abstract AvailableBrowsers Browser
		{ get; set; }
	}
}
