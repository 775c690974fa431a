using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gardanor
{
	public class AboutDlg : System.Windows.Forms.Form
    {
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button;
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.Label label4;

        #region Code

		/// <summary>
		/// The code argument only selects the suffix added to the title label. The values 4 and 6
		/// each have their own text, and every other value gets the demo text.
		/// </summary>
		public AboutDlg (string product, string version, long code)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// customize the dialog
			linkLabel1.Text = "";
			// Both link labels start empty, so they show nothing unless the branch below gives
			// them text.
			linkLabel2.Text = "";

			label.Text = product;
			label2.Text = Dict.Get("Version ") + version;
			// The first two product names are compared exactly and case-sensitively. The third
			// test lowercases the name and matches the substring anywhere in it.
			if (product == "BS Editor")
			{
				label3.Text = Dict.Get ("Copyright Example Software GmbH\r\nBeispielstr. 1\r\n00000 Beispielort\r\nGermany");
			}
			else if (product == "IMS-Teacher")
            {
                label3.Text = Dict.Get("Copyright Sample Lehrmittel GmbH\r\nSamplestraße 2\r\n00000 Sampleton\r\nGermany");
            }
            else if (product.ToLower().Contains("winmod"))
            {
                label.Text = "WinMOD-3DAssistent";
                label3.Text = "";
                linkLabel1.Left = label3.Left;
                linkLabel1.Top = label3.Top;
                linkLabel1.Width = label3.Width;
                linkLabel1.Height = label3.Height;
                label3.Height = 0;
                // The doubled ampersand displays as a single one, because labels treat a single &
                // as a mnemonic marker.
                linkLabel1.Text = Dict.Get("Copyright Ingenieurbüro Muster && Sample GmbH\r\nMusterstr. 1\r\nD 00000 Musterstadt\r\n");
                // Start 10 and length 35 make characters 10 through 44 the clickable span; a click
                // there runs linkLabel1_LinkClicked.
                linkLabel1.LinkArea = new LinkArea(10,35);
                linkLabel2.Text = "E-Mail an Muster && Sample senden";
            }
			else
			{
				label3.Text = Dict.Get ("Copyright by gardanor GmbH\r\nExamplestraße 1\r\nD-00000 Exampletown\r\n\r\nTel. 0000 - 0000 - 000\r\nEmail: info@gardanor.example");
			}
			label4.Text = Dict.Get ("Warning: this computer program is protected by copyright law.Unauthorized reproduction or distribution of this program, or any portion of it, may result in severe civil and criminal penalties.");
			button.Text = Dict.Get ("close");
			groupBox.Text = Dict.Get ("Copyright");
			// Example: code 6 turns a title "X" into "X" plus the translated 128-tags runtime
			// text, while code 5 or 0 appends the demo text instead.
			if (code == 4)
			{
				label.Text += Dict.Get ("   Unlimited Runtime");
			}
			else if (code == 6)
			{
				label.Text += Dict.Get ("   128 tags Runtime");
			}
			else
			{
				label.Text += Dict.Get ("   Demoversion");
			}
            CenterToScreen();
            TopMost = true;

            // This replaces the German caption set in InitializeComponent with a translated one.
            this.Text = Dict.Get("Productinformations");
        }

        #endregion

        #region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button = new System.Windows.Forms.Button();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label.Location = new System.Drawing.Point(8, 8);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(408, 16);
			this.label.TabIndex = 0;
			this.label.Text = "label";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(408, 24);
			this.label2.TabIndex = 1;
			this.label2.Text = "label2";
			// 
			// button
			// 
			this.button.Location = new System.Drawing.Point(318, 248);
			this.button.Name = "button";
			this.button.Size = new System.Drawing.Size(104, 24);
			this.button.TabIndex = 2;
			this.button.Text = "close";
			this.button.Click += new System.EventHandler(this.buttonClick);
			// 
			// groupBox
			// 
			this.groupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label4});
			this.groupBox.Location = new System.Drawing.Point(0, 181);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(312, 91);
			this.groupBox.TabIndex = 3;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Copyright";
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label4.Location = new System.Drawing.Point(3, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(306, 72);
			this.label4.TabIndex = 5;
			this.label4.Text = "Achtung: Dieses Computer-Programm ist durch Urheberrechtsgesetze geschützt. Unerl" +
                "aubte Vervielfältigung dieses ";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(408, 96);
			this.label3.TabIndex = 4;
			this.label3.Text = "label3";
			// 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(328, 32);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 13);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "linkLabel1";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(8, 127);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(55, 13);
            this.linkLabel2.TabIndex = 6;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "linkLabel2";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // AboutDlg
            // 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(426, 277);
			this.Controls.Add(this.linkLabel2);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupBox);
			this.Controls.Add(this.button);
            this.Controls.Add(this.label2);
			this.Controls.Add(this.label);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "AboutDlg";
			this.Text = "Produktinformationen";
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Event-Handling
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonClick (object sender, EventArgs e)
		{
			this.Close ();
		}

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.ProcessStartInfo sInfo =
                new System.Diagnostics.ProcessStartInfo("http://www.muster-sample.example");
            // Process.Start hands the URL to the shell, which opens it with the default handler.
            System.Diagnostics.Process.Start(sInfo);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string email = "winmod@muster-sample.example";
            string subject = "WinMOD-3DAssistent " + label2.Text;
            string body = "";

            // The subject is a fixed prefix plus label2's version line and the body is empty;
            // Process.Start passes the resulting mailto URI to the default mail handler.
            string mailTo = String.Format(
                "mailto:{0}?subject={1}&body={2}",
                email, subject, body);
            System.Diagnostics.Process.Start(mailTo);
        }

	}
}
