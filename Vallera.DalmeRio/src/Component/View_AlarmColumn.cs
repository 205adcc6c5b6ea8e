using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	public class View_AlarmColumn : DevExpress.XtraEditors.XtraUserControl,IAttributePanel,IRedrawAllContent
	{
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_AlarmView.Resource.";
        private System.Windows.Forms.ImageList imageList1;
		private Vallera.DalmeRio.UI.ListViewEx listViewEx1;
		private DevExpress.XtraEditors.GroupControl SetColorGB;
		private Vallera.DalmeRio.UI.ColorButtonEx ForeColorBT;
		private DevExpress.XtraEditors.LabelControl label2;
		private Vallera.DalmeRio.UI.ColorButtonEx TextColorBT;
		private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.GroupControl ColumnSetGB;
		private DevExpress.XtraEditors.SpinEdit numericUpDown1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
		private DevExpress.XtraEditors.TextEdit textBox1;
		private DevExpress.XtraEditors.LabelControl WidthLB;
		private DevExpress.XtraEditors.LabelControl TypeLB;
		private DevExpress.XtraEditors.LabelControl NameLB;
		private DevExpress.XtraEditors.GroupControl ClomnGB;
		private DevExpress.XtraEditors.SimpleButton Down_button;
		private DevExpress.XtraEditors.SimpleButton Up_button;
		private DevExpress.XtraEditors.SimpleButton DelLine_button;
		private DevExpress.XtraEditors.SimpleButton AddNewLine_button;
		private System.Windows.Forms.ColumnHeader OrderCH;
		private System.Windows.Forms.ColumnHeader NameCH;
		private System.Windows.Forms.ColumnHeader TypeCH;
        private System.ComponentModel.IContainer components;
        private System.Resources.ResourceManager RM;
		private int MaxItem=8;
        private BaseComponent _Component=null;
        private IDesignSurface _ds=null;
		private int LangIndex=0;
        private IProject _project=null;
		public View_AlarmColumn()
		{
			// 此為 Windows.Forms Designer 設計工具所需的呼叫。
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The project event is detached whether or not disposing is true, so the project no
            // longer holds a reference to this panel.
            if ( _project != null )
            {
                _project.LanguageChanged -= new EventHandler ( Project_LanguageChanged );
                _project = null;
            }
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器來修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ClomnGB = new DevExpress.XtraEditors.GroupControl();
            this.Down_button = new DevExpress.XtraEditors.SimpleButton();
            this.Up_button = new DevExpress.XtraEditors.SimpleButton();
            this.DelLine_button = new DevExpress.XtraEditors.SimpleButton();
            this.AddNewLine_button = new DevExpress.XtraEditors.SimpleButton();
            this.ColumnSetGB = new DevExpress.XtraEditors.GroupControl();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            this.WidthLB = new DevExpress.XtraEditors.LabelControl();
            this.TypeLB = new DevExpress.XtraEditors.LabelControl();
            this.NameLB = new DevExpress.XtraEditors.LabelControl();
            this.SetColorGB = new DevExpress.XtraEditors.GroupControl();
            this.ForeColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.TextColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.listViewEx1 = new Vallera.DalmeRio.UI.ListViewEx();
            this.OrderCH = new System.Windows.Forms.ColumnHeader();
            this.NameCH = new System.Windows.Forms.ColumnHeader();
            this.TypeCH = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.ClomnGB)).BeginInit();
            this.ClomnGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnSetGB)).BeginInit();
            this.ColumnSetGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SetColorGB)).BeginInit();
            this.SetColorGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(20, 20);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ClomnGB
            // 
            this.ClomnGB.Controls.Add(this.Down_button);
            this.ClomnGB.Controls.Add(this.Up_button);
            this.ClomnGB.Controls.Add(this.DelLine_button);
            this.ClomnGB.Controls.Add(this.AddNewLine_button);
            this.ClomnGB.Controls.Add(this.ColumnSetGB);
            this.ClomnGB.Controls.Add(this.SetColorGB);
            this.ClomnGB.Controls.Add(this.listViewEx1);
            this.ClomnGB.Location = new System.Drawing.Point(4, 8);
            this.ClomnGB.Name = "ClomnGB";
            this.ClomnGB.Size = new System.Drawing.Size(492, 280);
            this.ClomnGB.TabIndex = 53;
            this.ClomnGB.Text = "欄位";
            // 
            // Down_button
            // 
            this.Down_button.Location = new System.Drawing.Point(224, 32);
            this.Down_button.Name = "Down_button";
            this.Down_button.Size = new System.Drawing.Size(56, 23);
            this.Down_button.TabIndex = 7;
            this.Down_button.Text = "Down";
            this.Down_button.Click += new System.EventHandler(this.Down_button_Click);
            // 
            // Up_button
            // 
            this.Up_button.Location = new System.Drawing.Point(152, 32);
            this.Up_button.Name = "Up_button";
            this.Up_button.Size = new System.Drawing.Size(56, 23);
            this.Up_button.TabIndex = 6;
            this.Up_button.Text = "Up";
            this.Up_button.Click += new System.EventHandler(this.Up_button_Click);
            // 
            // DelLine_button
            // 
            this.DelLine_button.Location = new System.Drawing.Point(80, 32);
            this.DelLine_button.Name = "DelLine_button";
            this.DelLine_button.Size = new System.Drawing.Size(56, 23);
            this.DelLine_button.TabIndex = 5;
            this.DelLine_button.Text = "Delete";
            this.DelLine_button.Click += new System.EventHandler(this.DelLine_button_Click);
            // 
            // AddNewLine_button
            // 
            this.AddNewLine_button.Location = new System.Drawing.Point(8, 32);
            this.AddNewLine_button.Name = "AddNewLine_button";
            this.AddNewLine_button.Size = new System.Drawing.Size(56, 23);
            this.AddNewLine_button.TabIndex = 4;
            this.AddNewLine_button.Text = "Add";
            this.AddNewLine_button.Click += new System.EventHandler(this.AddNewLine_button_Click);
            // 
            // ColumnSetGB
            // 
            this.ColumnSetGB.Controls.Add(this.numericUpDown1);
            this.ColumnSetGB.Controls.Add(this.comboBox1);
            this.ColumnSetGB.Controls.Add(this.textBox1);
            this.ColumnSetGB.Controls.Add(this.WidthLB);
            this.ColumnSetGB.Controls.Add(this.TypeLB);
            this.ColumnSetGB.Controls.Add(this.NameLB);
            this.ColumnSetGB.Location = new System.Drawing.Point(288, 144);
            this.ColumnSetGB.Name = "ColumnSetGB";
            this.ColumnSetGB.Size = new System.Drawing.Size(192, 128);
            this.ColumnSetGB.TabIndex = 3;
            this.ColumnSetGB.Text = "欄位設定";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.EditValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDown1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.numericUpDown1.Location = new System.Drawing.Point(88, 96);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Properties.Appearance.Options.UseTextOptions = true;
            this.numericUpDown1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numericUpDown1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.numericUpDown1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numericUpDown1.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.numericUpDown1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numericUpDown1.Properties.AutoHeight = false;
            this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numericUpDown1.Properties.Mask.EditMask = "d";
            this.numericUpDown1.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown1.Properties.MinValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDown1.Size = new System.Drawing.Size(96, 24);
            this.numericUpDown1.TabIndex = 6;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(88, 64);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AutoHeight = false;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "觸發日期",
            "觸發時間",
            "恢復日期",
            "恢復時間",
            "警報標題",
            "警報等級",
            "欄位順序",
            "經過時間",
            "觸發值"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(96, 24);
            this.comboBox1.TabIndex = 5;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(88, 32);
            this.textBox1.Name = "textBox1";
            this.textBox1.Properties.AutoHeight = false;
            this.textBox1.Size = new System.Drawing.Size(96, 24);
            this.textBox1.TabIndex = 4;
            this.textBox1.EditValueChanged += new System.EventHandler(this.textBox1_EditValueChanged);
            // 
            // WidthLB
            // 
            this.WidthLB.Appearance.Options.UseTextOptions = true;
            this.WidthLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.WidthLB.Location = new System.Drawing.Point(8, 96);
            this.WidthLB.Name = "WidthLB";
            this.WidthLB.Size = new System.Drawing.Size(72, 23);
            this.WidthLB.TabIndex = 3;
            this.WidthLB.Text = "Width";
            // 
            // TypeLB
            // 
            this.TypeLB.Appearance.Options.UseTextOptions = true;
            this.TypeLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TypeLB.Location = new System.Drawing.Point(8, 64);
            this.TypeLB.Name = "TypeLB";
            this.TypeLB.Size = new System.Drawing.Size(72, 23);
            this.TypeLB.TabIndex = 2;
            this.TypeLB.Text = "Choice";
            // 
            // NameLB
            // 
            this.NameLB.Appearance.Options.UseTextOptions = true;
            this.NameLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.NameLB.Location = new System.Drawing.Point(8, 32);
            this.NameLB.Name = "NameLB";
            this.NameLB.Size = new System.Drawing.Size(72, 23);
            this.NameLB.TabIndex = 1;
            this.NameLB.Text = "Name";
            // 
            // SetColorGB
            // 
            this.SetColorGB.Controls.Add(this.ForeColorBT);
            this.SetColorGB.Controls.Add(this.label2);
            this.SetColorGB.Controls.Add(this.TextColorBT);
            this.SetColorGB.Controls.Add(this.label3);
            this.SetColorGB.Location = new System.Drawing.Point(288, 32);
            this.SetColorGB.Name = "SetColorGB";
            this.SetColorGB.Size = new System.Drawing.Size(192, 100);
            this.SetColorGB.TabIndex = 2;
            this.SetColorGB.Text = "顏色設定";
            // 
            // ForeColorBT
            // 
            this.ForeColorBT.Location = new System.Drawing.Point(88, 64);
            this.ForeColorBT.Name = "ForeColorBT";
            this.ForeColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.ForeColorBT.Size = new System.Drawing.Size(96, 24);
            this.ForeColorBT.TabIndex = 18;
            this.ForeColorBT.OnColorChanged += new System.EventHandler(this.ForeColorBT_OnColorChange);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(8, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 17;
            this.label2.Text = "Column Color";
            // 
            // TextColorBT
            // 
            this.TextColorBT.Location = new System.Drawing.Point(88, 32);
            this.TextColorBT.Name = "TextColorBT";
            this.TextColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TextColorBT.Size = new System.Drawing.Size(96, 24);
            this.TextColorBT.TabIndex = 16;
            this.TextColorBT.OnColorChanged += new System.EventHandler(this.TextColorBT_OnColorChange);
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(8, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "Text Color";
            // 
            // listViewEx1
            // 
            this.listViewEx1.BackColor = System.Drawing.SystemColors.Window;
            this.listViewEx1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.OrderCH,
            this.NameCH,
            this.TypeCH});
            this.listViewEx1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listViewEx1.FullRowSelect = true;
            this.listViewEx1.GridLines = true;
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.Location = new System.Drawing.Point(8, 64);
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.Size = new System.Drawing.Size(272, 208);
            this.listViewEx1.SmallImageList = this.imageList1;
            this.listViewEx1.TabIndex = 1;
            this.listViewEx1.View = System.Windows.Forms.View.Details;
            this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
            // 
            // OrderCH
            // 
            this.OrderCH.Text = "欄位順序";
            // 
            // NameCH
            // 
            this.NameCH.Text = "欄位名稱";
            this.NameCH.Width = 86;
            // 
            // TypeCH
            // 
            this.TypeCH.Text = "欄位型別";
            this.TypeCH.Width = 121;
            // 
            // View_AlarmColumn
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.ClomnGB);
            this.Name = "View_AlarmColumn";
            this.Size = new System.Drawing.Size(504, 296);
            ((System.ComponentModel.ISupportInitialize)(this.ClomnGB)).EndInit();
            this.ClomnGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ColumnSetGB)).EndInit();
            this.ColumnSetGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SetColorGB)).EndInit();
            this.SetColorGB.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region 表單交握
		public BaseComponent Component
		{
			get
			{
				return _Component;
			}
		}

        public Vallera.DalmeRio.Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

		/// <summary>
		/// Rebuilds the panel from the bound component. The field is cleared first so that change
		/// handlers fired by setting the colour buttons return early and neither write back nor
		/// mark the project unsaved; it is restored afterwards.
		/// </summary>
		public void UpdateData()
		{
            BaseComponent back = _Component;
            _Component = null;
			this.UpdateData( back );
            _Component = back;
		}

		/// <summary>
		/// Subscribes to LanguageChanged only when a different component is bound, so rebinding the
		/// same component does not add a second handler. The language index is taken from the
		/// host's project.
		/// </summary>
		public void DataSource( IProject project , BaseComponent source, IDesignSurface ds )
		{
            _ds = ds;
            if ( _Component != source )
            {
                _Component = source;
                if ( source.DesignerHost != null )
                {
                    _project = source.DesignerHost.Project;
                    LangIndex = _project.LangIndex;
                    _project.LanguageChanged += new EventHandler ( Project_LanguageChanged );
                }
            }
		}
        #endregion

        private void UpdateData( BaseComponent source )
		{
			if (source == null)
				return;
			SF_AlarmView p = source as SF_AlarmView;
            LangIndex = GetLanguageIndex( source );
			OrderCH.Width = 60;
			NameCH.Width = 100;
			TypeCH.Width = 100;
			// Lifts the designer's limit of 100, leaving only the minimum of 16 as a bound on the
			// width.
			numericUpDown1.Properties.MaxValue = Int32.MaxValue;
            ForeColorBT.SelectColor = p.PropTitleText._propBrush.ForeColor;
            TextColorBT.SelectColor = p.PropTitleText._foreColor;
			ListViewRefreash ( p.PropFields );
		}

		private void ListViewRefreash(ArrayList PropField)
		{
			listViewEx1.Items.Clear();
            if (PropField.Count == 0) return;

			int i = 0;
			foreach(Prop_Field d in PropField)
			{
				ListViewItem item = new ListViewItem();
				// Tag and Text hold the row's position, which is also the field's index in
				// PropFields.
				item.Tag = i;
				item.Text = Convert.ToString(i);
                item.SubItems.Add( d.Text.Text[LangIndex] );
                // The combo box list is in FieldType order but the enum starts at 1, so FieldType
                // 1 maps to item 0 and FieldType 9 to item 8.
                item.SubItems.Add ( Convert.ToString( this.comboBox1.Properties.Items[ (int)d.FieldType -1 ] ) );
				listViewEx1.Items.Add(item);
				i++;
			}
		}

        /// <summary>
        /// Renumbers Tag and Text as 0..n-1 after any insert, delete or move, so the order column
        /// matches the row position.
        /// </summary>
        private void ReSetSerialNo()
		{
            if (listViewEx1.Items.Count == 0)
                return;
            int SerialNo = 0;
            foreach (ListViewItem item in listViewEx1.Items)
            {
                item.Tag = SerialNo;
                item.Text = Convert.ToString(SerialNo);
                SerialNo += 1;
            }
		}

		/// <summary>
		/// Moves one field between adjacent positions in both the property list and the list view,
		/// so the two stay index-aligned. For example, moving up from 2 removes at 2 and inserts at
		/// 1; because the target is adjacent, NextIndex is still valid after the removal.
		/// </summary>
		private ArrayList MoveListItem(SF_AlarmView alarm, int SelectIndex, int NextIndex)
		{
			Prop_Field field = (Prop_Field)alarm.PropFields[SelectIndex];
			alarm.PropFields.RemoveAt(SelectIndex);
			alarm.PropFields.Insert(NextIndex,field);
			listViewEx1.Items[SelectIndex].Remove();
			ListViewItem items = new ListViewItem();
			items.BackColor = Color.Transparent;
			items.SubItems.Add(field.Text.Text[LangIndex]);
            items.SubItems.Add( Convert.ToString( this.comboBox1.Properties.Items[ (int)field.FieldType -1 ]));
			// The new row has no order text of its own, so ReSetSerialNo below renumbers every
			// row.
			listViewEx1.Items.Insert(NextIndex,items);
			listViewEx1.Items[NextIndex].Selected = true;
            ReSetSerialNo();
            return alarm.PropFields;
		}

		/// <summary>
		/// Falls back to language 0 when the component has no designer host or project.
		/// </summary>
		private int GetLanguageIndex( BaseComponent component )
		{
			if (( component.DesignerHost != null ) && ( component.DesignerHost.Project != null ))
				return component.DesignerHost.Project.LangIndex;
			
			return 0;
		}

		private void TextBT_Click(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
			
			SF_AlarmView alarm=_Component as SF_AlarmView;
			int index=GetLanguageIndex( alarm );

			FontDialog f=new FontDialog();
			f.Font=alarm.PropViewContent.Fonts.Fonts[index];
			
			if (f.ShowDialog()==DialogResult.Cancel)
			{
				return;
			}
			alarm.PropViewContent.Fonts.Fonts[index]=f.Font;	

            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void listViewEx1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_Component == null || listViewEx1.Items.Count==0)
				return;
            SF_AlarmView alarm = _Component as SF_AlarmView;
            if (listViewEx1.SelectedItems.Count==0)
            {
                this.ColumnSetGB.Visible=false;
                return;
            }
            else
            {
                this.ColumnSetGB.Visible = true;
                // The group title shows the selected row's zero-based position.
                this.ColumnSetGB.Text=string.Format( RM.GetString("ColumnData") ,Convert.ToString( listViewEx1.SelectedItems[0].Index ));
                Prop_Field item = (Prop_Field)alarm.PropFields[listViewEx1.SelectedItems[0].Index];
                this.textBox1.Text = item.Text.Text[LangIndex];
                // Same one-based mapping: item index is FieldType minus 1.
                this.comboBox1.SelectedIndex = (int)item.FieldType - 1;
                this.numericUpDown1.Value = (Decimal)item.Width;
                listViewEx1.SelectedItems[0].BackColor = Color.Transparent;
            }

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void AddNewLine_button_Click(object sender, System.EventArgs e)
		{
            if (_Component == null || listViewEx1.Items.Count >= MaxItem)
				return;
            SF_AlarmView alarm = _Component as SF_AlarmView;
			ListViewItem item=new ListViewItem();
			item.Tag=listViewEx1.Items.Count;
			item.Text=Convert.ToString(listViewEx1.Items.Count);
            item.SubItems.Add("");
            item.SubItems.Add(Convert.ToString(this.comboBox1.Properties.Items[0]));
			listViewEx1.Items.Add(item);
            Prop_Field field = new Prop_Field();
            field.FieldType = FieldType.ActionDate;
            field.Text.Text[LangIndex] = "";
            field.Width = 16;
            alarm.PropFields.Add(field);
			
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		/// <summary>
		/// Deletes the selected rows, removing each field at the same index as its row so both
		/// lists stay aligned. Afterwards the row now at the last deleted index is selected, or the
		/// final row if that index has run past the end.
		/// </summary>
		private void DelLine_button_Click(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
			if (listViewEx1.SelectedItems.Count==0)
				return;
			SF_AlarmView alarm=_Component as SF_AlarmView;
			
			int SelectItem=0;
			foreach (ListViewItem item in listViewEx1.SelectedItems)
			{
				SelectItem=item.Index;
				item.Remove();
				alarm.PropFields.RemoveAt(SelectItem);
			}
			if (SelectItem<=listViewEx1.Items.Count-1)
				listViewEx1.Items[SelectItem].Selected=true;
			else
			{
				if (listViewEx1.Items.Count-1>=0)
					listViewEx1.Items[listViewEx1.Items.Count-1].Selected=true;
			}


			this.ReSetSerialNo();

            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void Up_button_Click(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
			// Moving needs exactly one selected row that is not already at the top.
			if (listViewEx1.SelectedItems.Count!=1 || listViewEx1.SelectedItems[0].Index==0)
				return;

			SF_AlarmView alarm=_Component as SF_AlarmView;
			int SelectIndex = this.listViewEx1.SelectedItems[0].Index;
			int NextIndex = SelectIndex-1;
            alarm.PropFields = this.MoveListItem(alarm,SelectIndex,NextIndex);
            
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void Down_button_Click(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
			// Moving needs exactly one selected row that is not already at the bottom.
			if (listViewEx1.SelectedItems.Count!=1 || listViewEx1.SelectedItems[0].Index==this.listViewEx1.Items.Count-1)
				return;

			SF_AlarmView alarm=_Component as SF_AlarmView;
			
			int SelectIndex = this.listViewEx1.SelectedItems[0].Index;
			int NextIndex = SelectIndex+1;
            alarm.PropFields = this.MoveListItem(alarm,SelectIndex,NextIndex);
	
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void ForeColorBT_OnColorChange(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
            SF_AlarmView alarm = _Component as SF_AlarmView;
            // The chosen colour is converted to the component's ColorType before it is stored. The
            // button is then set to the converted value so it shows what was actually saved.
            alarm.PropTitleText._propBrush.ForeColor = ImageProcess.ColorConvert(this.ForeColorBT.SelectColor,_Component.ColorType);
            this.ForeColorBT.SelectColor = ImageProcess.ColorConvert(this.ForeColorBT.SelectColor , _Component.ColorType);
            
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void TextColorBT_OnColorChange(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
            SF_AlarmView alarm=_Component as SF_AlarmView;
            // Converted the same way as the column colour, so stored and displayed colours match.
            alarm.PropTitleText._foreColor = ImageProcess.ColorConvert ( this.TextColorBT.SelectColor,_Component.ColorType );
            this.TextColorBT.SelectColor = ImageProcess.ColorConvert ( this.TextColorBT.SelectColor,_Component.ColorType ); 

            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void textBox1_EditValueChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
			if (listViewEx1.SelectedItems.Count==0)
				return;

			SF_AlarmView alarm=_Component as SF_AlarmView;
			
			 // Only the current language's caption is edited; captions for other languages are
			 // left unchanged.
			 this.listViewEx1.SelectedItems[0].SubItems[1].Text=this.textBox1.Text;
            Prop_Field field = (Prop_Field)alarm.PropFields[this.listViewEx1.SelectedItems[0].Index];
            field.Text.Text[LangIndex] = this.textBox1.Text;
            alarm.PropFields[this.listViewEx1.SelectedItems[0].Index] = field;

            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
			if (listViewEx1.SelectedItems.Count==0)
				return;

			SF_AlarmView alarm=_Component as SF_AlarmView;

			int Index= listViewEx1.SelectedItems[0].Index;
			((Prop_Field)alarm.PropFields[Index]).FieldType=(FieldType)( this.comboBox1.SelectedIndex+1 );
			listViewEx1.Items[Index].SubItems[2].Text=Convert.ToString ( this.comboBox1.SelectedItem );

            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
			if (listViewEx1.SelectedItems.Count==0)
				return;
			SF_AlarmView alarm=_Component as SF_AlarmView;
			((Prop_Field)alarm.PropFields[listViewEx1.SelectedItems[0].Index]).Width = Convert.ToInt32( (this.numericUpDown1.Value));

            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

        /// <summary>
        /// Reloads captions for the new language. The column editor is hidden because it still
        /// shows the previous language's text.
        /// </summary>
        private void Project_LanguageChanged(object sender, EventArgs e)
        {
            UpdateData();
            ColumnSetGB.Visible = false;
            return;
        }

        #region IRedrawAllContent 成員

        /// <summary>
        /// Reloads every caption from the resource set named ResourceSpace plus the UI language,
        /// then refreshes the rows so the type names use the new combo texts.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            string SettingsFile = View_AlarmColumn.ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            RM = new System.Resources.ResourceManager(SettingsFile, this.GetType().Assembly);
            this.ClomnGB.Text = RM.GetString("Column");
            OrderCH.Text = RM.GetString("Order");
            NameCH.Text = RM.GetString("Name");
            TypeCH.Text = RM.GetString("Type");
            SetColorGB.Text = RM.GetString("SetColor");
            NameLB.Text = RM.GetString("Name");
            TypeLB.Text = RM.GetString("Type");
            WidthLB.Text = RM.GetString("Width");
            int i = this.comboBox1.SelectedIndex;
            // Resource keys ColumnTypeItem0 onward replace the combo items in place, keeping their
            // positions and therefore the FieldType mapping.
            for (int j = 0; j < this.comboBox1.Properties.Items.Count; j++)
            {
                string ItemName = "ColumnTypeItem" + Convert.ToString(j);
                this.comboBox1.Properties.Items[j] = RM.GetString(ItemName);
            }
            i = this.comboBox1.SelectedIndex;
            i = 0;
            this.AddNewLine_button.ToolTip = RM.GetString("ButtonItem2");
            this.DelLine_button.ToolTip = RM.GetString("ButtonItem3");
            this.Up_button.ToolTip = RM.GetString("ButtonItem0");
            this.Down_button.ToolTip = RM.GetString("ButtonItem1");

            i = 0;
            // Labels receive SetColorItem0, 1, ... in Controls order. label2 was added before
            // label3, so label2 gets item 0.
            foreach (System.Windows.Forms.Control c in this.SetColorGB.Controls)
            {
                if ((c is DevExpress.XtraEditors.LabelControl) == true)
                {
                    string TextName = "SetColorItem" + Convert.ToString(i);
                    c.Text = RM.GetString(TextName);
                    i += 1;
                }
            }
            ColumnSetGB.Visible = false;
            if (_Component == null)
                return;
            SF_AlarmView p=_Component as SF_AlarmView;
            ListViewRefreash( p.PropFields );
        }

        #endregion
    }
}
