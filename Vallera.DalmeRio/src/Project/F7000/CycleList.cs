/*
 * Shows a resizable dialog that hosts a CycleGrid and passes each toolbar button's click to one of
 * the grid's operations. Cut runs Copy and then Delete. The dialog's size is kept in static fields
 * that all instances share: closing the dialog saves its size, and the constructor applies it to
 * the next instance. The project constructor gives the grid its project and then calls
 * RedrawAllContent, which loads localized button texts and applies the configured font family to
 * the whole control tree. LogOutStructural writes a leading Int32 and three fields to a binary
 * stream and reads them back in the same order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Project.F7000
{
	public class CycleList : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
	{
        private const string resNameSpace = "Vallera.DalmeRio.Project.Manager.VariableManager.CycleTimeUI.Resource.";
        /// <summary>
        /// Zero means no CycleList has been closed yet. These fields are static, so the size saved
        /// by one instance carries over to the next.
        /// </summary>
        private static int _dialogWidth = 0;
		private static int _dialogHeight = 0;
		private DevExpress.XtraEditors.SimpleButton new_sb;
        private DevExpress.XtraEditors.SimpleButton edit_sb;
        private DevExpress.XtraEditors.SimpleButton del_sb;
        private DevExpress.XtraEditors.SimpleButton copy_sb;
        private DevExpress.XtraEditors.SimpleButton past_sb;
        private DevExpress.XtraEditors.SimpleButton cut_sb;
        private CycleGrid cycleGrid1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CycleList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The first instance records the designer size. Later instances take the size saved
            // when the last dialog closed, so one closed at 800x500 reopens at 800x500.
            if (_dialogWidth == 0)
            {
                _dialogWidth = this.Width;
                _dialogHeight = this.Height;
            }
            else
            {
                this.Width = _dialogWidth;
                this.Height = _dialogHeight;
            }
		}

        public CycleList(IProject project)
            : this()
        {
            // The project is set before RedrawAllContent so the grid already has it when the texts
            // and fonts are refreshed.
            this.cycleGrid1.Project = project;

            RedrawAllContent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.new_sb = new DevExpress.XtraEditors.SimpleButton();
            this.edit_sb = new DevExpress.XtraEditors.SimpleButton();
            this.del_sb = new DevExpress.XtraEditors.SimpleButton();
            this.copy_sb = new DevExpress.XtraEditors.SimpleButton();
            this.past_sb = new DevExpress.XtraEditors.SimpleButton();
            this.cut_sb = new DevExpress.XtraEditors.SimpleButton();
            this.cycleGrid1 = new CycleGrid();
            this.SuspendLayout();
            // 
            // new_sb
            // 
            this.new_sb.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.new_sb.Appearance.Options.UseFont = true;
            this.new_sb.Location = new System.Drawing.Point(10, 10);
            this.new_sb.Name = "new_sb";
            this.new_sb.Size = new System.Drawing.Size(80, 25);
            this.new_sb.TabIndex = 1;
            this.new_sb.Text = "New";
            this.new_sb.Click += new System.EventHandler(this.new_sb_Click);
            // 
            // edit_sb
            // 
            this.edit_sb.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.edit_sb.Appearance.Options.UseFont = true;
            this.edit_sb.Location = new System.Drawing.Point(95, 10);
            this.edit_sb.Name = "edit_sb";
            this.edit_sb.Size = new System.Drawing.Size(80, 25);
            this.edit_sb.TabIndex = 2;
            this.edit_sb.Text = "Edit";
            this.edit_sb.Click += new System.EventHandler(this.edit_sb_Click);
            // 
            // del_sb
            // 
            this.del_sb.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.del_sb.Appearance.Options.UseFont = true;
            this.del_sb.Location = new System.Drawing.Point(180, 10);
            this.del_sb.Name = "del_sb";
            this.del_sb.Size = new System.Drawing.Size(80, 25);
            this.del_sb.TabIndex = 3;
            this.del_sb.Text = "Delete";
            this.del_sb.Click += new System.EventHandler(this.del_sb_Click);
            // 
            // copy_sb
            // 
            this.copy_sb.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.copy_sb.Appearance.Options.UseFont = true;
            this.copy_sb.Location = new System.Drawing.Point(265, 10);
            this.copy_sb.Name = "copy_sb";
            this.copy_sb.Size = new System.Drawing.Size(79, 25);
            this.copy_sb.TabIndex = 5;
            this.copy_sb.Text = "Copy";
            this.copy_sb.Click += new System.EventHandler(this.copy_sb_Click);
            // 
            // past_sb
            // 
            this.past_sb.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.past_sb.Appearance.Options.UseFont = true;
            this.past_sb.Location = new System.Drawing.Point(434, 10);
            this.past_sb.Name = "past_sb";
            this.past_sb.Size = new System.Drawing.Size(81, 25);
            this.past_sb.TabIndex = 6;
            this.past_sb.Text = "Past";
            this.past_sb.Click += new System.EventHandler(this.past_sb_Click);
            // 
            // cut_sb
            // 
            this.cut_sb.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.cut_sb.Appearance.Options.UseFont = true;
            this.cut_sb.Location = new System.Drawing.Point(350, 10);
            this.cut_sb.Name = "cut_sb";
            this.cut_sb.Size = new System.Drawing.Size(80, 25);
            this.cut_sb.TabIndex = 4;
            this.cut_sb.Text = "Cut";
            this.cut_sb.Click += new System.EventHandler(this.cut_sb_Click);
            // 
            // cycleGrid1
            // 
            this.cycleGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cycleGrid1.Location = new System.Drawing.Point(5, 40);
            this.cycleGrid1.Name = "cycleGrid1";
            this.cycleGrid1.Project = null;
            this.cycleGrid1.Size = new System.Drawing.Size(619, 305);
            this.cycleGrid1.TabIndex = 7;
            // 
            // CycleList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(626, 358);
            this.Controls.Add(this.cycleGrid1);
            this.Controls.Add(this.past_sb);
            this.Controls.Add(this.copy_sb);
            this.Controls.Add(this.cut_sb);
            this.Controls.Add(this.del_sb);
            this.Controls.Add(this.edit_sb);
            this.Controls.Add(this.new_sb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(642, 393);
            this.Name = "CycleList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cycle List";
            this.Load += new System.EventHandler(this.CycleList_Load);
            this.Closed += new System.EventHandler(this.CycleList_Closed);
            this.ResumeLayout(false);

            
		}
        #endregion

        #region IRedrawAllContent 成員
        public void RedrawAllContent()
        {
            IPropertyService properSrv = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource base name ends with the workbench's UI language, so each language reads
            // its own resource set from this assembly.
            string resFullNameSpace = resNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager res = new System.Resources.ResourceManager(resFullNameSpace, this.GetType().Assembly);

            this.Text = res.GetString("CTL_TITLE");
            this.new_sb.Text = res.GetString("NEW");
            this.edit_sb.Text = res.GetString("EDIT");
            this.del_sb.Text = res.GetString("DELETE");
            this.copy_sb.Text = res.GetString("COPY");
            this.past_sb.Text = res.GetString("PAST");
            this.cut_sb.Text = res.GetString("CUT");


            // Only the font family comes from the SystemFontName property, with Tahoma as the
            // default. The form's current size is kept.
            this.Font = new Font((string)properSrv.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
            UpdateAllFont(this.Controls);
        }
        private void UpdateAllFont(Control.ControlCollection list)
        {
            foreach (Control ct in list)
            {
                // Font.Equals compares name, size and style. A control whose font already matches
                // shares the form's Font. Any other control gets the form's family at its own
                // size, and only that family and size carry over.
                if (ct.Font.Equals(this.Font))
                    ct.Font = this.Font;
                else
                    ct.Font = new Font(this.Font.Name, ct.Font.Size);

                // Recursion reaches controls nested inside containers, at any depth.
                if (ct.Controls.Count > 0)
                    UpdateAllFont(ct.Controls);
            }
        }
        #endregion

        private void CycleList_Closed(object sender, System.EventArgs e)
        {
            // Saving the size here lets the constructor of the next CycleList reopen at this size.
            _dialogWidth = this.Width;
            _dialogHeight = this.Height;
        }

        private void new_sb_Click(object sender, System.EventArgs e)
        {
            this.cycleGrid1.New();
        }

        private void edit_sb_Click(object sender, System.EventArgs e)
        {
            this.cycleGrid1.Edit();
        }

        private void del_sb_Click(object sender, System.EventArgs e)
        {
            this.cycleGrid1.Delete();
        }

        private void copy_sb_Click(object sender, System.EventArgs e)
        {
            this.cycleGrid1.Copy();
        }

        private void past_sb_Click(object sender, System.EventArgs e)
        {
            this.cycleGrid1.Past();
        }

        private void gridControl1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                this.cycleGrid1.Delete();
            else if (e.KeyCode == System.Windows.Forms.Keys.C && e.Control)
                this.cycleGrid1.Copy();
            else if (e.KeyCode == System.Windows.Forms.Keys.V && e.Control)
                this.cycleGrid1.Past();
            else if (e.KeyCode == System.Windows.Forms.Keys.X && e.Control)
            {
                this.cycleGrid1.Copy();
                this.cycleGrid1.Delete();
            }
        }

        private void cut_sb_Click(object sender, System.EventArgs e)
        {
            // Copy runs before Delete, so the rows are copied before they are removed.
            this.cycleGrid1.Copy();
            this.cycleGrid1.Delete();
        }

        private void CycleList_Load(object sender, System.EventArgs e)
        {
        }

        
    }

    public class LogOutStructural
    {
        public int Time;
        public bool IsJumpPage;
        public int JumpPage;
        public LogOutStructural()
        {
        }
        /// <summary>
        /// The record is a leading Int32 of 2000, then Time (Int32), IsJumpPage (one byte, as
        /// BinaryWriter writes a bool) and JumpPage (Int32), 13 bytes in all.
        /// </summary>
        public void SaveToStream(System.IO.BinaryWriter writer)
        {
            writer.Write(2000);
            writer.Write(this.Time);
            writer.Write(this.IsJumpPage);
            writer.Write(this.JumpPage);
        }
        public void LoadFromStream(System.IO.BinaryReader reader)
        {
            // Reads must follow the write order exactly. The leading Int32 is consumed first so
            // the three fields line up.
            Int32 version = reader.ReadInt32();
            this.Time = reader.ReadInt32();
            this.IsJumpPage = reader.ReadBoolean();
            this.JumpPage = reader.ReadInt32();
        }
    }
}
