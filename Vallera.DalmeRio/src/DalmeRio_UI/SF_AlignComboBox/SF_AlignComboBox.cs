/*
 * Wraps an alignment picker in a drop-down editor: the popup panel hosts the alignment control,
 * and the editor's text shows the chosen alignment as a label such as "Top-Left". The alignment is
 * stored only in the alignment control, and Value reads and writes it there. Clicking a cell in
 * the popup and setting Value both refresh the text and raise ValueChanged, so listeners get the
 * same event from either path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace DalmeRio_UI.SF_AlignComboBox
{
	public class SF_AlignComboBox : DevExpress.XtraEditors.XtraUserControl
	{
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
		private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit1;
		private DevExpress.Tutorials.Controls.AlignmentControl alignmentControl1;

		#region Events
		public event EventHandler ValueChanged;
		#endregion
		
		#region Properties
		public ContentAlignment Value
		{
			get { return alignmentControl1.Alignment; }
			set
			{
				// Assigning the alignment that is already set does nothing and raises no event.
				if (alignmentControl1.Alignment == value)
					return;
				alignmentControl1.Alignment = value;
				UpdateText();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		/// <summary>
		/// UpdateText is not run here, so the editor shows no alignment label until the alignment
		/// first changes.
		/// </summary>
		public SF_AlignComboBox()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
			this.alignmentControl1 = new DevExpress.Tutorials.Controls.AlignmentControl();
			this.popupContainerEdit1 = new DevExpress.XtraEditors.PopupContainerEdit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
			this.popupContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// popupContainerControl1
			// 
			this.popupContainerControl1.Controls.Add(this.alignmentControl1);
			this.popupContainerControl1.Location = new System.Drawing.Point(112, 40);
			this.popupContainerControl1.Name = "popupContainerControl1";
			this.popupContainerControl1.Size = new System.Drawing.Size(120, 112);
			this.popupContainerControl1.TabIndex = 0;
			this.popupContainerControl1.Text = "popupContainerControl1";
			// 
			// alignmentControl1
			// 
			this.alignmentControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alignmentControl1.Location = new System.Drawing.Point(0, 0);
			this.alignmentControl1.Name = "alignmentControl1";
			this.alignmentControl1.Size = new System.Drawing.Size(120, 112);
			this.alignmentControl1.TabIndex = 0;
			this.alignmentControl1.AlignmentChanged += new System.EventHandler(this.alignmentControl1_AlignmentChanged);
			// 
			// popupContainerEdit1
			// 
			this.popupContainerEdit1.Location = new System.Drawing.Point(0, 0);
			this.popupContainerEdit1.Name = "popupContainerEdit1";
			this.popupContainerEdit1.Properties.AutoHeight = false;
			this.popupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.popupContainerEdit1.Properties.PopupControl = this.popupContainerControl1;
			this.popupContainerEdit1.Properties.ShowPopupCloseButton = false;
			this.popupContainerEdit1.Properties.EditValueChanged += new System.EventHandler(this.popupContainerEdit1_Properties_EditValueChanged);
			this.popupContainerEdit1.Properties.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.popupContainerEdit1_Properties_CloseUp);
			this.popupContainerEdit1.Properties.Popup += new System.EventHandler(this.popupContainerEdit1_Properties_Popup);
			this.popupContainerEdit1.Size = new System.Drawing.Size(344, 32);
			this.popupContainerEdit1.TabIndex = 1;
			// 
			// SF_AlignComboBox
			// 
			this.Controls.Add(this.popupContainerEdit1);
			this.Controls.Add(this.popupContainerControl1);
			this.Name = "SF_AlignComboBox";
			this.Size = new System.Drawing.Size(400, 168);
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
			this.popupContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Updates text in popupContainerEdit
		private void UpdateText()
		{
			// Only the nine single-position values have labels; any other value leaves the current
			// text in place.
			switch (alignmentControl1.Alignment)
			{
				case ContentAlignment.TopLeft:
					popupContainerEdit1.Text = "Top-Left";
					break;
				case ContentAlignment.TopCenter:
					popupContainerEdit1.Text = "Top-Center";
					break;
				case ContentAlignment.TopRight:
					popupContainerEdit1.Text = "Top-Right";
					break;
				case ContentAlignment.MiddleLeft:
					popupContainerEdit1.Text = "Middle-Left";
					break;
				case ContentAlignment.MiddleCenter:
					popupContainerEdit1.Text = "Middle-Center";
					break;
				case ContentAlignment.MiddleRight:
					popupContainerEdit1.Text = "Middle-Right";
					break;
				case ContentAlignment.BottomLeft:
					popupContainerEdit1.Text = "Bottom-Left";
					break;
				case ContentAlignment.BottomCenter:
					popupContainerEdit1.Text = "Bottom-Center";
					break;
				case ContentAlignment.BottomRight:
					popupContainerEdit1.Text = "Bottom-Right";
					break;
			}
		}
		#endregion

		#region Common events
		protected override void OnResize(System.EventArgs e)
		{
			// Resizes popupContainerEdit
			popupContainerEdit1.Size = Size;

			base.OnResize (e);
		}

		/// <summary>
		/// Runs when the user picks a cell in the popup, and repeats the Value setter's text
		/// refresh and event.
		/// </summary>
		private void alignmentControl1_AlignmentChanged(object sender, System.EventArgs e)
		{
			UpdateText();
			// Bubble event
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Any change to the editor's value, including typed text, is replaced with the label of
		/// the current alignment.
		/// </summary>
		private void popupContainerEdit1_Properties_EditValueChanged(object sender, System.EventArgs e)
		{
			UpdateText();
		}

		private void popupContainerEdit1_Properties_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
		{
		}

		private void popupContainerEdit1_Properties_Popup(object sender, System.EventArgs e)
		{
		}
		#endregion // Common events
	}
}
