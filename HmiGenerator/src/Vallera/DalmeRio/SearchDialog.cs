/*
 * Defines a modal search dialog. The user enters a target text and picks a type and a range, and
 * the dialog passes a SearchArgument to the current project's Search. Recent search texts are kept
 * in a static list shared by every dialog instance, newest first, and loaded into the combo box
 * when a dialog is built. On every layout pass the dialog reloads its captions, its messages and
 * the font family from language resources. This layout pass must run before OK, because the
 * empty-input warning reads _messageText.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using System.Text;
using System.Drawing;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using System.Collections;


namespace Vallera.DalmeRio
{
	/// <summary>
	/// Implements IRedrawAllContent, so its language-dependent text is rebuilt in RedrawAllContent.
	/// </summary>
	public class SearchDialog : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
	{
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.RadioButton radioButton5;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraEditors.SpinEdit spinEdit1;
		private System.ComponentModel.Container components;
		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when called with disposing true are the managed components released.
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
		/// 此為設計工具支援所必須之方法 - 請以程式碼編輯器
		/// 開啟此方法之內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.SuspendLayout();
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            ((System.Windows.Forms.Control)(this.labelControl1)).Location = new System.Drawing.Point(4, 4);
            this.labelControl1.Name = "labelControl1";
            ((System.Windows.Forms.Control)(this.labelControl1)).Size = new System.Drawing.Size(88, 20);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "尋找目標";
            ((System.Windows.Forms.Control)(this.groupControl1)).Controls.Add((System.Windows.Forms.Control)(this.radioButton2));
            ((System.Windows.Forms.Control)(this.groupControl1)).Controls.Add((System.Windows.Forms.Control)(this.radioButton1));
            ((System.Windows.Forms.Control)(this.groupControl1)).Location = new System.Drawing.Point(4, 28);
            this.groupControl1.Name = "groupControl1";
            ((System.Windows.Forms.Control)(this.groupControl1)).Size = new System.Drawing.Size(148, 104);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "類型";
            ((System.Windows.Forms.Control)(this.radioButton2)).Location = new System.Drawing.Point(6, 68);
            this.radioButton2.Name = "radioButton2";
            ((System.Windows.Forms.Control)(this.radioButton2)).Size = new System.Drawing.Size(138, 32);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "變量";
            this.radioButton1.Checked = true;
            ((System.Windows.Forms.Control)(this.radioButton1)).Location = new System.Drawing.Point(8, 24);
            this.radioButton1.Name = "radioButton1";
            ((System.Windows.Forms.Control)(this.radioButton1)).Size = new System.Drawing.Size(136, 36);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "畫面/元件";
            ((System.Windows.Forms.Control)(this.groupControl2)).Controls.Add((System.Windows.Forms.Control)(this.spinEdit1));
            ((System.Windows.Forms.Control)(this.groupControl2)).Controls.Add((System.Windows.Forms.Control)(this.radioButton5));
            ((System.Windows.Forms.Control)(this.groupControl2)).Controls.Add((System.Windows.Forms.Control)(this.radioButton3));
            ((System.Windows.Forms.Control)(this.groupControl2)).Controls.Add((System.Windows.Forms.Control)(this.radioButton4));
            ((System.Windows.Forms.Control)(this.groupControl2)).Location = new System.Drawing.Point(156, 28);
            this.groupControl2.Name = "groupControl2";
            ((System.Windows.Forms.Control)(this.groupControl2)).Size = new System.Drawing.Size(176, 104);
            this.groupControl2.TabIndex = 3;
            this.groupControl2.Text = "範圍";
            DevExpress.XtraEditors.SpinEdit spinedit = this.spinEdit1;
            int[] valueBits = new int[4];
            valueBits[0] = 1;
            ((DevExpress.XtraEditors.BaseEdit)(spinedit)).EditValue = new decimal(valueBits);
            ((System.Windows.Forms.Control)(this.spinEdit1)).Enabled = false;
            ((System.Windows.Forms.Control)(this.spinEdit1)).Location = new System.Drawing.Point(100, 24);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEdit1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.spinEdit1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEdit1.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.spinEdit1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            DevExpress.XtraEditors.Controls.EditorButtonCollection editorbuttoncollection = this.spinEdit1.Properties.Buttons;
            DevExpress.XtraEditors.Controls.EditorButton[] editorbutton = new DevExpress.XtraEditors.Controls.EditorButton[1];
            editorbutton[0] = new DevExpress.XtraEditors.Controls.EditorButton();
            editorbuttoncollection.AddRange(editorbutton);
            this.spinEdit1.Properties.Mask.EditMask = "d";
            DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryitemspinedit = this.spinEdit1.Properties;
            int[] maxValueBits = new int[4];
            maxValueBits[0] = 9999;
            repositoryitemspinedit.MaxValue = new decimal(maxValueBits);
            DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryitemspinedit1 = this.spinEdit1.Properties;
            int[] minValueBits = new int[4];
            minValueBits[0] = 1;
            repositoryitemspinedit1.MinValue = new decimal(minValueBits);
            this.spinEdit1.Properties.ValidateOnEnterKey = true;
            ((System.Windows.Forms.Control)(this.spinEdit1)).Size = new System.Drawing.Size(68, 20);
            this.spinEdit1.TabIndex = 5;
            ((System.Windows.Forms.Control)(this.radioButton5)).Location = new System.Drawing.Point(8, 72);
            this.radioButton5.Name = "radioButton5";
            ((System.Windows.Forms.Control)(this.radioButton5)).Size = new System.Drawing.Size(112, 24);
            this.radioButton5.TabIndex = 4;
            this.radioButton5.Text = "專案";
            this.radioButton3.Checked = true;
            ((System.Windows.Forms.Control)(this.radioButton3)).Location = new System.Drawing.Point(8, 48);
            this.radioButton3.Name = "radioButton3";
            ((System.Windows.Forms.Control)(this.radioButton3)).Size = new System.Drawing.Size(112, 24);
            this.radioButton3.TabIndex = 3;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "所有畫面";
            ((System.Windows.Forms.Control)(this.radioButton4)).Location = new System.Drawing.Point(8, 24);
            this.radioButton4.Name = "radioButton4";
            ((System.Windows.Forms.Control)(this.radioButton4)).Size = new System.Drawing.Size(92, 24);
            this.radioButton4.TabIndex = 2;
            this.radioButton4.Text = "畫面";
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            ((System.Windows.Forms.Control)(this.simpleButton1)).Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)(this.simpleButton1)).Location = new System.Drawing.Point(284, 172);
            this.simpleButton1.Name = "simpleButton1";
            ((System.Windows.Forms.Control)(this.simpleButton1)).Size = new System.Drawing.Size(64, 24);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Text = "取消";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            ((System.Windows.Forms.Control)(this.simpleButton2)).Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)(this.simpleButton2)).Location = new System.Drawing.Point(212, 172);
            this.simpleButton2.Name = "simpleButton2";
            ((System.Windows.Forms.Control)(this.simpleButton2)).Size = new System.Drawing.Size(64, 24);
            this.simpleButton2.TabIndex = 5;
            this.simpleButton2.Text = "確定";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            ((System.Windows.Forms.Control)(this.comboBoxEdit1)).Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)) | System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)(this.comboBoxEdit1)).Location = new System.Drawing.Point(100, 0);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.AutoComplete = false;
            this.comboBoxEdit1.Properties.AutoHeight = false;
            DevExpress.XtraEditors.Controls.EditorButtonCollection editorbuttoncollection1 = this.comboBoxEdit1.Properties.Buttons;
            DevExpress.XtraEditors.Controls.EditorButton[] editorbutton1 = new DevExpress.XtraEditors.Controls.EditorButton[1];
            editorbutton1[0] = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo);
            editorbuttoncollection1.AddRange(editorbutton1);
            ((System.Windows.Forms.Control)(this.comboBoxEdit1)).Size = new System.Drawing.Size(232, 24);
            this.comboBoxEdit1.TabIndex = 6;

            ((System.Windows.Forms.Control)(this.comboBoxEdit1)).KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxEdit1_KeyDown);

            ((System.Windows.Forms.Control)(this.xtraTabControl1)).Anchor = (System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)) | System.Windows.Forms.AnchorStyles.Left)| System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)(this.xtraTabControl1)).Location = new System.Drawing.Point(4, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            ((System.Windows.Forms.Control)(this.xtraTabControl1)).Size = new System.Drawing.Size(348, 168);
            this.xtraTabControl1.TabIndex = 7;
            DevExpress.XtraTab.XtraTabPageCollection xtratabpagecollection = this.xtraTabControl1.TabPages;
            DevExpress.XtraTab.XtraTabPage[] xtratabpagebound = new DevExpress.XtraTab.XtraTabPage[1];
            xtratabpagebound[0] = this.xtraTabPage1;
            xtratabpagecollection.AddRange(xtratabpagebound);
            this.xtraTabControl1.Text = "xtraTabControl1";
            ((System.Windows.Forms.Control)(this.xtraTabPage1)).Controls.Add((System.Windows.Forms.Control)(this.labelControl1));
            ((System.Windows.Forms.Control)(this.xtraTabPage1)).Controls.Add((System.Windows.Forms.Control)(this.groupControl2));
            ((System.Windows.Forms.Control)(this.xtraTabPage1)).Controls.Add((System.Windows.Forms.Control)(this.groupControl1));
            ((System.Windows.Forms.Control)(this.xtraTabPage1)).Controls.Add((System.Windows.Forms.Control)(this.comboBoxEdit1));
            this.xtraTabPage1.Name = "xtraTabPage1";
            ((System.Windows.Forms.Control)(this.xtraTabPage1)).Size = new System.Drawing.Size(339, 137);
            ((System.Windows.Forms.Control)(this.xtraTabPage1)).Text = "尋找";
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ((System.Windows.Forms.Control)(this)).ClientSize = new System.Drawing.Size(354, 203);
            this.ControlBox = false;
            ((System.Windows.Forms.Control.ControlCollection)(((System.Windows.Forms.Control)(this)).Controls)).Add((System.Windows.Forms.Control)(this.xtraTabControl1));
            ((System.Windows.Forms.Control.ControlCollection)(((System.Windows.Forms.Control)(this)).Controls)).Add((System.Windows.Forms.Control)(this.simpleButton2));
            ((System.Windows.Forms.Control.ControlCollection)(((System.Windows.Forms.Control)(this)).Controls)).Add((System.Windows.Forms.Control)(this.simpleButton1));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "尋找";
            this.TopMost = true;
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SearchDialog_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.Windows.Forms.Control)(this)).ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Index 0 holds the message-box caption and index 1 its body text for the empty-input
        /// warning. Both are filled by RedrawAllContent.
        /// </summary>
        string[] _messageText = new string[2];

        /// <summary>
        /// Static history of search texts, kept across dialog instances for the life of the
        /// process.
        /// </summary>
        private static ArrayList _textList = new ArrayList();

        public SearchDialog()
        {
            //
            // 此為 Windows Form 設計工具支援的必要項
            //
            InitializeComponent();

            // The combo box starts with the current history, newest entry on top.
            comboBoxEdit1.Properties.Items.AddRange(_textList);
        }

        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
            // With empty input, the dialog warns, returns focus to the combo box and stays open
            // without touching the history.
            if ((comboBoxEdit1.Text == null) || (comboBoxEdit1.Text == "")) 
            {
                XtraMessageBox.Show(this, _messageText[1], _messageText[0],	MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                comboBoxEdit1.Focus();
                return;
            }

            // Move-to-front: a repeated text is removed first so it appears only once. For
            // example, with ["b","a"], searching "a" gives ["a","b"].
            if (_textList.Contains(comboBoxEdit1.Text))
            {
                _textList.Remove(comboBoxEdit1.Text);
            }
            _textList.Insert(0, comboBoxEdit1.Text);
            // At most one item is added per click, so at most 51 entries exist here. Removing
            // index 50 drops the oldest and keeps the cap at 50.
            if (_textList.Count > 50) 
            {
                _textList.RemoveAt(50);
            }

			SearchType searchType;
			// The first radio button selects components. Any other choice means variables.
			if (radioButton1.Checked) 
			{
				searchType = SearchType.Component;
			}	
			else 
			{
				searchType = SearchType.Variable;
			}

			// pageNo stays 0 unless the single-screen range is chosen. In that case it comes from
			// the spin editor, which the designer limits to 1 to 9999 with a default of 1.
			int pageNo = 0;
			SearchRange searchRange;
			// radioButton4 is the single-screen option, radioButton3 (checked by default) covers
			// all screens, and otherwise radioButton5 selects the project.
			if (radioButton4.Checked) 
			{
				searchRange = SearchRange.CurrentDocument;
				pageNo = Convert.ToInt32( spinEdit1.Value );
			}
			else if (radioButton3.Checked) 
			{
				searchRange = SearchRange.AllDocument;
			}
			else 
			{
				searchRange = SearchRange.Project;
			}

            // With no project open, no search runs, yet the dialog still closes with OK.
            if (ps.CurrentProject != null) 
            {
                ps.CurrentProject.Search(new SearchArgument(searchType, searchRange, comboBoxEdit1.Text, pageNo));
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            Close();
        }

		/// <summary>
		/// The page number can be edited only while the single-screen range is selected.
		/// </summary>
		private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButton4.Checked) 
			{
				spinEdit1.Enabled = true;
			}
			else 
			{
				spinEdit1.Enabled = false;
			}
		}

		public void RedrawAllContent()
		{
			IPropertyService properties = (IPropertyService)ServiceManager.GetService("PropertyService");

			// The resource base name is suffixed with the workbench UI language, so each language
			// needs its own resource set in this assembly.
			string resourceString = "HmiGenerator.Dialogue.SerachDialog.Resource." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(resourceString, this.GetType().Assembly);

			this.Text = resources.GetString("Title");

			xtraTabPage1.Text =	resources.GetString("TableTitle");
			labelControl1.Text = resources.GetString("Target");

			groupControl1.Text = resources.GetString("Type");
			groupControl2.Text = resources.GetString("Range");

			radioButton1.Text = resources.GetString("Radio1");
			radioButton2.Text = resources.GetString("Radio2");
			// Keys Radio3 to Radio5 follow the buttons' top-to-bottom order (radioButton4,
			// radioButton3, radioButton5), not their field names.
			radioButton4.Text = resources.GetString("Radio3");
			radioButton3.Text = resources.GetString("Radio4");
			radioButton5.Text = resources.GetString("Radio5");

			simpleButton2.Text =resources.GetString("OK");
			simpleButton1.Text =resources.GetString("Cancel");

			_messageText[0] = resources.GetString("Message_0");
			_messageText[1] = resources.GetString("Message_1");

			// The family comes from the "SystemFontName" property, falling back to "Tahoma". The
			// size is the form's current font size.
			Font newFont = new Font((string)properties.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
            UpdateAllFont(this.Controls, newFont);
		}

        /// <summary>
        /// 遞迴式的更新每個控制項的字型
        /// </summary>
        /// <param name="list"></param>
        /// <param name="font"></param>
        private void UpdateAllFont(Control.ControlCollection list, Font font)
        {
            // Each control keeps its own font size but takes the new family. Children are handled
            // recursively, so controls nested in group boxes and tab pages change too.
            foreach (Control c in list)
            {
                if (c.Font.Equals(font))
                {
                    c.Font = font;
                }
                else
                {
                    c.Font = new System.Drawing.Font(font.Name, c.Font.Size);
                }

                if (c.Controls.Count > 0)
                {
                    UpdateAllFont(c.Controls, font);
                }
            } 
        }

        private void comboBoxEdit1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Pressing Enter in the search box acts like clicking OK.
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                simpleButton2.PerformClick();
            }  
        }

        private void SearchDialog_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            // Runs on every layout pass. It reloads text and fonts, focuses the search box and
            // selects its text so typing replaces the last search.
            RedrawAllContent();
            ActiveControl = comboBoxEdit1;
            comboBoxEdit1.SelectAll();
        }
	}
}
