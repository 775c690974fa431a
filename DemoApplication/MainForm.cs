/*
 * Builds the main window, loads the world given on the command line into a SceneGraph and shows it
 * in the X3dBrowser. It then points the RuntimeConnection at the scene description and connects it
 * to that browser. The scene is set before Connect, and DeConnect runs when the form closes.
 * Failures go to the shared ErrorView instead of stopping the form.
 */
using System;
using System.Windows.Forms;
using Gardanor;
using Gardanor.X3d;
using Gardanor.X3dViewer;
using Gardanor.EPluginRuntime;

namespace DemoApplication
{
    /// <summary>
    /// Main window: the 3D view of the world, the error list and Help > About. Started as
    /// "DemoApplication.exe world.wrl description.xml [-log]"; -log writes the event log.
    /// </summary>
    public class MainForm : Form
    {
        private X3dBrowser browser = new X3dBrowser();
        private SceneGraph scene = new SceneGraph("World");
        private RuntimeConnection runtime = new RuntimeConnection();

        /// <summary>
        /// Element 0 of GetCommandLineArgs is the program, so args[1] is the world and args[2] the
        /// description.
        /// </summary>
        public MainForm() : this(Environment.GetCommandLineArgs())
        {
        }

        /// <summary>
        /// args as Environment.GetCommandLineArgs gives them: the program, then its arguments.
        /// </summary>
        public MainForm(string[] args)
        {
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem help = new ToolStripMenuItem(Dict.Get("Help"));
            help.DropDownItems.Add(Dict.Get("About"), null, new EventHandler(about_Click));
            menu.Items.Add(help);

            ErrorView errors = ErrorView.Exemplar;
            errors.Dock = DockStyle.Bottom;
            errors.Height = 150;
            browser.Dock = DockStyle.Fill;
            Controls.Add(browser);
            // Controls added later dock first, so the menu takes the top, the error list the
            // bottom, and the browser fills what remains.
            Controls.Add(errors);
            Controls.Add(menu);
            MainMenuStrip = menu;
            Text = Program.prgName;
            Size = new System.Drawing.Size(800, 600);
            FormClosed += new FormClosedEventHandler(MainForm_FormClosed);

            // Length 2, as in [program, world.wrl], shows the usage line and leaves an empty
            // window.
            if (args.Length < 3)
            {
                errors.AddError("MainForm", "Usage: DemoApplication <world.wrl> <scene description .xml> [-log]");
                return;
            }
            // A result above 0 skips element 0, the program; IndexOf gives -1 when -log is absent.
            if (Array.IndexOf(args, "-log") > 0)
                runtime.LogType = 2;
            // A non-zero result is reported, but the scene is still set.
            if (scene.ReadVRML(args[1]) != 0)
                errors.AddError("MainForm", "Cannot read the world " + args[1]);
            browser.SetScene(scene);
            runtime.SceneDescription = args[2];
            try
            {
                runtime.Connect(browser);
            }
            catch (Exception ex)
            {
                errors.AddError("MainForm", ex.ToString(), "Cannot start the scene description " + args[2] + ": " + ex.Message);
            }
        }

        private void about_Click(object sender, EventArgs e)
        {
            new AboutDlg(Program.prgName, Program.getVersionFromAssembly(), 0).ShowDialog(this);
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            runtime.DeConnect();
        }
    }
}
