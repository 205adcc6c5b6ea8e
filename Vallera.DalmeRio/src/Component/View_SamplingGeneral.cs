/*
 * A property panel that edits an SF_DataSamplingView: which sampling it shows, its font for the
 * current project language, and its title-row and selected-row colors. DataSource must be called
 * first; it binds the component and design surface and subscribes to the project's
 * LanguageChanged. UpdateData then copies the component's values into the controls. Each editor
 * event writes its value back to the component, redraws through _ds and marks the project unsaved.
 * RedrawAllContent loads the captions from a resource set chosen by the workbench UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Compiler;
using System.Data.SqlClient;
using Vallera.DalmeRio.UI;
using Common;

namespace Vallera.DalmeRio.Component
{
	public class View_SamplingGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel,Vallera.DalmeRio.UI.IRedrawAllContent
	{
		/// <summary>
		/// Prefix of the caption resource base name; RedrawAllContent appends
		/// WorkbenchService.UiLanguage to pick one resource set per UI language.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_DataSamplingView.Resource.";

		#region 視窗控件變數	
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private FontControl fontControl1;
		private Vallera.DalmeRio.UI.ColorButtonEx TitleBackColorBT;
		private Vallera.DalmeRio.UI.ColorButtonEx TitleTextColorBT;
		private Vallera.DalmeRio.UI.ColorButtonEx SelectBackColorBT;
		private Vallera.DalmeRio.UI.ColorButtonEx SelectForeColorBT;		
		private System.ComponentModel.Container components = null;
		#endregion

		
		
		/*變數*/
		Vallera.DalmeRio.Project.F7000.DataSamplingManager _dsm;
		/// <summary>
		/// The component being edited. While it is null, every change handler returns at once
		/// without writing anything.
		/// </summary>
		BaseComponent _Component = null;
		IDesignSurface _ds;		
		/// <summary>
		/// The project whose LanguageChanged this panel is subscribed to, kept so the handler can
		/// be removed again.
		/// </summary>
		IProject _project;	
		/// <summary>
		/// 建構函數
		/// </summary>
		public View_SamplingGeneral()
		{			
			InitializeComponent();
		}
		/// <summary>
		///清理所有正在使用的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Removes the subscription whether or not disposing is true, so the project's event no
			// longer holds a reference to this panel.
			if(_project!=null)
			{
				// A newly built delegate removes the earlier one because delegates compare equal
				// by target and method.
				_project.LanguageChanged-=new EventHandler(_project_LanguageChanged);
				_project=null;
			}			
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		///此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		///修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.fontControl1 = new Common.FontControl();
			this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.TitleBackColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.TitleTextColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.SelectBackColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.SelectForeColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.fontControl1);
			this.groupControl1.Controls.Add(this.comboBoxEdit1);
			this.groupControl1.Controls.Add(this.labelControl5);
			this.groupControl1.Controls.Add(this.labelControl6);
			this.groupControl1.Location = new System.Drawing.Point(8, 8);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(200, 112);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "groupControl1";
			// 
			// fontControl1
			// 
			this.fontControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fontControl1.Location = new System.Drawing.Point(88, 72);
			this.fontControl1.Name = "fontControl1";
			this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 18F);
			this.fontControl1.Size = new System.Drawing.Size(96, 24);
			this.fontControl1.TabIndex = 60;
			this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.Location = new System.Drawing.Point(88, 32);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit1.Size = new System.Drawing.Size(96, 21);
			this.comboBoxEdit1.TabIndex = 4;
			this.comboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl5.Location = new System.Drawing.Point(12, 77);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(25, 14);
			this.labelControl5.TabIndex = 3;
			this.labelControl5.Text = "Font";
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl6.Location = new System.Drawing.Point(12, 37);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(48, 14);
			this.labelControl6.TabIndex = 2;
			this.labelControl6.Text = "Sampling";
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.TitleBackColorBT);
			this.groupControl2.Controls.Add(this.TitleTextColorBT);
			this.groupControl2.Controls.Add(this.labelControl2);
			this.groupControl2.Controls.Add(this.labelControl1);
			this.groupControl2.Location = new System.Drawing.Point(216, 8);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(200, 112);
			this.groupControl2.TabIndex = 1;
			this.groupControl2.Text = "Title";
			// 
			// TitleBackColorBT
			// 
			this.TitleBackColorBT.Location = new System.Drawing.Point(88, 72);
			this.TitleBackColorBT.Name = "TitleBackColorBT";
			this.TitleBackColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.TitleBackColorBT.Size = new System.Drawing.Size(96, 24);
			this.TitleBackColorBT.TabIndex = 18;
			this.TitleBackColorBT.OnColorChanged += new System.EventHandler(this.TitleBackColorBT_OnColorChanged);
			// 
			// TitleTextColorBT
			// 
			this.TitleTextColorBT.Location = new System.Drawing.Point(88, 32);
			this.TitleTextColorBT.Name = "TitleTextColorBT";
			this.TitleTextColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.TitleTextColorBT.Size = new System.Drawing.Size(96, 24);
			this.TitleTextColorBT.TabIndex = 17;
			this.TitleTextColorBT.OnColorChanged += new System.EventHandler(this.TitleTextColorBT_OnColorChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(12, 77);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(56, 14);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "Back Color";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(12, 37);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(57, 14);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Text Color";
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.SelectBackColorBT);
			this.groupControl3.Controls.Add(this.SelectForeColorBT);
			this.groupControl3.Controls.Add(this.labelControl3);
			this.groupControl3.Controls.Add(this.labelControl4);
			this.groupControl3.Location = new System.Drawing.Point(424, 8);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(212, 112);
			this.groupControl3.TabIndex = 2;
			this.groupControl3.Text = "Select";
			// 
			// SelectBackColorBT
			// 
			this.SelectBackColorBT.Location = new System.Drawing.Point(110, 72);
			this.SelectBackColorBT.Name = "SelectBackColorBT";
			this.SelectBackColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.SelectBackColorBT.Size = new System.Drawing.Size(96, 24);
			this.SelectBackColorBT.TabIndex = 22;
			this.SelectBackColorBT.OnColorChanged += new System.EventHandler(this.SelectBackColorBT_OnColorChanged);
			// 
			// SelectForeColorBT
			// 
			this.SelectForeColorBT.Location = new System.Drawing.Point(110, 32);
			this.SelectForeColorBT.Name = "SelectForeColorBT";
			this.SelectForeColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.SelectForeColorBT.Size = new System.Drawing.Size(96, 24);
			this.SelectForeColorBT.TabIndex = 21;
			this.SelectForeColorBT.OnColorChanged += new System.EventHandler(this.SelectForeColorBT_OnColorChanged);
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(8, 77);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(95, 14);
			this.labelControl3.TabIndex = 20;
			this.labelControl3.Text = "Background Color";
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Location = new System.Drawing.Point(8, 37);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(94, 14);
			this.labelControl4.TabIndex = 19;
			this.labelControl4.Text = "Foreground Color";
			// 
			// View_SamplingGeneral
			// 
			this.Controls.Add(this.groupControl3);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.Name = "View_SamplingGeneral";
			this.Size = new System.Drawing.Size(641, 128);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			this.groupControl3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#region Properties
		/// <summary>
		/// Read-only; set only through DataSource.
		/// </summary>
		public BaseComponent Component
		{ 
			get{return this._Component;}
		}
		public Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get{return _ds;}
		}
		#endregion 
		#region System Function

		/// <summary>
		/// 更新數據
		/// </summary>
		public void UpdateData()
		{
			// _Component is cleared while the controls are loaded. Setting SelectFont, SelectColor
			// or SelectedItem fires the handlers, which then hit their null check and do not write
			// back, redraw or mark the project unsaved. It is restored afterwards; if it was null,
			// nothing loads.
			BaseComponent c=_Component;
			_Component=null;
			this.UpdateData(c);
			_Component=c;			
		}
		/// <summary>
		/// 設置ds，觀察者模式
		/// </summary>
		/// <param name="source"></param>
		public void DataSource(Vallera.DalmeRio.Project.IProject project,BaseComponent source,Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			_ds=ds;
			// Passing the same source again only replaces _ds; the component and subscription are
			// kept. When the source changes it is dereferenced, so it must not be null.
			if(_Component!=source)
			{
				_Component = source;
				// The old project is released first. If the new source has no DesignerHost,
				// _project stays null and language changes are no longer followed.
				if(_project!=null)
				{
					_project.LanguageChanged-=new EventHandler(_project_LanguageChanged);
					_project=null;
				}
				//訂閱project的語言改變
				if(source.DesignerHost!=null)
				{
					_project = source.DesignerHost.Project;
					// The handler on the previous project is removed first, so only the latest
					// project is kept for removal in Dispose.
					_project.LanguageChanged +=new EventHandler(_project_LanguageChanged);					
				}
			}
		}
		/// <summary>
		/// Index into PropFonts.Fonts. For example, LangIndex 2 selects Fonts[2]; with no
		/// DesignerHost it falls back to 0.
		/// </summary>
		private int GetLanguageIndex(BaseComponent source)
		{
			if(source.DesignerHost!=null)
			{
				return source.DesignerHost.Project.LangIndex;
			}
			else
			{
				return 0;
			}
		}
		// 更新數據
		private void UpdateData(BaseComponent source)
		{				
			if(source==null){return;}
			// The source must be an SF_DataSamplingView; for any other type the as cast yields
			// null.
			SF_DataSamplingView sfDataSampling = source as SF_DataSamplingView;
			int i=GetLanguageIndex(source);			
			// Taken from the current project in ProjectService, not from _project. It must be set
			// before SetComboBoxItem, which reads it.
			_dsm = (Vallera.DalmeRio.Project.F7000.DataSamplingManager)Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject.GetManager("DataSamplingManager");

			this.fontControl1.SelectFont = sfDataSampling.PropFonts.Fonts[i];

			this.TitleTextColorBT.SelectColor = sfDataSampling.PropDataSampling.TitleRowColor.ForeColor;
			this.TitleBackColorBT.SelectColor = sfDataSampling.PropDataSampling.TitleRowColor.BackColor;
			this.SelectForeColorBT.SelectColor = sfDataSampling.PropDataSampling.SelectRowColor.ForeColor;
			this.SelectBackColorBT.SelectColor = sfDataSampling.PropDataSampling.SelectRowColor.BackColor;
			
			// Rebuilding the list clears the selection. The matching item is then found by
			// comparing Index with SamplingTag as strings; for example, SamplingTag 3 selects the
			// item whose Index is 3. If none matches, nothing is selected.
			this.SetComboBoxItem();
			foreach(SamplingStructure ss in this.comboBoxEdit1.Properties.Items)
			{
				if(ss.Index.ToString() == sfDataSampling.PropDataSampling.SamplingTag.ToString())
				{
					this.comboBoxEdit1.SelectedItem = ss;
					break;
				}
			}
		}
		//設置ComboBoxEdit的項目
		private void SetComboBoxItem()
		{							
			// Fills the list with the manager's SamplingStructure objects and leaves the selection
			// at -1 until UpdateData matches one.
			this.comboBoxEdit1.Properties.Items.Clear();
			foreach (Vallera.DalmeRio.Project.F7000.SamplingStructure samp in this._dsm.GetSampling())
			{		
				this.comboBoxEdit1.Properties.Items.Add(samp);
			}		
			this.comboBoxEdit1.SelectedIndex=-1;
		}
		
		private void comboBoxEdit1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(this._Component==null){return;}
			SF_DataSamplingView sfDataSampling = this._Component  as SF_DataSamplingView;
			// Only the sampling's Index is stored in SamplingTag, the key UpdateData matches on.
			// If clearing the selection fires this handler with no item, that happens inside
			// UpdateData while _Component is null, so the early return covers it.
			SamplingStructure ss = (SamplingStructure)this.comboBoxEdit1.SelectedItem;
			sfDataSampling.PropDataSampling.SamplingTag= ss.Index;
			// The unsaved flag is set only when both a designer host and a project exist.
			if(null != this._Component.DesignerHost && null != this._Component.DesignerHost.Project)
			{
				this._Component.DesignerHost.Project.ProjectSaved = false;			
			}	
		}

		private void fontControl1_SelectFontChanged(object sender, System.EventArgs e)
		{
			if(this._Component==null){return;}
			// Only the slot for the current language is replaced; fonts for other languages are
			// unchanged.
			int i=this.GetLanguageIndex(_Component);
			SF_DataSamplingView sfDataSampling = this._Component  as SF_DataSamplingView;			
			sfDataSampling.PropFonts.Fonts[i] = this.fontControl1.SelectFont ;
			// Relies on _ds having been set by DataSource.
			this._ds.RedrawContent(true);
			if(null != this._Component.DesignerHost && null != this._Component.DesignerHost.Project)
			{
				this._Component.DesignerHost.Project.ProjectSaved = false;
			}
	
		}

		private void TitleTextColorBT_OnColorChanged(object sender, System.EventArgs e)
		{
			if(this._Component==null){return;}
			SF_DataSamplingView sfDataSampling = this._Component  as SF_DataSamplingView;		
			//顏色轉換
			this.TitleTextColorBT.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(this.TitleTextColorBT.SelectColor,this._Component.ColorType);
			sfDataSampling.PropDataSampling.TitleRowColor.ForeColor = this.TitleTextColorBT.SelectColor ;
			this._ds.RedrawContent(true);
			if(null != this._Component.DesignerHost && null != this._Component.DesignerHost.Project)
			{
				this._Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		/// <summary>
		/// Same steps as the title text color, applied to the title row's back color.
		/// </summary>
		private void TitleBackColorBT_OnColorChanged(object sender, System.EventArgs e)
		{
			if(this._Component==null){return;}
			SF_DataSamplingView sfDataSampling = this._Component  as SF_DataSamplingView;		
			//顏色轉換
			this.TitleBackColorBT.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(this.TitleBackColorBT.SelectColor,this._Component.ColorType);
			sfDataSampling.PropDataSampling.TitleRowColor.BackColor = this.TitleBackColorBT.SelectColor ;
			this._ds.RedrawContent(true);
			if(null != this._Component.DesignerHost && null != this._Component.DesignerHost.Project)
			{
				this._Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		/// <summary>
		/// Same steps, applied to the selected row's fore color.
		/// </summary>
		private void SelectForeColorBT_OnColorChanged(object sender, System.EventArgs e)
		{
			if(this._Component==null){return;}
			SF_DataSamplingView sfDataSampling = this._Component  as SF_DataSamplingView;		
			//顏色轉換
			this.SelectForeColorBT.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(this.SelectForeColorBT.SelectColor,this._Component.ColorType);
			sfDataSampling.PropDataSampling.SelectRowColor.ForeColor = this.SelectForeColorBT.SelectColor ;
			this._ds.RedrawContent(true);
			if(null != this._Component.DesignerHost && null != this._Component.DesignerHost.Project)
			{
				this._Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		/// <summary>
		/// Same steps, applied to the selected row's back color.
		/// </summary>
		private void SelectBackColorBT_OnColorChanged(object sender, System.EventArgs e)
		{
			if(this._Component==null){return;}
			SF_DataSamplingView sfDataSampling = this._Component  as SF_DataSamplingView;		
			//顏色轉換
			this.SelectBackColorBT.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(this.SelectBackColorBT.SelectColor,this._Component.ColorType);
			sfDataSampling.PropDataSampling.SelectRowColor.BackColor = this.SelectBackColorBT.SelectColor ;
			this._ds.RedrawContent(true);
			if(null != this._Component.DesignerHost && null != this._Component.DesignerHost.Project)
			{
				this._Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		
		private void _project_LanguageChanged(object sender, System.EventArgs e)
		{			
			// Reloads every control so the font shown matches the new LangIndex.
			this.UpdateData();
		}	

		public void RedrawAllContent()
		{						
			IPropertyService propertyService = (IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
			// A new ResourceManager is built on each call, so a changed UI language takes effect
			// the next time this runs; its captions replace the designer defaults.
			string baseResource = ResourceSpace + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager RM = new ResourceManager(baseResource,this.GetType().Assembly);	

			this.groupControl1.Text =  RM.GetString("Generally");
			this.labelControl6.Text=RM.GetString("Sampling");
			this.labelControl5.Text=RM.GetString("Font");			
			this.groupControl2.Text=RM.GetString("Title");			
			this.labelControl1.Text=RM.GetString("TitleTextColor");
			this.labelControl2.Text=RM.GetString("TitleBackColor");
			this.groupControl3.Text=RM.GetString("Select");
			this.labelControl4.Text =  RM.GetString("SelectForeColor");
			this.labelControl3.Text=RM.GetString("SelectBackColor");							
		}		
		#endregion
    }
}
