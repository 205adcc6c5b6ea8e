/*
 * Edits a recipe text box component from a designer property panel. DataSource stores the
 * component and design surface, and UpdateData then copies the component's style, table, record
 * and element indexes and read-only flag into the editors. Each editor's change handler writes its
 * value back into the component and marks the current project unsaved. SetElementPlace shows,
 * hides and moves rows so that only the inputs for the chosen display style are visible.
 * RedrawAllContent reloads label and item texts from a resource set picked by the UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Reflection;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using DevExpress.Utils;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	public class View_RecipeTextBoxGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		/// <summary>
		/// Designer positions of the element-index label and spin editor, captured once by the
		/// constructor. The record-name layout uses them to move the edit-text row into the element
		/// row's slot, even after the element-name layout has moved those two controls.
		/// </summary>
		Point[] ElementLocation = new Point[2];
		
		#region 屬性成員
		
		/// <summary>
		/// The current UI language is appended to this prefix to form the resource base name.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeTextBox.Resource.";
		
		private BaseComponent _Component;
		public BaseComponent Component
		{
			get { return _Component; }
		}
		
		IDesignSurface _ds;
		public IDesignSurface ds
		{
			get { return _ds; }
		}
		
		#endregion
		
		#region 設計工具成員
		
		private System.ComponentModel.Container components;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.SpinEdit ListNUD;
		private DevExpress.XtraEditors.ComboBoxEdit ListCB;
		private VarComboBox ListVarCB;
		private DevExpress.XtraEditors.ComboBoxEdit RecordCB;
		private DevExpress.XtraEditors.SpinEdit RecordNUD;
		private VarComboBox RecordVarCB;
		private DevExpress.XtraEditors.SpinEdit ElementNUD;
		private DevExpress.XtraEditors.ComboBoxEdit FormatCB;
		private DevExpress.XtraEditors.GroupControl DataGB;
		private DevExpress.XtraEditors.ComboBoxEdit ChangDataCB;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.ListNUD = new DevExpress.XtraEditors.SpinEdit();
			this.ListCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.ListVarCB = new VarComboBox();
			this.RecordCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.RecordNUD = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.RecordVarCB = new VarComboBox();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.ElementNUD = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.FormatCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.ChangDataCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.DataGB = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.ListNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ListCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecordCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecordNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ElementNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FormatCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChangDataCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGB)).BeginInit();
			this.DataGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(12, 64);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(84, 21);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "配方表索引";
			// 
			// ListNUD
			// 
			this.ListNUD.EditValue = new decimal(new int[] {0, 0, 0, 0});
			this.ListNUD.Location = new System.Drawing.Point(184, 64);
			this.ListNUD.Name = "ListNUD";
			this.ListNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.ListNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ListNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.ListNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ListNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.ListNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ListNUD.Properties.AutoHeight = false;
			this.ListNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ListNUD.Properties.IsFloatValue = false;
			this.ListNUD.Properties.Mask.EditMask = "d";
			this.ListNUD.Properties.MaxValue = new decimal(new int[] {99, 0, 0, 0});
			this.ListNUD.Properties.ValidateOnEnterKey = true;
			this.ListNUD.Size = new System.Drawing.Size(128, 21);
			this.ListNUD.TabIndex = 1;
			this.ListNUD.ValueChanged += new System.EventHandler(this.ListNUD_ValueChanged);
			// 
			// ListCB
			// 
			this.ListCB.Location = new System.Drawing.Point(100, 64);
			this.ListCB.Name = "ListCB";
			this.ListCB.Properties.AutoHeight = false;
			this.ListCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ListCB.Properties.Items.AddRange(new object[] {
				"Content",
				"Variable"});
			this.ListCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.ListCB.Size = new System.Drawing.Size(76, 21);
			this.ListCB.TabIndex = 2;
			this.ListCB.SelectedValueChanged += new System.EventHandler(this.ListCB_SelectedValueChanged);
			// 
			// ListVarCB
			// 
			this.ListVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.ListVarCB.fArray = false;
			this.ListVarCB.fBool = false;
			this.ListVarCB.fByte = true;
			this.ListVarCB.fChar = true;
			this.ListVarCB.fDWord = true;
			this.ListVarCB.fFloat = true;
			this.ListVarCB.fInt = true;
			this.ListVarCB.fLong = true;
			this.ListVarCB.fString = false;
			this.ListVarCB.fWord = true;
			this.ListVarCB.Location = new System.Drawing.Point(184, 64);
			this.ListVarCB.Name = "ListVarCB";
			this.ListVarCB.Project = null;
			this.ListVarCB.Size = new System.Drawing.Size(128, 21);
			this.ListVarCB.TabIndex = 17;
			this.ListVarCB.Visible = false;
			this.ListVarCB.ChoiceChanged += new System.EventHandler(this.ListVarCB_ChoiceChanged);
			// 
			// RecordCB
			// 
			this.RecordCB.Location = new System.Drawing.Point(100, 96);
			this.RecordCB.Name = "RecordCB";
			this.RecordCB.Properties.AutoHeight = false;
			this.RecordCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.RecordCB.Properties.Items.AddRange(new object[] {
				"常數",
				"變量"});
			this.RecordCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.RecordCB.Size = new System.Drawing.Size(76, 21);
			this.RecordCB.TabIndex = 20;
			this.RecordCB.SelectedValueChanged += new System.EventHandler(this.RecordCB_SelectedValueChanged);
			// 
			// RecordNUD
			// 
			this.RecordNUD.EditValue = new decimal(new int[] {0, 0, 0, 0});
			this.RecordNUD.Location = new System.Drawing.Point(184, 96);
			this.RecordNUD.Name = "RecordNUD";
			this.RecordNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.RecordNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.RecordNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.RecordNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.RecordNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.RecordNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.RecordNUD.Properties.AutoHeight = false;
			this.RecordNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RecordNUD.Properties.IsFloatValue = false;
			this.RecordNUD.Properties.Mask.EditMask = "d";
			this.RecordNUD.Properties.MaxValue = new decimal(new int[] {32767, 0, 0, 0});
			this.RecordNUD.Properties.ValidateOnEnterKey = true;
			this.RecordNUD.Size = new System.Drawing.Size(128, 21);
			this.RecordNUD.TabIndex = 19;
			this.RecordNUD.ValueChanged += new System.EventHandler(this.RecordNUD_ValueChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(12, 96);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(84, 21);
			this.labelControl2.TabIndex = 18;
			this.labelControl2.Text = "配方組索引";
			// 
			// RecordVarCB
			// 
			this.RecordVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.RecordVarCB.fArray = false;
			this.RecordVarCB.fBool = false;
			this.RecordVarCB.fByte = true;
			this.RecordVarCB.fChar = true;
			this.RecordVarCB.fDWord = true;
			this.RecordVarCB.fFloat = true;
			this.RecordVarCB.fInt = true;
			this.RecordVarCB.fLong = true;
			this.RecordVarCB.fString = false;
			this.RecordVarCB.fWord = true;
			this.RecordVarCB.Location = new System.Drawing.Point(184, 96);
			this.RecordVarCB.Name = "RecordVarCB";
			this.RecordVarCB.Project = null;
			this.RecordVarCB.Size = new System.Drawing.Size(128, 21);
			this.RecordVarCB.TabIndex = 21;
			this.RecordVarCB.Visible = false;
			this.RecordVarCB.ChoiceChanged += new System.EventHandler(this.RecordVarCB_ChoiceChanged);
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(12, 128);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(84, 21);
			this.labelControl3.TabIndex = 22;
			this.labelControl3.Text = "Element Index";
			// 
			// ElementNUD
			// 
			this.ElementNUD.EditValue = new decimal(new int[] {0, 0, 0, 0});
			this.ElementNUD.Location = new System.Drawing.Point(100, 128);
			this.ElementNUD.Name = "ElementNUD";
			this.ElementNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.ElementNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ElementNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.ElementNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ElementNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.ElementNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ElementNUD.Properties.AutoHeight = false;
			this.ElementNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ElementNUD.Properties.IsFloatValue = false;
			this.ElementNUD.Properties.Mask.EditMask = "d";
			this.ElementNUD.Properties.MaxValue = new decimal(new int[] {511, 0, 0, 0});
			this.ElementNUD.Properties.ValidateOnEnterKey = true;
			this.ElementNUD.Size = new System.Drawing.Size(212, 21);
			this.ElementNUD.TabIndex = 23;
			this.ElementNUD.ValueChanged += new System.EventHandler(this.ElementNUD_ValueChanged);
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Location = new System.Drawing.Point(12, 32);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(84, 21);
			this.labelControl4.TabIndex = 24;
			this.labelControl4.Text = "顯示資料";
			// 
			// FormatCB
			// 
			this.FormatCB.Location = new System.Drawing.Point(100, 32);
			this.FormatCB.Name = "FormatCB";
			this.FormatCB.Properties.AutoHeight = false;
			this.FormatCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.FormatCB.Properties.Items.AddRange(new object[] {
				"配方表標題",
				"配方組名稱",
				"元素標題"});
			this.FormatCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.FormatCB.Size = new System.Drawing.Size(212, 21);
			this.FormatCB.TabIndex = 25;
			this.FormatCB.SelectedValueChanged += new System.EventHandler(this.FormatCB_SelectedValueChanged);
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl5.Location = new System.Drawing.Point(12, 160);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(84, 21);
			this.labelControl5.TabIndex = 26;
			this.labelControl5.Text = "編輯文字";
			// 
			// ChangDataCB
			// 
			this.ChangDataCB.Location = new System.Drawing.Point(100, 160);
			this.ChangDataCB.Name = "ChangDataCB";
			this.ChangDataCB.Properties.AutoHeight = false;
			this.ChangDataCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ChangDataCB.Properties.Items.AddRange(new object[] {
				"可修改",
				"不可修改"});
			this.ChangDataCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.ChangDataCB.Size = new System.Drawing.Size(212, 21);
			this.ChangDataCB.TabIndex = 27;
			this.ChangDataCB.SelectedValueChanged += new System.EventHandler(this.ChangDataCB_SelectedValueChanged);
			// 
			// DataGB
			// 
			this.DataGB.Controls.Add(this.labelControl3);
			this.DataGB.Controls.Add(this.labelControl1);
			this.DataGB.Controls.Add(this.ElementNUD);
			this.DataGB.Controls.Add(this.labelControl4);
			this.DataGB.Controls.Add(this.labelControl2);
			this.DataGB.Controls.Add(this.FormatCB);
			this.DataGB.Controls.Add(this.RecordCB);
			this.DataGB.Controls.Add(this.ListCB);
			this.DataGB.Controls.Add(this.labelControl5);
			this.DataGB.Controls.Add(this.ChangDataCB);
			this.DataGB.Controls.Add(this.ListVarCB);
			this.DataGB.Controls.Add(this.RecordVarCB);
			this.DataGB.Controls.Add(this.ListNUD);
			this.DataGB.Controls.Add(this.RecordNUD);
			this.DataGB.Location = new System.Drawing.Point(8, 8);
			this.DataGB.Name = "DataGB";
			this.DataGB.Size = new System.Drawing.Size(324, 192);
			this.DataGB.TabIndex = 68;
			this.DataGB.Text = "Data";
			// 
			// View_RecipeTextBoxGeneral
			// 
			this.Controls.Add(this.DataGB);
			this.Name = "View_RecipeTextBoxGeneral";
			this.Size = new System.Drawing.Size(340, 208);
			((System.ComponentModel.ISupportInitialize)(this.ListNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ListCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecordCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecordNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ElementNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FormatCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChangDataCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGB)).EndInit();
			this.DataGB.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion
		
		#region 方法成員
		
		public View_RecipeTextBoxGeneral ()
		{
			InitializeComponent();
			SetLocation();
		}
		
		/// <summary>
		/// _Component is cleared while loading so that every change handler hits its null guard and
		/// neither writes the loaded values back nor marks the project unsaved. It is restored
		/// afterwards. DataSource must run first, because this overload reads _Component.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent Com = _Component;
			_Component = null;
			UpdateData(Com);
			_Component = Com;
		}
		
		/// <summary>
		/// Only stores the references and does not refresh the editors; the parameterless
		/// UpdateData does that.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			this._ds = ds;
			if (_Component != source)
				_Component = source;
		}
		
		/// <summary>
		/// The style and the format index are offset by one, and the format handler reverses it: a
		/// PropStyle value of 2 selects index 1. The read-only flag becomes index 0 for false and 1
		/// for true.
		/// </summary>
		void UpdateData(BaseComponent source)
		{
			if (source == null)
				return;
			
			SF_RecipeTextBox data = (source as SF_RecipeTextBox);
			
			//更新Format
			FormatCB.SelectedIndex = (int)data.PropStyle -1;
			
			//更新List
			ListCB.SelectedIndex = data.PropRecipe.TableType;
			// The designer limits the spin editors to 0–99 for the table, 0–32767 for the record
			// and 0–511 for the element.
			ListNUD.Value = data.PropRecipe.TableID;
			ListVarCB.Project = ProjectService.Projects.CurrentProject;
			ListVarCB.ChoiceVarId = data.PropRecipe.TableVarID;
			
			//更新Record
			RecordCB.SelectedIndex = data.PropRecipe.RecordType;
			RecordNUD.Value = data.PropRecipe.RecordID;
			RecordVarCB.Project = ProjectService.Projects.CurrentProject;
			RecordVarCB.ChoiceVarId = data.PropRecipe.RecordVarID;
			
			//更新Element
			ElementNUD.Value = data.PropRecipe.ElementID;
			
			//更新Edit
			ChangDataCB.SelectedIndex = System.Convert.ToInt32(data.PropReadOnly);
			
			//設定控制項的位置
			SetElementPlace(data);
		}
		
		void SetLocation()
		{
			ElementLocation[0] = labelControl3.Location;
			ElementLocation[1] = ElementNUD.Location;
		}
		
		/// <summary>
		/// The group box height is set to the last visible row's Y plus 32. For table name, row Y
		/// 64 gives height 96. For record name, the edit-text row moved to Y 128 gives 160. For
		/// element name, the element row moved to Y 96 gives 128. Styles outside these three cases
		/// leave the layout unchanged.
		/// </summary>
		void SetElementPlace(SF_RecipeTextBox data)
		{
			switch (data.PropStyle)
			{
				case RecipeTextBoxStyle.TableName:
					{
						DataGB.Size =new Size(DataGB.Size.Width, labelControl1.Location.Y + 32);
						labelControl2.Visible = labelControl3.Visible = labelControl5.Visible = false;
						RecordCB.Visible = RecordNUD.Visible = RecordVarCB.Visible = false;
						ElementNUD.Visible = ChangDataCB.Visible = false;
						break;
					}
					
				case RecipeTextBoxStyle.RecordName:
					{
						labelControl5.Location = ElementLocation[0];
						ChangDataCB.Location = ElementLocation[1];
						DataGB.Size =new Size(DataGB.Size.Width, labelControl5.Location.Y + 32);
						labelControl3.Visible = ElementNUD.Visible = false;
						// The table-name layout hides both record value editors, so
						// SetIndexElement picks which one comes back from RecordCB's current
						// choice.
						labelControl2.Visible = labelControl5.Visible = RecordCB.Visible = ChangDataCB.Visible = true;
						SetIndexElement(RecordCB, RecordVarCB, RecordNUD);
						break;
					}
					
				case RecipeTextBoxStyle.ElementName:
					{
						labelControl3.Location = labelControl2.Location;
						ElementNUD.Location = RecordCB.Location;
						DataGB.Size =new Size(DataGB.Size.Width, labelControl3.Location.Y + 32);
						labelControl3.Visible = ElementNUD.Visible = true;
						labelControl2.Visible = labelControl5.Visible = false;
						RecordCB.Visible = RecordNUD.Visible = RecordVarCB.Visible = ChangDataCB.Visible = false;
						break;
					}
			}
			
		}
				
		/// <summary>
		/// Index 0 shows the constant spin editor. Any other index, including -1 for no selection,
		/// shows the variable picker instead.
		/// </summary>
		void SetIndexElement(DevExpress.XtraEditors.ComboBoxEdit ComboBox, VarComboBox VarCB, DevExpress.XtraEditors.SpinEdit Spin )
		{
			if (ComboBox.SelectedIndex == 0)
			{
				VarCB.Visible = false;
				Spin.Visible = true;
			}
			else
			{
				VarCB.Visible = true;
				Spin.Visible = false;
			}
		}
		
		/// <summary>
		/// Item texts are read from keys made of the prefix plus the position, such as "Format0" to
		/// "Format2". The selected index is saved and restored so that the same choice stays
		/// selected after the texts are replaced.
		/// </summary>
		void SetComboBoxValue(ResourceManager manager, DevExpress.XtraEditors.ComboBoxEdit ComboBox , string SelectText)
		{
			int index = ComboBox.SelectedIndex;
			for (int i = 0 ; i < ComboBox.Properties.Items.Count; i++)
			{
				string item = SelectText + i.ToString();
				ComboBox.Properties.Items[i] = (manager.GetString(item));
			}
			ComboBox.SelectedIndex = index;
		}
		
		#endregion
		
		#region 事件成員
		
		void FormatCB_SelectedValueChanged(object sender, EventArgs e)
		{
			if(_Component==null) return;
			SF_RecipeTextBox data = (_Component as SF_RecipeTextBox);
			// Reverses the offset from UpdateData: index 2 stores style value 3.
			data.PropStyle = (RecipeTextBoxStyle)(FormatCB.SelectedIndex + 1);
			
			SetElementPlace(data);
			
			if (data.DesignerHost.Project != null )
				data.DesignerHost.Project.ProjectSaved =false;
		}
		
		/// <summary>
		/// The visibility toggle runs before the null guard, so it also happens while UpdateData
		/// loads values with _Component cleared.
		/// </summary>
		void ListCB_SelectedValueChanged(object sender, EventArgs e)
		{
			SetIndexElement(ListCB, ListVarCB , ListNUD);
			
			if(_Component==null) return;
			SF_RecipeTextBox data = (_Component as SF_RecipeTextBox);
			data.PropRecipe.TableType = ListCB.SelectedIndex;

			if (data.DesignerHost.Project != null )
				data.DesignerHost.Project.ProjectSaved =false;
		}
		
		void ListVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_Component==null) return;
			SF_RecipeTextBox data = (_Component as SF_RecipeTextBox);
			// The chosen variable's id is stored whether or not the variable mode is active;
			// TableType decides which one is used.
			data.PropRecipe.TableVarID = ListVarCB.ChoiceVarId;

			if (data.DesignerHost.Project != null )
				data.DesignerHost.Project.ProjectSaved =false;
		}
		
		void ListNUD_ValueChanged(object sender, EventArgs e)
		{
			if(_Component==null) return;
			SF_RecipeTextBox data = (_Component as SF_RecipeTextBox);
			// The integer mask keeps the decimal a whole number before it is converted.
			data.PropRecipe.TableID = System.Convert.ToInt32(ListNUD.Value);

			if (data.DesignerHost.Project != null )
				data.DesignerHost.Project.ProjectSaved =false;
		}
		
		void RecordCB_SelectedValueChanged(object sender, EventArgs e)
		{
			SetIndexElement(RecordCB, RecordVarCB , RecordNUD);
			
			if(_Component==null) return;
			SF_RecipeTextBox data = (_Component as SF_RecipeTextBox);
			// Index 0 is the constant and 1 is the variable, matching SetIndexElement.
			data.PropRecipe.RecordType = RecordCB.SelectedIndex;

			if (data.DesignerHost.Project != null )
				data.DesignerHost.Project.ProjectSaved =false;
		}
		
		void RecordVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_Component==null) return;
			SF_RecipeTextBox data = (_Component as SF_RecipeTextBox);
			data.PropRecipe.RecordVarID = RecordVarCB.ChoiceVarId;

			if (data.DesignerHost.Project != null )
				data.DesignerHost.Project.ProjectSaved =false;
		}
		
		void RecordNUD_ValueChanged(object sender, EventArgs e)
		{
			if(_Component==null) return;
			SF_RecipeTextBox data = (_Component as SF_RecipeTextBox);
			data.PropRecipe.RecordID = System.Convert.ToInt32(RecordNUD.Value);

			if (data.DesignerHost.Project != null )
				data.DesignerHost.Project.ProjectSaved =false;
		}
		
		void ElementNUD_ValueChanged(object sender, EventArgs e)
		{
			if(_Component==null) return;
			SF_RecipeTextBox data = (_Component as SF_RecipeTextBox);
			// The element index is written even when the element row is hidden under the
			// record-name style.
			data.PropRecipe.ElementID = System.Convert.ToInt32(ElementNUD.Value);

			if (data.DesignerHost.Project != null )
				data.DesignerHost.Project.ProjectSaved =false;
		}
		
		void ChangDataCB_SelectedValueChanged(object sender, EventArgs e)
		{
			if(_Component==null) return;
			SF_RecipeTextBox data = (_Component as SF_RecipeTextBox);
			// Index 0 becomes false and 1 becomes true, so the second item makes the text
			// read-only.
			data.PropReadOnly = System.Convert.ToBoolean(ChangDataCB.SelectedIndex);
			
			if (data.DesignerHost.Project != null )
				data.DesignerHost.Project.ProjectSaved =false;
		}
		
		#endregion
		
		#region 多國語系
		public void RedrawAllContent()
		{
			IPropertyService service = (IPropertyService)ServiceManager.GetService("PropertyService");
			string nsp = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			// A new ResourceManager is built on each call, using the assembly that contains this
			// control's type.
			ResourceManager manager = new ResourceManager(nsp, this.GetType().Assembly);
		
			DataGB.Text = manager.GetString("Data");
			labelControl4.Text = manager.GetString("DisplayData");
			labelControl1.Text = manager.GetString("ListIndex");
			labelControl2.Text = manager.GetString("RecordIndex");
			labelControl3.Text = manager.GetString("ElementIndex");
			labelControl5.Text = manager.GetString("EditText");
			
			SetComboBoxValue(manager, FormatCB, "Format");
			// ListCB and RecordCB share the "Index" keys, so both get the same two texts,
			// replacing their differing designer texts.
			SetComboBoxValue(manager, ListCB, "Index");
			SetComboBoxValue(manager, RecordCB, "Index");
			SetComboBoxValue(manager, ChangDataCB, "ChangeData");
		}
		#endregion

	}
}
