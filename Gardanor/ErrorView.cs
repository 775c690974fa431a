using System;
using System.Windows.Forms;

namespace Gardanor
{
	/// <summary>
	/// The program's error list: one row per error with its source and message; the details are
	/// kept in the row's Tag. Errors come from worker threads too, so AddError never throws.
	/// </summary>
	public class ErrorView : System.Windows.Forms.UserControl
	{
		private static ErrorView exemplar = null;
		private static object lockObject = new object();
		private System.Windows.Forms.ListView listView;

		public ErrorView()
		{
			listView = new System.Windows.Forms.ListView();
			listView.Dock = System.Windows.Forms.DockStyle.Fill;
			listView.View = System.Windows.Forms.View.Details;
			listView.FullRowSelect = true;
			listView.Columns.Add(Dict.Get("Quelle"), 200, HorizontalAlignment.Left);
			listView.Columns.Add(Dict.Get("Fehler"), 600, HorizontalAlignment.Left);
			this.Controls.Add(listView);
			this.Name = "ErrorView";
		}

		public static ErrorView Exemplar
		{
			get
			{
				lock (lockObject)
				{
					// A closed main window disposes the list it showed; errors then go to a new one.
					if (exemplar == null || exemplar.IsDisposed)
						exemplar = new ErrorView();
					return exemplar;
				}
			}
		}

		private void AddItem(ListViewItem item)
		{
			listView.Items.Add(item);
		}

		public void AddError(string source, string message)
		{
			AddError(source, message, message);
		}

		public void AddError(string source, string details, string message)
		{
			try
			{
				ListViewItem item = new ListViewItem(new string[] { source, message });
				item.Tag = details;
				if (IsHandleCreated && InvokeRequired)
					BeginInvoke(new Action<ListViewItem>(AddItem), new object[] { item });
				else
					lock (lockObject)
						listView.Items.Add(item);
			}
			catch (Exception)
			{
			}
		}
	}
}
