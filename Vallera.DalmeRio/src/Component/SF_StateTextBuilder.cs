/*
 * Provides the design-time parts of the state text component. SF_StateTextBuilder creates the
 * component with per-language fonts and hands out its checker, compiler, uncompiler and toolbox
 * image. It also sets the state colors to contrast with the open screen. View_StateTextGeneral is
 * the property panel for the read tag, state format and the current language's font; it writes
 * edits straight into the component and notifies the designer host. View_StatePicture_Text reuses
 * the shared state text view for state pictures, redrawing and marking the project unsaved on text
 * changes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Data;

using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_StateTextBuilder 的摘要描述。
	/// </summary>
	public class SF_StateTextBuilder : ComponentBuilder
	{
		public SF_StateTextBuilder()
		{
		}

		#region IComponentBuild 成員

		/// <summary>
		/// Copies each language item's font into the font slot at that item's ID, skipping items
		/// with LngID 0. Without a current project every slot keeps its default font.
		/// </summary>
		public override BaseComponent CreateComponent(string classID)
		{
			SF_StateText vSF_StateText=new SF_StateText();

			if(ProjectService.Projects.CurrentProject!=null)
			{
				LanguageManager vLanguageManager=(LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
				foreach(LngItem vLngItem in vLanguageManager.GetAllLngItem())
				{
					if(vLngItem.LngID!=0)
						vSF_StateText.PropFonts.Fonts[vLngItem.ID]=vLngItem.LngFont;
				}
			}

			return vSF_StateText;
 		}

		public override Vallera.DalmeRio.Compiler.BaseComponentChecked CreateCheck(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_StateTextChecked();
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_StateTextCompiler();
		}

		public override Image CreateImage(string classID)
		{
			// The icon is an embedded bitmap. If the resource name does not match, the stream is
			// null and Image.FromStream throws.
			Stream vStream=this.GetType().Assembly.GetManifestResourceStream(
			"Vallera.DalmeRio.Component.SF_StateText.StateText.bmp");

			return Image.FromStream(vStream);
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_StateTextUncompiler();
		}
		#endregion


		public override void InitialComponent(BaseComponent component, IProject project)
		{
			base.InitialComponent (component, project);

			//change color
			SF_StateText vSF_StateText = component as SF_StateText;
			// Without a workbench service or an active design window, the colors from construction
			// are kept.
			WorkbenchService ser = ServiceManager.GetService("WorkbenchService") as WorkbenchService;

			if(ser == null)
				return;
			IDesignWindow vWindow = ser.ActiveDocument as IDesignWindow;
			if(vWindow==null)
				return;

			BaseScreen frame = vWindow.DesignSurface.Frame;

			Color backColor=Color.White;
			Color foreColor=Color.Black;
			// GetBrightness returns 0 to 1. Above 0.5 the screen counts as light, so the pair of
			// locals is swapped.
			if(frame.BackColor.GetBrightness()>0.5f) //is white
			{
				backColor=Color.Black;
				foreColor=Color.White;
			}

			// Each state takes the locals crosswise. On a white screen (brightness 1.0) every
			// state gets black text on a white background; on a dark one, white text on black.
			foreach(Prop_StateItem_2 vStateItem in vSF_StateText.PropState.States)
			{
				vStateItem.Text.BackColor=foreColor;
				vStateItem.Text.ForeColor=backColor;
			}
		
		}
	}

	#region View_StateTextGeneral
	/// <summary>
	/// View_StateTextGeneral 的摘要描述。
	/// </summary>
	public class View_StateTextGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel,Vallera.DalmeRio.UI.IRedrawAllContent
	{
		private System.Windows.Forms.FontDialog fontDialog1;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private Common.FontControl fontControl1;
		private DevExpress.XtraEditors.GroupControl groupBox2;
		private DevExpress.XtraEditors.ComboBoxEdit cbFormat;
		private Vallera.DalmeRio.VarComboBox varComboBox1;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The component being edited. The change handlers do nothing while it is null.
		/// </summary>
		private BaseComponent _Component;

		public View_StateTextGeneral()
		{
			// 此為 Windows Form 設計工具所需的呼叫。
			InitializeComponent();
		}


		protected override void Dispose( bool disposing )
		{
			// Unhooks the language event so the project stops calling into this panel after
			// disposal.
			if(_project!=null)
			{
				_project.LanguageChanged-=new EventHandler(_project_LanguageChanged);
				_project=null;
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
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.fontControl1 = new Common.FontControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.cbFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFormat.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.groupBox1.Appearance.Options.UseBackColor = true;
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.fontControl1);
            this.groupBox1.Location = new System.Drawing.Point(8, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 64);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.Text = "Font";
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(80, 32);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(136, 21);
            this.fontControl1.TabIndex = 21;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbFormat);
            this.groupBox2.Controls.Add(this.varComboBox1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(232, 96);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.Text = "狀態";
            // 
            // cbFormat
            // 
            this.cbFormat.Location = new System.Drawing.Point(80, 64);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Properties.AutoHeight = false;
            this.cbFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFormat.Properties.Items.AddRange(new object[] {
            "Boolean",
            "Bit Index",
            "Value"});
            this.cbFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cbFormat.Size = new System.Drawing.Size(136, 21);
            this.cbFormat.TabIndex = 26;
            this.cbFormat.SelectedValueChanged += new System.EventHandler(this.cbFormat_SelectionChangeCommitted);
            // 
            // varComboBox1
            // 
            this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray = false;
            this.varComboBox1.fBool = true;
            this.varComboBox1.fByte = true;
            this.varComboBox1.fChar = true;
            this.varComboBox1.fDWord = true;
            this.varComboBox1.fFloat = false;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = false;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(80, 32);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(136, 21);
            this.varComboBox1.TabIndex = 25;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(16, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 21);
            this.label2.TabIndex = 24;
            this.label2.Text = "格式";
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 21);
            this.label1.TabIndex = 23;
            this.label1.Text = "Read Tag";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(16, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(56, 21);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "字型";
            // 
            // View_StateTextGeneral
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "View_StateTextGeneral";
            this.Size = new System.Drawing.Size(248, 184);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbFormat.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region IAttributePanel 成員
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
		/// Clears _Component while the controls are refilled. The controls' change handlers check
		/// for null, so they do not write the shown values back or raise a project change.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent vc=_Component;
			_Component=null;
			UpdateData(vc);
			_Component=vc;
		}

		/// <summary>
		/// Uses font slot 0 when the component has no designer host.
		/// </summary>
		private int GetLanguageIndex(BaseComponent source)
		{
			if(source.DesignerHost!=null)
			{
				return source.DesignerHost.Project.LangIndex;
			}
			else 
				return 0;
		}

		private void UpdateData(BaseComponent source)
		{
			if(source==null)
				return;

			SF_StateText com=source as SF_StateText;

			int Index=GetLanguageIndex(source);

			varComboBox1.Project=ProjectService.Projects.CurrentProject;
			varComboBox1.ChoiceVarId=com.PropReadTag.ID;

			// The combo index is the StateFormat value minus one; for example, a value of 2
			// selects item 1, Bit Index.
			cbFormat.SelectedIndex = (int)com.PropState.StateFormat-1;

			fontControl1.SelectFont=com.PropFonts.Fonts[Index];
			
		}

		private Vallera.DalmeRio.Design.IDesignSurface _ds;
		private   IProject _project;
		/// <summary>
		/// The surface is stored on every call. The language subscription moves only when a
		/// different component arrives: the old project's handler is removed before the new host's
		/// project is hooked.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source, Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			_ds=ds;
			if(source!=_Component)
			{
				_Component=source;

				if(_project!=null)
				{
					_project.LanguageChanged-=new EventHandler(_project_LanguageChanged);
					_project=null;
				}

				if(source.DesignerHost!=null)
				{
					_project=source.DesignerHost.Project;
					_project.LanguageChanged+=new EventHandler(_project_LanguageChanged);
				}
			}
		}

		/// <summary>
		/// Relabels the panel from the resource set named after the workbench UI language. It
		/// returns early if no property service is registered.
		/// </summary>
		public void RedrawAllContent()
		{
			//Language
			IPropertyService serv = (IPropertyService) ServiceManager.GetService("PropertyService");

			if(serv == null)
				return;
            string fileName = "Vallera.DalmeRio.Component.SF_StateText.Resource." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager itsRes = new System.Resources.ResourceManager(fileName ,this.GetType().Assembly);

			//component language
			groupBox1.Text = itsRes.GetString("Text");
			groupBox2.Text = itsRes.GetString("State");
			label1.Text = itsRes.GetString("ReadVariable");
			label2.Text = itsRes.GetString("Format");
			labelControl1.Text = itsRes.GetString("Font");


		}
		#endregion

		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_StateText sti=_Component as SF_StateText;

			// Stores both the tag's ID and its name from the combo's current choice.
			sti.PropReadTag.ID=varComboBox1.ChoiceVarId;
			sti.PropReadTag.Name=varComboBox1.ChoiceVarName;

			if(_Component.DesignerHost!=null)
				_Component.DesignerHost.OnProjectChange();
		}

		private void cbFormat_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_StateText sti=_Component as SF_StateText;

			// Inverse of the minus one in UpdateData: item 0 stores value 1.
			sti.PropState.StateFormat=(StateFormats)(cbFormat.SelectedIndex+1);

			if(_Component.DesignerHost!=null)
				_Component.DesignerHost.OnProjectChange();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		private void fontControl1_SelectFontChanged(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_StateText sti=_Component as SF_StateText;
			// The font goes only into the current language's slot, so other languages keep their
			// own fonts.
			int Index=GetLanguageIndex(sti);

			sti.PropFonts.Fonts[Index]=fontControl1.SelectFont;

			// _ds comes from DataSource; redrawing makes the new font show at once.
			_ds.RedrawContent(true);

			if(_Component.DesignerHost!=null)
				_Component.DesignerHost.OnProjectChange();
		}

		/// <summary>
		/// Refills the controls so the font shown matches the newly selected language.
		/// </summary>
		private void _project_LanguageChanged(object sender, EventArgs e)
		{
			UpdateData();
		}
	}
	#endregion

	#region View_StatePicture_Text

	/// <summary>
	/// View_StatePicture_Text 的摘要描述。
	/// </summary>
	public class View_StatePicture_Text : Vallera.DalmeRio.Component.View_StateText
	{
		public View_StatePicture_Text()
			: base()
		{
			UseGlisten=true;
		}

		/// <summary>
		/// Acts only when the component is a state picture. It redraws the design surface and marks
		/// the project unsaved, reading DesignerHost without a null check.
		/// </summary>
		public override void TextChanged()
		{
			SF_StatePicture spc=Component as SF_StatePicture;

			if(spc==null)
				return;

			ds.RedrawContent(true);

			if(Component.DesignerHost.Project!=null)
				Component.DesignerHost.Project.ProjectSaved=false;
		}
	}

	#endregion

}
