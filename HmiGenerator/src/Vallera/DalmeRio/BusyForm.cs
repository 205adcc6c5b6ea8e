using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Modal "please wait" window: Thread is started when the window is shown and closes the
	/// window when its work is done.
	/// </summary>
	public class BusyForm : XtraForm
	{
		private Label label1;
		private Thread _thread;

		public BusyForm()
		{
			this.label1 = new Label();
			this.SuspendLayout();
			this.label1.Dock = DockStyle.Fill;
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.label1.Text = "Please wait...";
			this.ClientSize = new Size(260, 70);
			this.Controls.Add(this.label1);
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "";
			this.ResumeLayout(false);
		}

		public Thread Thread
		{
			get { return _thread; }
			set { _thread = value; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (_thread != null)
			{
				_thread.IsBackground = true;
				_thread.Start();
			}
		}
	}
}
