/*
 * Shows a small always-on-top tool window with two status labels, a progress bar and a cancel
 * button while a scene loads. The cancel button calls World.CancelLoad, and any close sets
 * World.IsCancel, so closing the window also cancels the load. shown and isPainted record that the
 * form has appeared and has painted once, and TryClose will not close until the handle exists and
 * a paint has happened. Every construction and every close clears the shared
 * InfoViewHandler.inProgressStatic flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Gardanor.X3d
{
    public class InfoView : Form
    {
        private Button button;
        private GroupBox groupBox;
        public ProgressBar progressBar;
        public Label label;
        public Label label2;
        public Label label3;
       

        public bool shown=false;
        protected bool isPainted=false;
        /// <summary>
        /// Set only by the constructor that takes a SceneGraph; the cancel and close handlers use
        /// it.
        /// </summary>
        private SceneGraph World;


        /// <summary>
        /// shown is set once the form is first shown; InfoViewHandler.isLoaded reads it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            shown = true;
            base.OnShown(e);
        }

        public InfoView()
        {
            InfoViewHandler.inProgressStatic = false;
            InitializeComponent();

        }

        public InfoView(SceneGraph World)
        {
            InfoViewHandler.inProgressStatic = false;
           
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.World = World;
            InitializeComponent();
            button.Text = Dict.Get("cancel");
            CenterToScreen();
            TopMost = true;
        }


        private void InitializeComponent()
        {
            this.button = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
          
            this.button.Location = new System.Drawing.Point(360, 68);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(77, 24);
            this.button.TabIndex = 0;
            this.button.Text = "cancel";
            this.button.Click += new System.EventHandler(this.buttonClick);
           
           
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.label);
            this.groupBox.Controls.Add(this.progressBar);
          
            this.groupBox.Controls.Add(this.button);
            this.groupBox.Location = new System.Drawing.Point(2, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(443, 100);
            this.groupBox.TabIndex = 1;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Load VRML File";
          
            this.label2.Location = new System.Drawing.Point(38, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "label2";
           
            this.label.Location = new System.Drawing.Point(38, 20);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(300, 14);
            this.label.TabIndex = 1;
            this.label.Text = "label";
          
            this.progressBar.Location = new System.Drawing.Point(8, 68);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(340, 20);
            this.progressBar.TabIndex = 0;
        
            this.label3.Location = new System.Drawing.Point(8, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(300, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "label3";

     
            this.ClientSize = new System.Drawing.Size(448, 110);
            this.Controls.Add(this.groupBox);
            this.Name = "InfoView";
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        private void buttonClick(Object sender, EventArgs e)
        {
            this.TopMost = false;
            World.CancelLoad();
        }

          protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            isPainted = true;
        }

           

        public bool TryClose()
        {
            try
            {
                if (this.IsHandleCreated && isPainted)
                {
                    this.Close();
                    InfoViewHandler.inProgressStatic = false;
                    return true;
                }
            }
            catch (Exception) { }
            // Reached when closing is not yet possible or Close threw; InfoViewHandler's timer
            // then tries again ten ticks later.
            InfoViewHandler.inProgressStatic = false;
            return false;
        }

        protected override void OnClosed(EventArgs e)
        {
            try { 
                InfoViewHandler.inProgressStatic = false;
                base.OnClosed(e);
                World.IsCancel = true;
                isPainted = false;
            }
            catch (Exception) { }
          
        }


    }
}
