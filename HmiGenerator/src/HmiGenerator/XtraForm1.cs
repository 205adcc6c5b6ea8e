/*
 * Test window with an Open button docked at the top and an auto-scrolling panel holding an
 * auto-sizing PictureBox. Choosing a file loads it as the picture and puts the file's path in the
 * title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace HmiGenerator
{
	/// <summary>
	/// Image test window of the Test menu: opens a picture file and shows it at its own size.
	/// </summary>
	public class XtraForm1 : XtraForm
	{
		private PictureBox pictureBox1;
		private Button buttonOpen;
		private Panel panel1;

		public XtraForm1()
		{
			this.panel1 = new Panel();
			this.pictureBox1 = new PictureBox();
			this.buttonOpen = new Button();
			this.SuspendLayout();
			this.buttonOpen.Text = "Open...";
			this.buttonOpen.Dock = DockStyle.Top;
			this.buttonOpen.Click += new EventHandler(buttonOpen_Click);
			// AutoSize sizes the box to the image's pixels, and the panel's AutoScroll adds scroll
			// bars when the image is larger than the window.
			this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.panel1.AutoScroll = true;
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttonOpen);
			this.ClientSize = new Size(480, 360);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ImageEditor";
			this.ResumeLayout(false);
		}

		private void buttonOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Image Files (*.bmp;*.jpg;*.png;*.gif)|*.bmp;*.jpg;*.png;*.gif";
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			// Image.FromFile keeps the file open while the image lives, so the old image is
			// disposed to release it before it is replaced.
			if (pictureBox1.Image != null)
				pictureBox1.Image.Dispose();
			pictureBox1.Image = Image.FromFile(dlg.FileName);
			this.Text = "ImageEditor - " + dlg.FileName;
		}
	}
}
