/*
 * Shows the duplicate-name question set through SetErrorMessage, with five buttons in one row.
 * Each button closes the form with its own DialogResult, and the caller reads that result as the
 * choice. Texts come from RedrawAllContent's language table.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Vallera.AnalyseRPFile
{
	/// <summary>
	/// Asks what to do with an imported record whose name is already in the list: Yes replaces
	/// it, OK replaces this and every later one, No adds it, Abort adds this and every later one,
	/// Cancel skips it.
	/// </summary>
	public class ErrorMessageBox : DevExpress.XtraEditors.XtraForm,IRedrawAllContent
	{
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton ReplaceBT;
		private DevExpress.XtraEditors.SimpleButton ReplaceAllBT;
		private DevExpress.XtraEditors.SimpleButton AddBT;
		private DevExpress.XtraEditors.SimpleButton AddAllBT;
		private DevExpress.XtraEditors.SimpleButton CancelBT;

		public ErrorMessageBox()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.ReplaceBT = NewButton(DialogResult.Yes,0);
			this.ReplaceAllBT = NewButton(DialogResult.OK,1);
			this.AddBT = NewButton(DialogResult.No,2);
			this.AddAllBT = NewButton(DialogResult.Abort,3);
			this.CancelBT = NewButton(DialogResult.Cancel,4);
			this.SuspendLayout();
			this.labelControl1.Location = new System.Drawing.Point(12, 16);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(476, 40);
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.CancelBT;
			this.ClientSize = new System.Drawing.Size(500, 110);
			this.Controls.AddRange(new Control[] {this.labelControl1,this.ReplaceBT,this.ReplaceAllBT,this.AddBT,this.AddAllBT,this.CancelBT});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.SimpleButton NewButton(DialogResult result,int position)
		{
			DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
			button.DialogResult = result;
			// Buttons 0 to 4 start at x 12, 109, 206, 303 and 400, with 7 pixels between them; the
			// last ends at 490, inside the 500-wide window.
			button.Location = new System.Drawing.Point(12 + position * 97, 70);
			button.Size = new System.Drawing.Size(90, 26);
			// Tab order follows the buttons from left to right.
			button.TabIndex = position;
			return button;
		}

		/// <summary>
		/// The question shown above the buttons.
		/// </summary>
		public string SetErrorMessage
		{
			set{ this.labelControl1.Text = value; }
		}

		public void RedrawAllContent(string Language)
		{
			ResourceManager rm = new ResourceManager("Vallera.AnalyseRPFile.Resource." + Language,GetType().Assembly);
			this.ReplaceBT.Text = rm.GetString("Replace");
			this.ReplaceAllBT.Text = rm.GetString("ReplaceAll");
			this.AddBT.Text = rm.GetString("Add");
			this.AddAllBT.Text = rm.GetString("AddAll");
			this.CancelBT.Text = rm.GetString("Cancel");
		}
	}
}
