/*
 * Shows image files as thumbnails in a list view, in one of two modes: mode 1 lists the image
 * files directly inside FindPath, and mode 0 lists the paths passed to SetItems. Both loaders work
 * the same way. They stop any running loader thread, dispose the old items, and build list items
 * that have no picture yet. Then they start a background thread that opens each file, fits it into
 * an ImageSize canvas and hands the thumbnail to the UI thread with BeginInvoke. The UI thread and
 * the worker share _loadItems and the _exitThread flag, and each reload waits up to five seconds
 * for the previous worker before replacing them. Selection changes and double-clicks on the inner
 * list are raised again as this control's own events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using System.IO;
using Vallera.DalmeRio.UI.ImageListViews;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// Summary description for ImageListView.
	/// </summary>
	public class ImageListView : DevExpress.XtraEditors.XtraUserControl
	{
		private System.ComponentModel.IContainer components;

		#region attribute
        /// <summary>
		/// 文件夹路径
		/// </summary>
		private string _path = null;

		/// <summary>
		/// 图片文件列表
		/// </summary>
		private ArrayList _fileList = null;

		/// <summary>
		/// 图片格式
		/// </summary>
		private ArrayList _extTable = null;

		/// <summary>
		/// 图片加载线程
		/// </summary>
		private System.Threading.Thread _loadImageThread = null;

		/// <summary>
		/// Items the loading thread makes thumbnails for
		/// </summary>
		private ListViewItem[] _loadItems = null;

		/// <summary>
		/// 列表控件
		/// </summary>
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ImageList imageList1;

		/// <summary>
		/// 是否退出线程
		/// </summary>
		private bool _exitThread = false;

		/// <summary>
		/// SelectChanged事件
		/// </summary>
		public event EventHandler SelectChanged = null;

		#endregion

		#region construction and destruction
		/// <summary>
		/// The extensions are lower-case with a leading dot, matching Path.GetExtension on the
		/// lower-cased path, so "A.JPG" is accepted. FindPath is set last because its setter
		/// triggers the first folder load, and _mode already starts at 1.
		/// </summary>
		public ImageListView()
		{
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint, true );
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.ResizeRedraw, true);

			_fileList = new ArrayList();
			_extTable = new ArrayList();
			_extTable.Add(".bmp");
			_extTable.Add(".jpg");
			_extTable.Add(".gif");
			_extTable.Add(".wmf");
			_extTable.Add(".png");

			ImageSize = new Size(32, 32);

			FindPath = Application.StartupPath;
		}

		/// <summary>
		/// Signals the worker and waits up to five seconds before the components go away; callbacks
		/// already queued by the worker check IsDisposed before touching the image list.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (_loadImageThread != null)
				{
					_exitThread = true;

					_loadImageThread.Join(5000);
					_loadImageThread = null;
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region properties

		/// <summary>
		/// 显示图片大小
		/// </summary>
		public System.Drawing.Size ImageSize
		{
			get { return this.imageList1.ImageSize; }
			set	{this.imageList1.ImageSize = value;}
		}

		/// <summary>
		/// 图片文件夹路径
		/// </summary>
		public string FindPath
		{
			get { return _path; }
			set
			{
				// The equality test runs before the fallback. Setting a missing folder when the
				// startup folder is already shown still reloads it, because the missing path
				// differs from the stored one. In mode 0, DoPathChanged returns at once, so only
				// the stored path changes.
				if (_path == value)
					return;

				if (value == "" || value == null || Directory.Exists(value) == false)
					value = Application.StartupPath;

				_path = value;

				DoPathChanged();
			}

		}

		/// <summary>
		/// 模式
		///		0-手动添加模式
		///		1-文件夹模式
		/// </summary>
		private int _mode = 1;
		/// <summary>
		/// Mode 0 clears the list through SetItems with an empty array. Mode 1 reloads from
		/// FindPath. _mode is stored first, because both SetItems and DoPathChanged check it.
		/// </summary>
		public int Mode
		{

			get{ return _mode; }
			set
			{
				if (_mode == value)
					return;

				_mode = value;

				if (_mode == 0)
				{
					SetItems(new string[]{});
				}
				else
				{
					DoPathChanged();
				}

			}

		}

		/// <summary>
		/// 选中的文件
		/// </summary>
		public string SelectFile
		{
			get 
			{
				// The list allows a single selection, so the first selected item is the only one;
				// with nothing selected the result is the empty string, not null.
				if (this.listView1.SelectedItems.Count > 0)
				{
					return ((ImageListViewItem)this.listView1.SelectedItems[0].Tag).FilePath;
				}

				return "";
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listView1 = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.HideSelection = false;
			this.listView1.LargeImageList = this.imageList1;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(396, 348);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 0;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ImageListView
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.listView1);
			this.Name = "ImageListView";
			this.Size = new System.Drawing.Size(396, 348);
			this.ResumeLayout(false);

		}
		#endregion

		#region private function

		/// <summary>
		/// 更新图片列表
		/// </summary>
		public void SetItems(string[] fileList)
		{
			// Ignored in folder mode. Paths are filtered by extension only, so a file whose
			// content is not an image is found only when the worker tries to open it.
			if (this.Mode == 1)
				return;

			if (_loadImageThread != null)
			{
				_exitThread = true;

				_loadImageThread.Join(5000);
				_loadImageThread = null;
			}

			foreach (ImageListViewItem item in _fileList)
			{
				item.Dispose();
			}

			this._fileList.Clear();

			ListViewItem listItem = null;
			ArrayList itemArray = new ArrayList();

			foreach (string filePath in fileList)
			{
				if (_extTable.Contains(Path.GetExtension(filePath.ToLower())))
				{
					ImageListViewItem item = new ImageListViewItem();
					item.FilePath = filePath;
					item.Text = Path.GetFileName(filePath);

					_fileList.Add(item);

					listItem = new ListViewItem();
					listItem.Tag = item;
					listItem.Text = item.Text;
					// -1 shows no picture until the worker adds this item's thumbnail and sets the
					// real index.
					listItem.ImageIndex = -1;

					itemArray.Add(listItem);
				}
			}

			this.listView1.Items.Clear();
			this.imageList1.Images.Clear();

			ListViewItem[] items = (ListViewItem[])itemArray.ToArray(typeof(ListViewItem));
			this.listView1.Items.AddRange(items);

			// An empty list returns before any worker is created, so _loadImageThread stays null.
			if(this._fileList.Count == 0)
				return;

			// listItem holds the last accepted path in input order, so that item is selected,
			// which raises SelectChanged; with ascending sorting it need not be the last one
			// shown.
			if(listItem!=null)
				listItem.Selected = true;

			// The previous stop left the flag true, so it must be cleared before the new worker
			// starts or it would quit after one item.
			_exitThread = false;
			_loadItems = items;
			_loadImageThread = new Thread(new ThreadStart(ImageLoadingThread));
			_loadImageThread.Start();
		}

		/// <summary>
		/// 路径改变时，根据路径更新图片列表
		/// </summary>
		private void DoPathChanged()
		{
			// Ignored in manual mode, so FindPath changes made there only store the path.
			if (this.Mode == 0)
				return;

			if (_loadImageThread != null)
			{
				_exitThread = true;

				_loadImageThread.Join(5000);
				_loadImageThread = null;
			}

			foreach (ImageListViewItem item in _fileList)
			{
				item.Dispose();
			}

			this._fileList.Clear();

			// Only files directly in the folder are listed; subfolders come from the tree. An
			// unreadable folder lists no files.
			string[] filePaths;
			try
			{
				filePaths = Directory.GetFiles(this.FindPath);
			}
			catch (UnauthorizedAccessException)
			{
				filePaths = new string[0];
			}

			ListViewItem listItem = null;
			ArrayList itemArray = new ArrayList();

			foreach (string filePath in filePaths)
			{
				if (_extTable.Contains(Path.GetExtension(filePath.ToLower())))
				{
					ImageListViewItem item = new ImageListViewItem();
					item.FilePath = filePath;
					item.Text = Path.GetFileName(filePath);

					_fileList.Add(item);

					listItem = new ListViewItem();
					listItem.Tag = item;
					listItem.Text = item.Text;
					listItem.ImageIndex = -1;

					itemArray.Add(listItem);
				}
			}

			this.listView1.Items.Clear();
			this.imageList1.Images.Clear();

			ListViewItem[] items = (ListViewItem[])itemArray.ToArray(typeof(ListViewItem));
			this.listView1.Items.AddRange(items);

			// Unlike SetItems, no item is selected here after a folder load.
			if(this._fileList.Count == 0)
				return;

			_exitThread = false;
			_loadImageThread = new Thread(new ThreadStart(ImageLoadingThread));
			_loadItems = items;
			_loadImageThread.Start();
		}

		/// <summary>
		/// 将图片转换位以一定尺寸为背景的图片
		/// </summary>
		/// <param name="image"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		private System.Drawing.Image Build_ThumbnailImage(System.Drawing.Image image, int width, int height)
		{
			// Shrinks only when the image exceeds the box, using the box side that matches the
			// image's longer side; smaller images keep their size. The result is centred on a
			// transparent canvas. Example: 400x200 into 128x128 gives scale 0.32, a 128x64 image,
			// left 0 and top 32.
			float imgScale = 1;
			int imgWidth, imgHeight;
			if (image.Width > width || image.Height > height)
			{
				if (image.Width > image.Height)
					imgScale = (float)width / image.Width;
				else
					imgScale = (float)height / image.Height;

				imgWidth =(int)( imgScale * image.Width);
				imgHeight = (int)(imgScale * image.Height);
			}
			else
			{
				imgWidth = image.Width;
				imgHeight = image.Height;
			}

			int left = width/2 - (imgWidth/2);
			int top = height/2 - (imgHeight/2);

			System.Drawing.Image newImage = new Bitmap(width, height); 

			Graphics graphics = Graphics.FromImage(newImage);
			graphics.Clear(Color.Transparent);

			graphics.DrawImage(image, new Rectangle(left, top, imgWidth, imgHeight), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);

			graphics.Dispose();

			return newImage;
		}


		/// <summary>
		/// 刷新
		/// </summary>
		public override void Refresh()
		{
			base.Refresh ();
		}

		/// <summary>
		/// 图片加载线程
		/// </summary>
		public void ImageLoadingThread()
		{
			// Runs on the worker thread. A file that fails to open ends the whole loop, so it and
			// every later item keep no thumbnail.
			foreach (ListViewItem item in _loadItems)
			{
				ImageListViewItem imageItem = item.Tag as ImageListViewItem;

				Image image = null;

				try
				{
					image = Image.FromFile(imageItem.FilePath);

					//wmf格式先转换成bmp,否则在框架内加载成功，但是获取image.Width会出异常
					if (image.RawFormat.Guid == ImageFormat.Wmf.Guid)
					{
						MemoryStream ms = new MemoryStream();

						image.Save(ms, ImageFormat.Bmp);
						image.Dispose();
						
						image = Image.FromStream(ms);
					}
				}
				catch
				{
					break;
				}

				// The thumbnail is built on the worker. BeginInvoke does not wait, so the worker
				// moves on while the UI thread adds it. The callback checks that the item still
				// belongs to the list, because a reload may have cleared the list before the
				// callback runs.
				Image thumb = Build_ThumbnailImage(image, ImageSize.Width, ImageSize.Height);
				MethodInvoker addThumb = delegate
				{
					if (!this.IsDisposed && item.ListView == this.listView1)
						item.ImageIndex = imageList1.Images.Add(thumb, Color.Transparent);
				};
				if (this.InvokeRequired)
					this.BeginInvoke(addThumb);
				else
					addThumb();

				// The thumbnail is a separate bitmap, so the source can be released at once.
				image.Dispose();

				if (this._exitThread == true)
					break;
			}
		}
		#endregion

		#region events
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			// Raises the double-click as the control's own, which the dialog uses to confirm.
			this.OnDoubleClick(EventArgs.Empty);
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.SelectChanged != null)
			{
				this.SelectChanged(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
