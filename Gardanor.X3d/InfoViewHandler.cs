using System;
using System.Threading;


namespace Gardanor.X3d
{
	/// <summary>
	/// Shows an InfoView and updates it from a thread-pool timer while the scene's parser reads the
	/// file.
	/// </summary>
	public class InfoViewHandler
	{
		protected bool inProgress;
		
		public void  Init(SceneGraph World)
		{
			stepsToClose = - 1;
			world = World;
			iView = new InfoView(World);
			iView.Show();
			iView.progressBar.Minimum = 0;
            iView.progressBar.Maximum = (int)world.SParser.Length;
			TimerCallback tc = new TimerCallback(oneStep);
			// First tick after 10 ms, then every 50 ms. Ticks run on pool threads, so all UI
			// updates go through Invoke.
			timer = new System.Threading.Timer(tc, this, 10, 50);
		}

        public bool isLoaded
        {
            get { return iView.shown;}
        }

		/// <summary>
		/// Closing is delayed by 10 ticks, about half a second, so the last progress can still be
		/// drawn.
		/// </summary>
		public  void Close()
		{
			try
			{
				stepsToClose = 10;
			}
			catch (System.Exception)
			{
			}
		}
		
		protected InfoView iView;
		protected Thread tView;
		protected SceneGraph world;
        private System.Threading.Timer timer;
		protected int stepsToClose = - 1;
        public static bool inProgressStatic;
		/// <summary>
		/// Each tick either counts down a pending close, tries the close, or refreshes progress.
		/// Ticks that overlap an earlier one return at once.
		/// </summary>
		private static void  oneStep(System.Object state)
		{
            // This static flag is shared by all handlers, so only one tick runs at a time in the
            // whole process.
            if (inProgressStatic)
                return;
            inProgressStatic = true;
			// An early return here leaves inProgressStatic set to true, and no later tick will
			// run.
			if (state == null)
				return ;
            InfoViewHandler handler = null;
			try
			{
				if ((state is InfoViewHandler))
				{
                    handler = (InfoViewHandler)state;
					if (handler.inProgress == true)
						return ;
					handler.inProgress = true;
					if (handler.iView != null)
					{
						if (handler.stepsToClose == 0)
						{
							try
							{
								if (handler.iView.TryClose())
									handler.iView = null;
								else
									handler.stepsToClose = 10;
							}
							catch (System.Exception)
							{
							}
						}
						else if (handler.stepsToClose > 0)
						{
							handler.stepsToClose--;
						}
						else
						{
							
							if (handler.world.SParser != null)
							{
                                // The maximum is read again on each tick because the parser length
                                // can change while loading.
                                handler.SetMaximum((int)handler.world.SParser.Length);
								handler.SetProgress((int) handler.world.SParser.CurrentPos);
								handler.SetLabels(handler.world.SParser.CurrentPos + " from " + handler.world.SParser.Length + " bytes read   ", handler.world.localDefinitions.Count + " Definitions " + handler.world.children.Count + " Objects in Scene ");
							}
						}
						
					}
					
				}
			}
			catch (System.Exception)
			{
			}
            
            inProgressStatic = false;
            if (handler!=null)
			 handler.inProgress = false;
		}

        private delegate void SetMaximumCallback(int newMax);
        private void SetMaximum(int newMax)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.iView.progressBar.InvokeRequired)
            {
                SetMaximumCallback d = new SetMaximumCallback(SetMaximum);
                this.iView.Invoke(d, new object[] { newMax });
            }
            else
            {
                // Ignores newMax and reads the length again from the parser.
                this.iView.progressBar.Maximum = (int)this.world.SParser.Length;
            }
        }


        private delegate void SetProgressCallback(int newprg);
        private void SetProgress(int newprg)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.iView.progressBar.InvokeRequired)
            {
                SetProgressCallback d = new SetProgressCallback(SetProgress);
                this.iView.Invoke(d, new object[] { newprg });
            }
            else
            {
                // The value is set right after the increment, so only the assignment has a lasting
                // effect. Setting it outside Minimum to Maximum throws.
                this.iView.progressBar.Increment(1);
                this.iView.progressBar.Value = newprg;
            }
        }


        private delegate void SetLabelsCallback(string lab1, string lab2);
        private void SetLabels(string lab1, string lab2)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.iView.label.InvokeRequired || this.iView.label2.InvokeRequired)
            {
                SetLabelsCallback d = new SetLabelsCallback(SetLabels);
                this.iView.Invoke(d, new object[] { lab1, lab2 });
            }
            else
            {
                this.iView.label.Text = lab1;
                this.iView.label2.Text = lab2;
            }
        }


        private delegate void CloseIviewCallback();
        public  void CloseIview()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.iView.InvokeRequired)
            {
                CloseIviewCallback d = new CloseIviewCallback(CloseIview);
                this.iView.Invoke(d, new object[] { });
            }
            else
            {
                this.iView.Close();
            }
        }

	}
}
