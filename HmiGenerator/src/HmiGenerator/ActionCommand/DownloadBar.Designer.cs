using System.Windows.Forms;

namespace HmiGenerator.ActionCommand
{
	public partial class DownloadBar : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar SofgrProBar;
		private System.Windows.Forms.Label ProgressStateLabel;

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadBar));
			this.SofgrProBar = new System.Windows.Forms.ProgressBar();
			this.ProgressStateLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// SofgrProBar
			// 
			this.SofgrProBar.Location = new System.Drawing.Point(12, 18);
			this.SofgrProBar.Name = "SofgrProBar";
			this.SofgrProBar.Size = new System.Drawing.Size(382, 29);
			this.SofgrProBar.TabIndex = 0;
			// 
			// ProgressStateLabel
			// 
			this.ProgressStateLabel.AutoSize = true;
			this.ProgressStateLabel.Location = new System.Drawing.Point(12, 55);
			this.ProgressStateLabel.Name = "ProgressStateLabel";
			this.ProgressStateLabel.Size = new System.Drawing.Size(33, 12);
			this.ProgressStateLabel.TabIndex = 1;
			this.ProgressStateLabel.Text = "label1";
			// 
			// DownloadBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(406, 76);
			this.ControlBox = false;
			this.Controls.Add(this.ProgressStateLabel);
			this.Controls.Add(this.SofgrProBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DownloadBar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Uploading...";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
