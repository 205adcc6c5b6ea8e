/*
 * Shows and edits an SF_DropDownList component's settings: its read, write and notify variables,
 * its state format, its item count, its font per language and its list and selection colors.
 * DataSource binds the component, the design surface and the project's LanguageChanged event.
 * UpdateData copies the component's values into the editors. Every editor handler writes its value
 * back to the component and calls DesignerHost.OnProjectChange when a host exists. The font and
 * list background handlers also redraw the surface. RedrawAllContent relabels the groups and
 * labels from resources for the current UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using System.Resources;


namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_DropDownListGeneral에 대한 요약 설명입니다.
	/// </summary>
	public class View_DropDownListGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		#region Resource 공간설정...
		// 리소스 공간...
		const string ResourceSpace = "Vallera.DalmeRio.Component.SF_DropDownList.Resource.";
		#endregion

		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private Common.FontControl fontControl1;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		/// <summary>
		/// Limited to 1 through 16 by its MinValue and MaxValue; its value is stored as
		/// PropDropDownList.ListCount.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit ItemCountNUD;
		/// <summary>
		/// Items are Boolean, Bit Index and Value in that order, and the selected index is the
		/// StateFormat value minus one.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit FormatCB;
		/// <summary>
		/// Accepts float variables but not strings or arrays, unlike the read and write pickers,
		/// which also exclude floats.
		/// </summary>
		private Vallera.DalmeRio.VarComboBox NoticeVarCB;
		private Vallera.DalmeRio.UI.ColorButtonEx SelectBackColorCB;
		private Vallera.DalmeRio.UI.ColorButtonEx SelectForeColorCB;
		/// <summary>
		/// Edits the list background color (ListBackColor), separate from the two selection colors
		/// in the Select group.
		/// </summary>
		private Vallera.DalmeRio.UI.ColorButtonEx ObjectBackColor;
		private Vallera.DalmeRio.VarComboBox ReadVarCB;
		private Vallera.DalmeRio.VarComboBox WriteVarCB;

		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Component being edited. It is null while UpdateData fills the editors, and every handler
		/// returns early on null.
		/// </summary>
		private BaseComponent _Component;
		/// <summary>
		/// Set by DataSource and used by the font and list background handlers to redraw, so
		/// DataSource must run before those editors change.
		/// </summary>
		private IDesignSurface _ds;
		/// <summary>
		/// Project whose LanguageChanged event this panel listens to; the handler is removed on
		/// rebinding and in Dispose.
		/// </summary>
		private IProject _project;

		public View_DropDownListGeneral()
		{
			// 이 호출은 Windows Form 디자이너에 필요합니다.
			InitializeComponent();
		}

		/// <summary> 
		/// 사용되는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// Detaches the handler so the project stops calling into a disposed panel.
				if (_project != null)
					_project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
			}
			base.Dispose( disposing );
		}

		#region Component 디자이너에서 생성한 코드 
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
		/// </summary>
		private void InitializeComponent()
		{
			this.ItemCountNUD = new DevExpress.XtraEditors.SpinEdit();
			this.FormatCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.NoticeVarCB = new Vallera.DalmeRio.VarComboBox();
			this.ReadVarCB = new Vallera.DalmeRio.VarComboBox();
			this.WriteVarCB = new Vallera.DalmeRio.VarComboBox();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.SelectBackColorCB = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.SelectForeColorCB = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.ObjectBackColor = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.fontControl1 = new Common.FontControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.ItemCountNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FormatCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// ItemCountNUD
			// 
			this.ItemCountNUD.EditValue = new decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			this.ItemCountNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.ItemCountNUD.Location = new System.Drawing.Point(120, 160);
			this.ItemCountNUD.Name = "ItemCountNUD";
			this.ItemCountNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.ItemCountNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ItemCountNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.ItemCountNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ItemCountNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.ItemCountNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ItemCountNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ItemCountNUD.Properties.MaxValue = new decimal(new int[] {
																			  16,
																			  0,
																			  0,
																			  0});
			this.ItemCountNUD.Properties.MinValue = new decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.ItemCountNUD.Size = new System.Drawing.Size(128, 21);
			this.ItemCountNUD.TabIndex = 13;
			this.ItemCountNUD.ValueChanged += new System.EventHandler(this.ItemCountNUD_ValueChanged);
			// 
			// FormatCB
			// 
			this.FormatCB.Location = new System.Drawing.Point(120, 128);
			this.FormatCB.Name = "FormatCB";
			this.FormatCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                             new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.FormatCB.Properties.Items.AddRange(new object[] {
                                                                     "Boolean",
                                                                     "Bit Index",
                                                                     "Value"});
			this.FormatCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.FormatCB.Size = new System.Drawing.Size(128, 21);
			this.FormatCB.TabIndex = 12;
			this.FormatCB.SelectedValueChanged += new System.EventHandler(this.FormatCB_SelectedValueChanged);
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.Options.UseTextOptions = true;
			this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl7.Location = new System.Drawing.Point(12, 164);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(63, 14);
			this.labelControl7.TabIndex = 11;
			this.labelControl7.Text = "Item Count";
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl6.Location = new System.Drawing.Point(12, 132);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(72, 14);
			this.labelControl6.TabIndex = 10;
			this.labelControl6.Text = "State Format";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(12, 100);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(91, 14);
			this.labelControl3.TabIndex = 9;
			this.labelControl3.Text = "Write Notify Tag";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(12, 36);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(52, 14);
			this.labelControl2.TabIndex = 8;
			this.labelControl2.Text = "Read Tag";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(12, 68);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(55, 14);
			this.labelControl1.TabIndex = 7;
			this.labelControl1.Text = "Write Tag";
			// 
			// NoticeVarCB
			// 
			this.NoticeVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.NoticeVarCB.fArray = false;
			this.NoticeVarCB.fBool = true;
			this.NoticeVarCB.fByte = true;
			this.NoticeVarCB.fChar = true;
			this.NoticeVarCB.fDWord = true;
			this.NoticeVarCB.fFloat = true;
			this.NoticeVarCB.fInt = true;
			this.NoticeVarCB.fLong = true;
			this.NoticeVarCB.fString = false;
			this.NoticeVarCB.fWord = true;
			this.NoticeVarCB.Location = new System.Drawing.Point(120, 96);
			this.NoticeVarCB.Name = "NoticeVarCB";
			this.NoticeVarCB.Project = null;
			this.NoticeVarCB.Size = new System.Drawing.Size(128, 21);
			this.NoticeVarCB.TabIndex = 6;
			this.NoticeVarCB.ChoiceChanged += new System.EventHandler(this.NoticeVarCB_ChoiceChanged);
			// 
			// ReadVarCB
			// 
			this.ReadVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.ReadVarCB.fArray = false;
			this.ReadVarCB.fBool = true;
			this.ReadVarCB.fByte = true;
			this.ReadVarCB.fChar = true;
			this.ReadVarCB.fDWord = true;
			this.ReadVarCB.fFloat = false;
			this.ReadVarCB.fInt = true;
			this.ReadVarCB.fLong = true;
			this.ReadVarCB.fString = false;
			this.ReadVarCB.fWord = true;
			this.ReadVarCB.Location = new System.Drawing.Point(120, 32);
			this.ReadVarCB.Name = "ReadVarCB";
			this.ReadVarCB.Project = null;
			this.ReadVarCB.Size = new System.Drawing.Size(128, 21);
			this.ReadVarCB.TabIndex = 5;
			this.ReadVarCB.ChoiceChanged += new System.EventHandler(this.ReadVarCB_ChoiceChanged);
			// 
			// WriteVarCB
			// 
			this.WriteVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.WriteVarCB.fArray = false;
			this.WriteVarCB.fBool = true;
			this.WriteVarCB.fByte = true;
			this.WriteVarCB.fChar = true;
			this.WriteVarCB.fDWord = true;
			this.WriteVarCB.fFloat = false;
			this.WriteVarCB.fInt = true;
			this.WriteVarCB.fLong = true;
			this.WriteVarCB.fString = false;
			this.WriteVarCB.fWord = true;
			this.WriteVarCB.Location = new System.Drawing.Point(120, 64);
			this.WriteVarCB.Name = "WriteVarCB";
			this.WriteVarCB.Project = null;
			this.WriteVarCB.Size = new System.Drawing.Size(128, 21);
			this.WriteVarCB.TabIndex = 4;
			this.WriteVarCB.ChoiceChanged += new System.EventHandler(this.WriteVarCB_ChoiceChanged);
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.labelControl1);
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Controls.Add(this.labelControl3);
			this.groupControl1.Controls.Add(this.labelControl6);
			this.groupControl1.Controls.Add(this.labelControl7);
			this.groupControl1.Controls.Add(this.ReadVarCB);
			this.groupControl1.Controls.Add(this.WriteVarCB);
			this.groupControl1.Controls.Add(this.NoticeVarCB);
			this.groupControl1.Controls.Add(this.FormatCB);
			this.groupControl1.Controls.Add(this.ItemCountNUD);
			this.groupControl1.Location = new System.Drawing.Point(8, 8);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(264, 200);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "Variable Set";
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.groupControl3);
			this.groupControl2.Controls.Add(this.ObjectBackColor);
			this.groupControl2.Controls.Add(this.fontControl1);
			this.groupControl2.Controls.Add(this.labelControl4);
			this.groupControl2.Controls.Add(this.labelControl5);
			this.groupControl2.Location = new System.Drawing.Point(280, 8);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(240, 200);
			this.groupControl2.TabIndex = 1;
			this.groupControl2.Text = "Drop-down List";
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.SelectBackColorCB);
			this.groupControl3.Controls.Add(this.SelectForeColorCB);
			this.groupControl3.Controls.Add(this.labelControl9);
			this.groupControl3.Controls.Add(this.labelControl8);
			this.groupControl3.Location = new System.Drawing.Point(8, 96);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(227, 96);
			this.groupControl3.TabIndex = 26;
			this.groupControl3.Text = "Select";
			// 
			// SelectBackColorCB
			// 
			this.SelectBackColorCB.Location = new System.Drawing.Point(109, 64);
			this.SelectBackColorCB.Name = "SelectBackColorCB";
			this.SelectBackColorCB.SelectColor = System.Drawing.SystemColors.Control;
			this.SelectBackColorCB.Size = new System.Drawing.Size(112, 21);
			this.SelectBackColorCB.TabIndex = 27;
			this.SelectBackColorCB.OnColorChanged += new System.EventHandler(this.SelectBackColorCB_OnColorChanged);
			// 
			// SelectForeColorCB
			// 
			this.SelectForeColorCB.Location = new System.Drawing.Point(109, 32);
			this.SelectForeColorCB.Name = "SelectForeColorCB";
			this.SelectForeColorCB.SelectColor = System.Drawing.SystemColors.Control;
			this.SelectForeColorCB.Size = new System.Drawing.Size(112, 21);
			this.SelectForeColorCB.TabIndex = 26;
			this.SelectForeColorCB.OnColorChanged += new System.EventHandler(this.SelectForeColorCB_OnColorChanged);
			// 
			// labelControl9
			// 
			this.labelControl9.Appearance.Options.UseTextOptions = true;
			this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl9.Location = new System.Drawing.Point(10, 68);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(95, 14);
			this.labelControl9.TabIndex = 11;
			this.labelControl9.Text = "Background Color";
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Options.UseTextOptions = true;
			this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl8.Location = new System.Drawing.Point(10, 36);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(94, 14);
			this.labelControl8.TabIndex = 10;
			this.labelControl8.Text = "Foreground Color";
			// 
			// ObjectBackColor
			// 
			this.ObjectBackColor.Location = new System.Drawing.Point(107, 64);
			this.ObjectBackColor.Name = "ObjectBackColor";
			this.ObjectBackColor.SelectColor = System.Drawing.SystemColors.Control;
			this.ObjectBackColor.Size = new System.Drawing.Size(128, 21);
			this.ObjectBackColor.TabIndex = 25;
			this.ObjectBackColor.OnColorChanged += new System.EventHandler(this.ObjectBackColor_OnColorChanged);
			// 
			// fontControl1
			// 
			this.fontControl1.Location = new System.Drawing.Point(107, 32);
			this.fontControl1.Name = "fontControl1";
			this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
			this.fontControl1.Size = new System.Drawing.Size(128, 21);
			this.fontControl1.TabIndex = 19;
			this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Location = new System.Drawing.Point(10, 68);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(95, 14);
			this.labelControl4.TabIndex = 10;
			this.labelControl4.Text = "Background Color";
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl5.Location = new System.Drawing.Point(10, 36);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(25, 14);
			this.labelControl5.TabIndex = 9;
			this.labelControl5.Text = "Font";
			// 
			// View_DropDownListGeneral
			// 
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.groupControl2);
			this.Name = "View_DropDownListGeneral";
			this.Size = new System.Drawing.Size(525, 216);
			((System.ComponentModel.ISupportInitialize)(this.ItemCountNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FormatCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			this.groupControl3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public BaseComponent Component
		{
			get { return _Component; }
		}

        public IDesignSurface ds
        {
            get { return _ds; }
        }

		/// <summary>
		/// Clears _Component while refreshing so that change events raised by setting the editors
		/// are ignored instead of being written back to the component. The component is then
		/// restored. If nothing is bound, the private overload returns at once.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent source = _Component;
			_Component = null;
			this.UpdateData(source);
			_Component = source;
		}

		/// <summary>
		/// Rebinds only when the source differs from the current component, and it does not refresh
		/// the editors itself. A different source must be non-null, because its DesignerHost is
		/// read.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			_ds = ds;

			if (_Component != source)
			{
				_Component = source;
				if (source.DesignerHost != null)
				{
					// Removes the old subscription before switching projects, so one project never
					// holds two handlers for this panel.
					if (_project != null)
						_project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
					_project = source.DesignerHost.Project;
					_project.LanguageChanged += new EventHandler(_project_LanguageChanged);
				}
			}
		}

		/// <summary>
		/// Chooses which slot of PropFonts.Fonts is used: the project's LangIndex when a designer
		/// host exists, otherwise 0.
		/// </summary>
		private int GetLanguageIndex(BaseComponent source)
		{
			if (source.DesignerHost != null)
			{
				return source.DesignerHost.Project.LangIndex;
			}

			return 0;  // default...
		}

		private void UpdateData(BaseComponent source)
		{
			if (source == null)
				return;

			// The as-cast assumes the component is an SF_DropDownList; any other type would leave
			// bt null.
			SF_DropDownList bt = source as SF_DropDownList;
			int langIndex = this.GetLanguageIndex(source); 

			// The pickers are given the workbench's current project rather than _project.
			ReadVarCB.Project = ProjectService.Projects.CurrentProject;
			ReadVarCB.ChoiceVarId = bt.PropReadTag.ID;
            WriteVarCB.Project = ProjectService.Projects.CurrentProject;
			WriteVarCB.ChoiceVarId = bt.PropWriteTag.ID;
            NoticeVarCB.Project = ProjectService.Projects.CurrentProject;
			NoticeVarCB.ChoiceVarId = bt.PropNoticeTag.ID;

			// Maps the enum to a list position, for example a StateFormat of 2 selects index 1,
			// "Bit Index".
			FormatCB.SelectedIndex = (int)bt.PropState.StateFormat - 1;
			ItemCountNUD.Value = (decimal)bt.PropDropDownList.ListCount;


			// Shows only the font stored for the current language index.
			this.fontControl1.SelectFont = bt.PropFonts.Fonts[langIndex];
			this.ObjectBackColor.SelectColor = bt.PropDropDownList.ListBackColor;
			this.SelectBackColorCB.SelectColor = bt.PropDropDownList.SelectBackColor;
			this.SelectForeColorCB.SelectColor = bt.PropDropDownList.SelectForeColor;
		}

		private void ReadVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;

			SF_DropDownList bt = _Component as SF_DropDownList;

            bt.PropReadTag.ID = ReadVarCB.ChoiceVarId;
			bt.PropReadTag.Name = ReadVarCB.ChoiceVarName;

			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void WriteVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;

			SF_DropDownList bt = _Component as SF_DropDownList;
			bt.PropWriteTag.ID = WriteVarCB.ChoiceVarId;
			bt.PropWriteTag.Name = WriteVarCB.ChoiceVarName;

			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}			
		}

		private void NoticeVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;

			SF_DropDownList bt = _Component as SF_DropDownList;
			bt.PropNoticeTag.ID = NoticeVarCB.ChoiceVarId;
			bt.PropNoticeTag.Name = NoticeVarCB.ChoiceVarName;

			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void FormatCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;

			SF_DropDownList bt = _Component as SF_DropDownList;
			// Inverse of the UpdateData mapping: index 0 ("Boolean") is stored as StateFormats
			// value 1.
			bt.PropState.StateFormat = (StateFormats)(FormatCB.SelectedIndex + 1);

			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void ItemCountNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;

			SF_DropDownList bt = _Component as SF_DropDownList;
			// Convert.ToInt32 rounds the decimal; the spin range keeps the count between 1 and 16.
			bt.PropDropDownList.ListCount = Convert.ToInt32(ItemCountNUD.Value);

			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void fontControl1_SelectFontChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;

			int langIndex = this.GetLanguageIndex(_Component); 
			SF_DropDownList bt = _Component as SF_DropDownList;
			// Replaces only the current language's font; fonts for other languages keep their
			// values.
			bt.PropFonts.Fonts[langIndex] = this.fontControl1.SelectFont;

			// 여기서 그림갱신...
			_ds.RedrawContent(true);

			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void ObjectBackColor_OnColorChanged(object sender, System.EventArgs e)
		{
			if (this._Component == null)
				return;

			SF_DropDownList bt = _Component as SF_DropDownList;
			// Converts the picked color to the component's ColorType and shows the stored result
			// back on the button, so the button matches what is saved.
			bt.PropDropDownList.ListBackColor = ImageProcess.ColorConvert(this.ObjectBackColor.SelectColor, _Component.ColorType);
			this.ObjectBackColor.SelectColor = bt.PropDropDownList.ListBackColor;

			// 여기서 그림갱신...
			_ds.RedrawContent(true);

			if (this._Component.DesignerHost != null)
			{
				this._Component.DesignerHost.OnProjectChange();
			}
		}

		private void SelectForeColorCB_OnColorChanged(object sender, System.EventArgs e)
		{
			if (this._Component == null)
				return;

			SF_DropDownList bt = _Component as SF_DropDownList;
			// Selection colors are stored the same way as the list background, but no surface
			// redraw follows.
			bt.PropDropDownList.SelectForeColor = ImageProcess.ColorConvert(this.SelectForeColorCB.SelectColor, _Component.ColorType);
			this.SelectForeColorCB.SelectColor = bt.PropDropDownList.SelectForeColor;

			if (this._Component.DesignerHost != null)
			{
				this._Component.DesignerHost.OnProjectChange();
			}
		}

		private void SelectBackColorCB_OnColorChanged(object sender, System.EventArgs e)
		{
			if (this._Component == null)
				return;

			SF_DropDownList bt = _Component as SF_DropDownList;
			bt.PropDropDownList.SelectBackColor = ImageProcess.ColorConvert(this.SelectBackColorCB.SelectColor, _Component.ColorType);
			this.SelectBackColorCB.SelectColor = bt.PropDropDownList.SelectBackColor;

			if (this._Component.DesignerHost != null)
			{
				this._Component.DesignerHost.OnProjectChange();
			}
		}

		/// <summary>
		/// Reloads every editor, so a new LangIndex brings up that language's font.
		/// </summary>
		private void _project_LanguageChanged(object sender, System.EventArgs e)
		{
			this.UpdateData();
		}

		/// <summary>
		/// Builds the resource base name by appending the workbench UI language to ResourceSpace.
		/// Both background labels use the "BackColor" key.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService ps = (IPropertyService) ServiceManager.GetService("PropertyService");

			string resource = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;

			ResourceManager rm = new ResourceManager(resource, GetType().Assembly);

			this.groupControl1.Text = rm.GetString("VariableSet");
			this.labelControl1.Text = rm.GetString("WriteTag");
			this.labelControl2.Text = rm.GetString("ReadTag");
			this.labelControl3.Text = rm.GetString("NoticeTag");
			this.labelControl6.Text = rm.GetString("StateFormat");
			this.labelControl7.Text = rm.GetString("ItemCount");

			this.groupControl2.Text = rm.GetString("ListSet");
			this.labelControl5.Text = rm.GetString("Font");
			this.labelControl4.Text = rm.GetString("BackColor");
			this.groupControl3.Text = rm.GetString("Select");
			this.labelControl8.Text = rm.GetString("ForeColor");
			this.labelControl9.Text = rm.GetString("BackColor");
		}
	}
}
