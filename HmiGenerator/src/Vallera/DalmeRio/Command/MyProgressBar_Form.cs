using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Progress window of the USB copies to and from the panel: Caption names the step, TotalSize
	/// is the byte count of the step, and CurrentValue_Changing (invoked on the window's thread)
	/// adds the bytes of each progress report. Caption and TotalSize may be set from the copy thread.
	/// </summary>
	public class MyProgressBar_Form : Form
	{
		private Label labelCaption;
		private MyProgressBar progressBar1;

		/// <summary>
		/// Takes one progress report; call it through Invoke from the copy thread.
		/// </summary>
		public ProgressEventHandler CurrentValue_Changing;

		public MyProgressBar_Form()
		{
			this.labelCaption = new Label();
			this.progressBar1 = new MyProgressBar(0);
			this.SuspendLayout();
			this.labelCaption.Location = new Point(12, 12);
			this.labelCaption.Size = new Size(376, 20);
			this.progressBar1.Location = new Point(12, 40);
			this.progressBar1.Size = new Size(376, 22);
			this.ClientSize = new Size(400, 76);
			this.Controls.Add(this.labelCaption);
			this.Controls.Add(this.progressBar1);
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
			CurrentValue_Changing = new ProgressEventHandler(OnCurrentValueChanging);
		}

		public string Caption
		{
			get { return labelCaption.Text; }
			set
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(delegate { this.Caption = value; }));
					return;
				}
				labelCaption.Text = value;
			}
		}

		/// <summary>
		/// Setting it starts the bar again from 0.
		/// </summary>
		public ulong TotalSize
		{
			get { return progressBar1.TotalSize; }
			set
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(delegate { this.TotalSize = value; }));
					return;
				}
				progressBar1.TotalSize = value;
			}
		}

		private void OnCurrentValueChanging(ProgressEventArgs e, object sender)
		{
			// An empty step (TotalSize 0) has nothing to show.
			if (progressBar1.TotalSize == 0)
				return;
			ulong current = progressBar1.CurrentSize + e.Size;
			progressBar1.CurrentSize = Math.Min(current, progressBar1.TotalSize);
		}
	}
}
