/*
 * Presents one option as a label plus a drop-down list built from an XML node, and writes the
 * user's choice back into that same node. Init records the node's Choose child as the write target
 * and fills the list with translated descriptions of its Value children. It also keeps a map from
 * each description to its stored value. The TextChanged handler then stores either the mapped
 * value or the raw typed text into the Choose node.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace Gardanor
{
	public class OptionEntryValues : OptionEntry
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stays null until Init meets a Choose child; while it is null, edits in the combo box
		/// change nothing.
		/// </summary>
		protected XmlNode chooseNode = null;
		/// <summary>
		/// Keys are translated descriptions and values are node texts. A repeated description keeps
		/// the last value seen, while the list shows that description twice.
		/// </summary>
		protected Hashtable descToVal = new Hashtable ();
		protected Hashtable valToDesc = new Hashtable ();

		public OptionEntryValues ()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent ();
		}

		public override void Init (XmlNode xNode)
		{
			base.Init (xNode);
			label1.Text = descr;
			// Children are read in document order, so the Choose child must come before the Value
			// children for the matching entry to be preselected.
			foreach (XmlNode node in xNode.ChildNodes)
			{
				switch (node.Name)
				{
					case "Choose":
						origValue = node.InnerText;
						chooseNode = node;
						break;

					case "Value":
						// Value children without a desc attribute are skipped entirely and never
						// appear in the list.
						XmlNode desc = node.Attributes.GetNamedItem ("desc");
						if (desc != null)
						{
							string d = Dict.Get (desc.Value);
							descToVal[d] = node.InnerText;
							valToDesc[node.InnerText] = d;
							comboBox1.Items.Add (d);
							if (origValue == node.InnerText)
							{
								// Setting Text fires comboBox1_TextChanged, which writes the
								// mapped value straight back into chooseNode. Example: Choose "2"
								// and a Value "2" with desc "Medium" show the translated "Medium"
								// and store "2" again.
								comboBox1.Text = d;
							}
						}
						break;

					default:
						break;
				}
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.comboBox1,
																				 this.label1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.All = 5;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(488, 32);
			this.panel1.TabIndex = 0;
			// 
			// comboBox1
			// 
			this.comboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBox1.Location = new System.Drawing.Point(152, 5);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(331, 21);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(147, 22);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// OptionEntryValues
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1});
			this.Name = "OptionEntryValues";
			this.Size = new System.Drawing.Size(488, 32);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Event-Handling

		private void comboBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (chooseNode != null)
			{
				// Text that matches no description, such as a typed entry, is stored verbatim.
				if (descToVal.ContainsKey (comboBox1.Text))
				{
					chooseNode.InnerText = (string)descToVal[comboBox1.Text];
				}
				else
				{
					chooseNode.InnerText = comboBox1.Text;
				}
			}
		}
		#endregion


	}
}
