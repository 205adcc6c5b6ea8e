/*
 * Rebuilds a large-icon list from the ImageManager whenever the Project is set, pictures are
 * imported or the content is redrawn, giving each picture a 64x64 thumbnail in an ImageList
 * indexed in step with the items. The chosen picture is tracked only by the name shown on its
 * item, and FillList restores that choice by name after a rebuild. Double-clicking raises
 * OnDoubleClickList only when a picture is chosen.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Shows the pictures of the project's ImageManager as thumbnails, imports picture files and
	/// lets one picture be chosen by name.
	/// </summary>
	public class ImageManagerPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		private ListView listView;
		private ImageList imageList;
		private Button btnImport;
		private IProject _project;

		/// <summary>
		/// Raised when a picture in the list is double-clicked.
		/// </summary>
		public event EventHandler OnDoubleClickList;

		public ImageManagerPanel()
		{
			this.imageList = new ImageList();
			this.imageList.ImageSize = new Size(64, 64);
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.listView = new ListView();
			this.listView.Dock = DockStyle.Fill;
			this.listView.LargeImageList = this.imageList;
			this.listView.MultiSelect = false;
			this.listView.HideSelection = false;
			this.listView.DoubleClick += new EventHandler(ImageManagerPanel_DoubleClick);
			this.btnImport = new Button();
			this.btnImport.Dock = DockStyle.Bottom;
			this.btnImport.Text = "Import...";
			this.btnImport.Click += new EventHandler(btnImport_Click);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.btnImport);
		}

		public IProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				FillList();
			}
		}

		/// <summary>
		/// Name of the chosen picture, null when none is chosen.
		/// </summary>
		public string SelectedItem
		{
			get
			{
				if (this.listView.SelectedItems.Count == 0) return null;
				return this.listView.SelectedItems[0].Text;
			}
			set
			{
				foreach (ListViewItem item in this.listView.Items)
				{
					// Names match without regard to case; a null or unknown name leaves every item
					// deselected.
					item.Selected = value != null && string.Compare(item.Text, value, true) == 0;
					if (item.Selected) item.EnsureVisible();
				}
			}
		}

		private ImageManager GetManager()
		{
			return _project == null ? null : (ImageManager)_project.GetManager("ImageManager");
		}

		private void FillList()
		{
			// The choice is read before the items are cleared and reapplied after, so a refresh
			// keeps the same picture chosen if its name still exists.
			string selected = this.SelectedItem;
			this.listView.BeginUpdate();
			this.listView.Items.Clear();
			// Images are cleared along with the items so each new item's image index equals its
			// position in the ImageList.
			this.imageList.Images.Clear();
			ImageManager manager = GetManager();
			if (manager != null)
			{
				foreach (ImageItem item in manager.GetImageItems())
				{
					this.imageList.Images.Add(Thumbnail(item.Image));
					this.listView.Items.Add(new ListViewItem(item.Name, this.imageList.Images.Count - 1));
				}
			}
			this.listView.EndUpdate();
			this.SelectedItem = selected;
		}

		/// <summary>
		/// The picture scaled into the thumbnail size, keeping its proportions.
		/// </summary>
		private Image Thumbnail(Image image)
		{
			Size size = this.imageList.ImageSize;
			Bitmap bmp = new Bitmap(size.Width, size.Height);
			// A missing picture still gets an empty thumbnail, keeping image indexes aligned with
			// the items.
			if (image == null) return bmp;
			// Example: a 200x100 picture in a 64x64 box gives scale min(0.32, 0.64) = 0.32 and is
			// drawn 64x32 at (0,16); Math.Max avoids dividing by a zero width or height.
			float scale = Math.Min((float)size.Width / Math.Max(1, image.Width), (float)size.Height / Math.Max(1, image.Height));
			// Smaller pictures are centred at their own size, not enlarged: a 32x16 picture is
			// drawn at (16,24).
			if (scale > 1) scale = 1;
			int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
			using (Graphics g = Graphics.FromImage(bmp))
				g.DrawImage(image, (size.Width - w) / 2, (size.Height - h) / 2, w, h);
			return bmp;
		}

		public void ImageManagerPanel_DoubleClick(object sender, EventArgs e)
		{
			if (this.SelectedItem != null && OnDoubleClickList != null)
				OnDoubleClickList(this, EventArgs.Empty);
		}

		/// <summary>
		/// Adds the chosen picture files; a picture with the same name is replaced.
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e)
		{
			ImageManager manager = GetManager();
			if (manager == null) return;
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Multiselect = true;
			dialog.Filter = "Pictures (*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.wmf;*.emf)|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.wmf;*.emf|All Files (*.*)|*.*";
			if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK) return;
			string last = null;
			foreach (string file in dialog.FileNames)
			{
				// The stream is passed on, not disposed, because an Image made by Image.FromStream
				// needs its stream open for as long as the image is used.
				MemoryStream stream = new MemoryStream(File.ReadAllBytes(file));
				Image image = Image.FromStream(stream);
				// The name is the file name without folder or extension; the last file imported is
				// chosen after the rebuild.
				last = Path.GetFileNameWithoutExtension(file);
				manager.Add(new ImageItem(last, image, stream, true));
			}
			_project.ProjectSaved = false;
			FillList();
			this.SelectedItem = last;
		}

		public void RedrawAllContent()
		{
			ResourceService rss = (ResourceService)ServiceManager.GetService("ResourceService");
			if (rss != null)
			{
				// The Import caption comes from this resource set when it has one; otherwise the
				// current button text stays.
				ResourceManager resource = rss.CreateResourceManager("ImageManager.ImageManager");
				string text = resource.GetString("Import");
				if (text != null) this.btnImport.Text = text;
				resource.ReleaseAllResources();
			}
			FillList();
		}
	}
}
