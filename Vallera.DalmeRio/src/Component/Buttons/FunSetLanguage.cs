/*
 * Defines two button functions and a property panel. FunSetLanguage stores a chosen language item
 * ID and writes it to the design file with a version number and flag. When compiling, it
 * translates that ID through the "LanguageTable" into a runtime index, and its check requires a
 * matching enabled language in the project. MomentaryPanel edits a FunMomentary's write tag
 * through a variable combo box, clearing its function reference while loading so change events
 * don't write back. FunChangeScreen stores its target screen as a Guid and compiles it as that
 * screen's PageCode; after uncompiling, it holds the page code until UncompilerInitialCorelation
 * maps it back to a Guid.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Resources;
using System.IO;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
    
namespace Vallera.DalmeRio.Component.Buttons
{
	//=======================================================================================
	public	class FunSetLanguage : AbstractFunction
    {
        /// <summary>
        /// Matched against LngItem.ID in DataChecked and against the OriginalIndex column of the
        /// LanguageTable in Compiler.
        /// </summary>
        public int LangIndex = 0;//選用的語系

        public override Functions FunctionCode
        {
            get { return Functions.ChangeLang;}
        }

        public FunSetLanguage(SF_FunctionButton source)
            :base(source)
        {
        }

        //設定內容窗格使用這個函數取得資料
        public override System.Windows.Forms.Control GetPropertyPanel()
        {
            SetLanguagePanel panel = new SetLanguagePanel();
            panel.Project      = Button.DesignerHost.Project;
            panel.PropFunction = this;
            panel.RedrawAllContent();
            panel.UpdateData();
            return panel;
        }

        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // The design-file record is version 2000, then the flag, then LangIndex;
            // OnLoadFromStream must read in this same order.
            writer.Write(2000);
            writer.Write(this.ActionFlag);
            writer.Write(LangIndex);
        }

        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The version is read only to move past it; its value is not checked.
            reader.ReadInt32();//Version
            this.ActionFlag = reader.ReadBoolean();
            this.LangIndex  = reader.ReadInt32();
        }

        //===========================================================
        //指令編輯
        //===========================================================
        public override void Compiler(BaseComponent c, System.Data.DataSet resData, System.IO.Stream stream)
        {
            base.Compiler(c, resData, stream);//writer FunTableIndex FuncCode
            BinaryWriter writer= new BinaryWriter(stream);
            // Convert.ToInt32 turns the flag into 1 or 0, which Uncompiler reads back with
            // ReadInt32 and Convert.ToBoolean.
            writer.Write(Convert.ToInt32(this.ActionFlag));
            // Stays -1 when no row matches; e.g. LangIndex 3 with rows only for OriginalIndex 0
            // and 1 compiles as -1.
            int languageIndex = -1;
            System.Data.DataTable languageTable = resData.Tables["LanguageTable"];
            foreach(System.Data.DataRow dr in languageTable.Rows) {
                // The (int) casts unbox, so both columns must hold Int32 values.
                if((int) dr["OriginalIndex"] == this.LangIndex) {
                    languageIndex = (int) dr["Index"];
                    break;
                }
            }
            writer.Write(languageIndex);//index
        }

        //反編譯
        public override void Uncompiler(int version, BaseComponent c, DataSet resData, Stream stream)
        {
            base.Uncompiler(version, c, resData, stream);
            BinaryReader reader = new BinaryReader(stream);
            this.ActionFlag = Convert.ToBoolean(reader.ReadInt32());
            // Reads the two ints in the order Compiler wrote them after the base header.
            this.LangIndex  = reader.ReadInt32();
        }

        //===========================================================
        //資料檢查編輯
        //===========================================================
        public override bool DataChecked(IProject project)
        {
            bool result = false;
            IPropertyService PropService = (IPropertyService) ServiceManager.GetService("PropertyService");
            WorkbenchService WS = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            Vallera.DalmeRio.UI.IOutputPad outputPad = (Vallera.DalmeRio.UI.IOutputPad) WS.PadViewManager.FindViewByID("OutputPad");
            LanguageManager langMgr = (LanguageManager) project.GetManager("LanguageManager");
            //檢查項目
            string Language	    = ServiceManager.WorkbenchService.UiLanguage;
            // Msg9 is taken from the checking resources for the current UI language.
            ResourceManager res = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + Language, this.GetType().Assembly);
            foreach(LngItem lng in langMgr.GetAllLngItem())
            {
                // An item with LngID 0 is never accepted, the same case SF_FrameBuilder skips when
                // assigning fonts.
                if(lng.ID == this.LangIndex && lng.LngID != 0 && lng.Enabled == true)
                {
                    result = true;
                    break;
                }
            }
            if(result == false)
            {
                //自動於錯誤視窗顯示
                string msg = string.Format(res.GetString("Msg9"), Button.Name);
                // Reported as a component error tied to this button and its screen, and the method
                // returns false.
                outputPad.Message(new ComponentErrorMessage(msg, project, Button.GetScreen(), Button));
                result = false;
            }
            return result;
        }
	}//end of class FunSetLanguage

    //==============================================
    public class MomentaryPanel : DevExpress.XtraEditors.XtraUserControl, UI.IRedrawAllContent
    {
        IPropertyService _ps = null;
        System.ComponentModel.Container components = null;
        FunMomentary _propFunction;
        DevExpress.XtraEditors.LabelControl label1;
        VarComboBox varComboBox1;
        public IProject  Project;

        /// <summary>
        /// While the combo box is loaded, _propFunction is null, so if setting ChoiceVarId raises
        /// ChoiceChanged, the handler returns without copying the loaded id back or marking the
        /// project unsaved.
        /// </summary>
        public FunMomentary PropFunction
        {
            get {return _propFunction;}
            set 
            {
                if(_propFunction == value)
                    return;
                _propFunction = null;
                Intenal_UpdateData(value); //注意這裡呼叫的不是公開UpdateData函式
                _propFunction = value;
            }
        }

        public MomentaryPanel()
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

        //================================
        //System Function
	    private void InitializeComponent()
	    {
		    this.label1 = new DevExpress.XtraEditors.LabelControl();
		    this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
		    this.SuspendLayout();
		    this.label1.Appearance.Options.UseTextOptions = true;
		    this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
		    this.label1.Location = new System.Drawing.Point(0, 5);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(24, 14);
		    this.label1.TabIndex = 4;
		    this.label1.Text = "寫入";
		    this.varComboBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			    | System.Windows.Forms.AnchorStyles.Right;
		    this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
		    this.varComboBox1.fArray = false;
		    this.varComboBox1.fBool = true;
		    this.varComboBox1.fByte = true;
		    this.varComboBox1.fChar = false;
		    this.varComboBox1.fDWord = true;
		    this.varComboBox1.fFloat = false;
		    this.varComboBox1.fInt = true;
		    this.varComboBox1.fLong = true;
		    this.varComboBox1.fString = false;
		    this.varComboBox1.fWord = true;
		    this.varComboBox1.Location = new System.Drawing.Point(112, 0);
		    this.varComboBox1.Name = "varComboBox1";
		    this.varComboBox1.Project = null;
		    this.varComboBox1.Size = new System.Drawing.Size(160, 24);
		    this.varComboBox1.TabIndex = 5;
		    this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
		    this.Controls.Add(this.varComboBox1);
		    this.Controls.Add(this.label1);
		    this.Name = "MomentaryPanel";
		    this.Size = new System.Drawing.Size(280, 40);
		    this.ResumeLayout(false);
		    this.PerformLayout();

	    }

        void Intenal_UpdateData(FunMomentary data)
        {
            // A null function leaves the combo box as it was.
            if(data == null) return;
            // Project is copied here, so it must be set before PropFunction or UpdateData for the
            // combo box to list the project's variables.
            varComboBox1.Project     = this.Project;
            varComboBox1.ChoiceVarId = data.PropWriteTag.ID;
        }

        public void UpdateData()
        {
            // Reloads the combo box from the current function with the same null guard the
            // PropFunction setter uses.
            FunMomentary function = _propFunction;
            _propFunction     = null; 
            Intenal_UpdateData(function);
            _propFunction     = function;
        }

        //===================================
        //多語系重繪
        public void RedrawAllContent()
        {
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            string Language			 = ServiceManager.WorkbenchService.UiLanguage;
            string resource			 = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + Language;
            // Looks up the label text for the current UI language, replacing the designer's
            // default text.
            ResourceManager rm			 = new ResourceManager(resource, typeof(SetLanguagePanel).Assembly);
            
            label1.Text					= rm.GetString("3_Write");
        }

        //選擇
        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if(_propFunction == null)
                return;
            // Stores the selection in the function; the project is marked unsaved only when
            // Project is set.
            _propFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId;
            if(Project != null)
                Project.ProjectSaved = false;
        }

    }

	//=======================================================================================
	public	class FunChangeScreen : AbstractFunction
	{
        /// <summary>
        /// Holds the page code read by Uncompiler until UncompilerInitialCorelation can look up the
        /// screen.
        /// </summary>
        int _TempPageCode = 0; //用來在開啟一個畫面專案時將 PageCode 記錄起來用來關聯回有設定過的畫面
		/// <summary>
		/// Guid.Empty means no screen is chosen; DataChecked reports that as a warning only.
		/// </summary>
		public Guid ScreenGuid = Guid.Empty;

        public override Functions FunctionCode { get {return Functions.ChangePage;} }

		//===========================================================
		public FunChangeScreen(SF_FunctionButton source)
			: base(source)
		{
		}

        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Same layout as FunSetLanguage: version 2000, flag, then the screen Guid.
            writer.Write(2000);
            writer.Write(ActionFlag);
            writer.Write(ScreenGuid);
        }

        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            int version = reader.ReadInt32();
            ActionFlag  = reader.ReadBoolean();
            ScreenGuid  = reader.ReadGuid();
        }

        //設定內容窗格使用這個函數取得資料
        public override System.Windows.Forms.Control GetPropertyPanel()
		{
            ChangeScreenPanel panel = new ChangeScreenPanel();
            panel.PropFunction = this;
            panel.RedrawAllContent();
            panel.UpdateData();
            return panel;
        }

		//===========================================================
		//指令編輯
		//===========================================================
		public override void Compiler(BaseComponent c, System.Data.DataSet resData, System.IO.Stream stream)
		{
			base.Compiler(c, resData, stream);//writer FunTableIndex FuncCode
			
			BinaryWriter writer= new BinaryWriter(stream);
			writer.Write( Convert.ToInt32(this.ActionFlag) );
			

			// The target is compiled as the screen's PageCode, not its Guid.
			BaseScreen screen = c.DesignerHost.GetComponent(this.ScreenGuid) as BaseScreen;

            // A Guid that no longer resolves to a BaseScreen compiles as page code 0.
            if(screen ==  null)
            {
                writer.Write(0);
                return;
            }
			writer.Write( screen.PageCode );
		}

		//反編譯
		public override void	Uncompiler(int version, BaseComponent c, DataSet resData, Stream stream)
		{
			base.Uncompiler(version, c, resData, stream);
			BinaryReader reader= new BinaryReader(stream);
			this.ActionFlag = Convert.ToBoolean( reader.ReadInt32() );
			
			// Screens may not all exist yet during uncompiling, so the page code is kept and
			// resolved later.
			this._TempPageCode = reader.ReadInt32();
		}
        
        //===========================================================
        //資料檢查編輯
        //===========================================================
        public override bool DataChecked(IProject project)
        {
            // Starts true because an unset screen is only a warning; only a Guid with no matching
            // screen makes the check fail.
            bool result = true;
            IPropertyService PropService = (IPropertyService) ServiceManager.GetService("PropertyService");
            WorkbenchService WS = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            Vallera.DalmeRio.UI.IOutputPad outputPad = (Vallera.DalmeRio.UI.IOutputPad) WS.PadViewManager.FindViewByID("OutputPad");
            //檢查項目
            string Language	    = ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager res = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + Language, this.GetType().Assembly);
            //檢查畫面切換功能是否有切換指定畫面
            if(this.ScreenGuid == Guid.Empty)
            {
                string msg = string.Format(res.GetString("Msg11"), Button.Name);
                outputPad.Message(new WarningMessage(msg));
            }
            else if((project.DesignerHost.GetComponent(this.ScreenGuid) as BaseScreen) == null)
            {
                string msg = string.Format(res.GetString("Msg10"), Button.Name);
                outputPad.Message(new ComponentErrorMessage(msg, project, Button.GetScreen(), Button));
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Takes the Guid of a chosen BaseScreen; any other value leaves ScreenGuid unchanged.
        /// </summary>
        private void corelation_ValueChanged(object sender, EventArgs e)
        {
            Corelation cor = (Corelation) sender;
            BaseScreen s = cor.Value as BaseScreen;
            if(s != null)
                this.ScreenGuid = s.Guid;
        }

        public override void UncompilerInitialCorelation(IProject project)
        {
            base.UncompilerInitialCorelation(project);

            // An unknown page code, such as the 0 written for a missing screen, resets ScreenGuid
            // to Guid.Empty.
            BaseComponent c = project.Screens.GetScreen(this._TempPageCode);
            if(c != null)
                this.ScreenGuid = c.Guid;
            else
                this.ScreenGuid = Guid.Empty;
        }

        public override string GetHint(IProject project)
        {
            BaseScreen screen = project.DesignerHost.GetComponent(this.ScreenGuid) as BaseScreen;
            // Returns an empty hint when the Guid does not resolve to a screen, otherwise the
            // target's page code.
            if(screen == null) return "";
            return screen.PageCode.ToString();
        }

    }//end of class	FunChangeScreen

} //end of namespace Vallera.DalmeRio.Component.Buttons
