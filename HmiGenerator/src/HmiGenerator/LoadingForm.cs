/*
 * Builds a borderless, topmost start window in code. Its white Tahoma labels on a dark blue
 * background show the product name and the version, both read from AppConfigService.Properties,
 * and a message line that callers set through MessageText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;

namespace HmiGenerator
{
	/// <summary>
	/// Start logo shown while the services and data files load (AppConfig ShowStartLogo): the
	/// product name, version and a message line.
	/// </summary>
	public class LoadingForm : Form
	{
		private Label labelProduct;
		private Label labelVersion;
		private Label labelMessage;

		public LoadingForm()
		{
			this.labelProduct = new Label();
			this.labelVersion = new Label();
			this.labelMessage = new Label();
			this.SuspendLayout();

			this.labelProduct.Font = new Font("Tahoma", 16F, FontStyle.Bold);
			this.labelProduct.ForeColor = Color.White;
			this.labelProduct.Location = new Point(20, 40);
			this.labelProduct.Size = new Size(360, 36);
			// The "as string" cast gives null when the property is missing or is not a string, and
			// the label then shows nothing.
			this.labelProduct.Text = AppConfigService.Properties["ProductName"] as string;

			this.labelVersion.Font = new Font("Tahoma", 9F);
			this.labelVersion.ForeColor = Color.White;
			this.labelVersion.Location = new Point(20, 80);
			this.labelVersion.Size = new Size(360, 20);
			// The property value is concatenated as it is, so a missing value shows just "Version
			// ".
			this.labelVersion.Text = "Version " + AppConfigService.Properties["VersionString"];

			this.labelMessage.Font = new Font("Tahoma", 9F);
			this.labelMessage.ForeColor = Color.White;
			this.labelMessage.Location = new Point(20, 150);
			this.labelMessage.Size = new Size(360, 20);

			this.BackColor = Color.FromArgb(0, 64, 128);
			this.ClientSize = new Size(400, 190);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelMessage);
			// No border and TopMost together keep the window as a bare panel above the other
			// windows while loading goes on.
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Name = "LoadingForm";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The line under the logo, e.g. "Loading...".
		/// </summary>
		public string MessageText
		{
			get { return labelMessage.Text; }
			set
			{
				labelMessage.Text = value;
				// Refresh paints the new text right away instead of waiting for a paint message,
				// so each message is seen even while the UI thread stays busy loading.
				labelMessage.Refresh();
			}
		}
	}
}
