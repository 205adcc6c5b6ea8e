/*
 * Shows a modal picker for a dial's shape and turns the picked image into a start angle and a
 * sweep angle. The constructor loads localized labels. The caller then sets Component, which fills
 * the list from the full-circle or the semicircle image list. Confirming the choice, by
 * double-click or the Yes button, sets StartAngle and SlantAngle, ends the dialog with OK, and
 * closes it. The caller should read the angles only after an OK result.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
    public class MeterStyle : Form, IRedrawAllContent
    {
        /// <summary>
        /// The current UI language name is appended to this base name to select the resource set.
        /// </summary>
        const string ResourceSpace = "Vallera.DalmeRio.Component.SF_CircleDial.Resource.";

		private System.Windows.Forms.ListView PictureListView;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button No_button;
		private System.Windows.Forms.Button Yes_button;
		private System.Windows.Forms.ImageList SemicircleIL;
		private System.Windows.Forms.ImageList CircleIL;
		private System.Windows.Forms.ToolTip toolTip1;

		private System.ComponentModel.IContainer components;

		private BaseComponent _source;
		/// <summary>
		/// Both angles stay 0 until a choice is confirmed.
		/// </summary>
		private int _StartAngle;
		private int _SlantAngle;

		// Default Value
		private string[] Circle = { "360度圓", "270度圓(1)", "270度圓(2)" };
		private string[] Semicircle = { "180度圓", "120度圓" };

		public MeterStyle()
		{
			InitializeComponent();

			RedrawAllContent();
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MeterStyle));
			this.PictureListView = new System.Windows.Forms.ListView();
			this.CircleIL = new System.Windows.Forms.ImageList(this.components);
			this.SemicircleIL = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.No_button = new System.Windows.Forms.Button();
			this.Yes_button = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// PictureListView
			// 
			this.PictureListView.BackColor = System.Drawing.SystemColors.Window;
			this.PictureListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PictureListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PictureListView.LargeImageList = this.CircleIL;
			this.PictureListView.Location = new System.Drawing.Point(0, 0);
			this.PictureListView.MultiSelect = false;
			this.PictureListView.Name = "PictureListView";
			this.PictureListView.Size = new System.Drawing.Size(288, 276);
			this.PictureListView.TabIndex = 0;
			this.PictureListView.DoubleClick += new System.EventHandler(this.PictureListView_DoubleClick);
			// 
			// CircleIL
			// 
			this.CircleIL.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.CircleIL.ImageSize = new System.Drawing.Size(100, 100);
			this.CircleIL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CircleIL.ImageStream")));
			this.CircleIL.TransparentColor =  System.Drawing.Color.Transparent;
			// 
			// SemicircleIL
			// 
			this.SemicircleIL.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.SemicircleIL.ImageSize = new System.Drawing.Size(100, 50);
			this.SemicircleIL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SemicircleIL.ImageStream")));
			this.SemicircleIL.TransparentColor =  System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.BackColor =  System.Drawing.Color.FromArgb(( (System.Byte)(224)), ( (System.Byte)(224)), ( (System.Byte)(224)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.No_button);
			this.panel1.Controls.Add(this.Yes_button);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 276);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(288, 32);
			this.panel1.TabIndex = 2;
			// 
			// No_button
			// 
			this.No_button.Anchor =  ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.No_button.BackColor =  System.Drawing.Color.Transparent;
			this.No_button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.No_button.Image =  ((System.Drawing.Image)(resources.GetObject("No_button.Image")));
			this.No_button.Location = new System.Drawing.Point(256, 3);
			this.No_button.Name = "No_button";
			this.No_button.Size = new System.Drawing.Size(24, 24);
			this.No_button.TabIndex = 14;
			this.No_button.Click += new System.EventHandler(No_button_Click);
			// 
			// Yes_button
			// 
			this.Yes_button.Anchor =  ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.Yes_button.BackColor =  System.Drawing.Color.Transparent;
			this.Yes_button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Yes_button.Image =  ((System.Drawing.Image)(resources.GetObject("Yes_button.Image")));
			this.Yes_button.Location = new System.Drawing.Point(8, 3);
			this.Yes_button.Name = "Yes_button";
			this.Yes_button.Size = new System.Drawing.Size(24, 24);
			this.Yes_button.TabIndex = 13;
			this.Yes_button.Click += new System.EventHandler(this.Yes_button_Click);
			// 
			// MeterStyle
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(288, 308);
			this.ControlBox = false;
			this.Controls.Add(this.PictureListView);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "MeterStyle";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MeterStyle";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A null value leaves the list as it was. Any component other than SF_FullCircleDial gets
		/// the semicircle images.
		/// </summary>
		public BaseComponent Component
		{
			set 
			{
				_source = value; 

				if (_source != null)
				{
					if (_source is SF_FullCircleDial)
					{
						PictureListView.LargeImageList = CircleIL;
						SetListViewItem(CircleIL, Circle);
					}
					else
					{
						PictureListView.LargeImageList = SemicircleIL;
						SetListViewItem(SemicircleIL, Semicircle);
					}
				}
			}
		}

		public int StartAngle
		{
			get {	return _StartAngle;	}
		}

		public int SlantAngle
		{
			get {	return _SlantAngle;	}
		}

		/// <summary>
		/// Maps a list position to a fixed angle pair; for example, position 1 on a full circle
		/// gives start 315 and sweep 270. A position with no case keeps the earlier values.
		/// </summary>
		private void SetAngle(int index)
		{
			if (_source is SF_FullCircleDial)
			{
				switch (index)
				{
					case 0:
						_StartAngle = 90;
						_SlantAngle = 360;
						break;

					case 1:
						_StartAngle = 315;
						_SlantAngle = 270;
						break;

					case 2:
						_StartAngle = 0;
						_SlantAngle = 270;
						break;
				}
			}
			else
			{
				switch (index)
				{
					case 0:
						_StartAngle = 0;
						_SlantAngle = 180;
						break;

					case 1:
						_StartAngle = 30;
						_SlantAngle = 120;
						break;
				}
			}
		}

		/// <summary>
		/// Loops over the image count, so text needs at least that many entries, or indexing
		/// throws.
		/// </summary>
		private void SetListViewItem(ImageList source, string[] text)
		{
			PictureListView.Items.Clear();
			for( int i = 0; i < source.Images.Count; i++)
			{
				ListViewItem item= new ListViewItem();
				item.ImageIndex = i;
				item.Text = text[i];
				PictureListView.Items.Add(item);
			}
		}

		private void PictureListView_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click with nothing selected is ignored, and the dialog stays open.
			if (PictureListView.SelectedItems.Count == 0)
				return;

			SetAngle(PictureListView.SelectedItems[0].Index);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Yes_button_Click(object sender, System.EventArgs e)
		{
			if (PictureListView.SelectedItems.Count == 0)
				return;

			SetAngle(PictureListView.SelectedItems[0].Index);
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Leaves the angles untouched, so the caller sees only Cancel.
		/// </summary>
		private void No_button_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");

			// The resources are looked up in this form's own assembly.
			string resourceSpace = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(resourceSpace, this.GetType().Assembly);

			this.Text = rm.GetString("MeterStyle");
			toolTip1.SetToolTip( Yes_button, rm.GetString("Yes"));
			toolTip1.SetToolTip( No_button, rm.GetString("No"));

			string firstLabel;
			// Each label is the angle number plus the localized "degree" word; the list shows the
			// new labels only after Component is set again.
			firstLabel = "360" + rm.GetString("degree");
			string secondLabel = "270" + rm.GetString("degree") + "(1)";
			string thirdLabel = "270" + rm.GetString("degree") + "(2)";
			Circle = new string[] {firstLabel, secondLabel, thirdLabel};

			firstLabel = "180" + rm.GetString("degree");
			secondLabel = "120" + rm.GetString("degree");
			Semicircle = new string[] {firstLabel, secondLabel};
		}
    }
}
