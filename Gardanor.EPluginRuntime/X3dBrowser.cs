using Gardanor.X3d;

namespace Gardanor.X3dViewer
{
	/// <summary>
	/// The 3D view: holds the loaded scene, whose nodes the runtime reaches through the viewer's
	/// scene-access library. Nothing draws the scene into it, so the surface stays blank.
	/// </summary>
	public class X3dBrowser : BrowserBase, I3DControl
	{
		private ContactComLib.Browser mSceneAccess = new ContactComLib.Browser(null);

		public X3dBrowser()
		{
			currentBrowser = AvailableBrowsers.AxblaxxunCC3D;
		}

		public override AvailableBrowsers Browser
		{
			get { return currentBrowser; }
			set { currentBrowser = value; }
		}

		public override void OnEvent(object o)
		{
			Render();
		}

		public void SetScene(SceneGraph vrmlScene)
		{
			mSceneAccess = new ContactComLib.Browser(vrmlScene);
			Render();
		}

		public void Select(string name)
		{
		}

		public void Clean()
		{
			SetScene(null);
		}

		/// <summary>
		/// May be called from timer threads, so the repaint is handed to the control's thread.
		/// </summary>
		public void Render()
		{
			if (IsHandleCreated && InvokeRequired)
				BeginInvoke(new System.Windows.Forms.MethodInvoker(Invalidate));
			else
				Invalidate();
		}

		/// <summary>
		/// The node of that DEF name, null for an unknown name.
		/// </summary>
		public ContactComLib.Node GetNode(string name)
		{
			return mSceneAccess.getNode(name);
		}
	}
}
