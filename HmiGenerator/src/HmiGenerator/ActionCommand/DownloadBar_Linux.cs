/*
 * Builds a small fixed dialog in code with a status label above a progress bar. Callers set the
 * bar's range with setValueMax, then report progress with setValue and status text with setlabel1,
 * and each of these repaints its control at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HmiGenerator.ActionCommand
{
    /// <summary>
    /// Progress window of the download to a Linux panel (SSH/SFTP): the bar counts the files sent.
    /// The download runs on the window's own thread, so each change is painted at once.
    /// </summary>
    public class DownloadBar_Linux : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;

        public DownloadBar_Linux()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 12);
            this.label1.Size = new Size(382, 18);
            this.progressBar1.Location = new Point(12, 36);
            this.progressBar1.Size = new Size(382, 23);
            this.progressBar1.Minimum = 0;
            this.ClientSize = new Size(406, 76);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            // With no control box the title bar has no close button, so the user cannot close the
            // window partway through.
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Download";
            this.ResumeLayout(false);
        }

        public void setValue(int value)
        {
            // ProgressBar.Value throws when given a value outside Minimum..Maximum, so the value
            // is clamped first: with Maximum 10, 12 becomes 10 and -1 becomes 0.
            progressBar1.Value = Math.Min(Math.Max(value, progressBar1.Minimum), progressBar1.Maximum);
            progressBar1.Refresh();
        }

        /// <summary>
        /// Call this before setValue, because setValue clamps against the current Maximum, which is
        /// 100 by default.
        /// </summary>
        public void setValueMax(int value)
        {
            progressBar1.Maximum = value;
        }

        public void setlabel1(string text)
        {
            label1.Text = text;
            label1.Refresh();
        }
    }
}
