/*
 * A DevExpress user control that edits the LangIndex of a FunSetLanguage object through a combo
 * box with ten fixed entries. Setting PropFunction or calling UpdateData pushes LangIndex into the
 * combo while the backing field is null, so the change handler returns early instead of writing
 * the value back or flagging the project. A user selection writes the chosen index into the object
 * and marks Project unsaved when one is attached. RedrawAllContent reloads the label caption from
 * a resource set chosen by the workbench UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio.Component.Buttons {
	/// <summary>
	/// SetLanguagePanel 的摘要描述。
	/// </summary>
	public class SetLanguagePanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent {
        private IPropertyService _ps;

		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components;
		private FunSetLanguage _propFunction;
		public Vallera.DalmeRio.Project.IProject Project;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;

        #region 属性
        public FunSetLanguage PropFunction {
            get { return _propFunction; }
            set {
                if (_propFunction == value) return;
                // Clearing the field before the combo changes keeps the change handler away from
                // both the old and the new object; the new object is stored only after the combo
                // shows its index.
                _propFunction = null;
                Intenal_UpdateData(value);
                _propFunction = value;
            }
        }
        #endregion

		#region 构造析构
		public SetLanguagePanel() {
			// 此為 Windows Form 設計工具支援所必須的呼叫。
			InitializeComponent();
		}
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion

		#region 组件设计器生成的代码
				/// <summary>
		/// 設計工具支援所需的方法 - 不要使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(0, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "語言";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.Location = new System.Drawing.Point(112, 0);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AutoHeight = false;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(160, 24);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            // 
            // SetLanguagePanel
            // 
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Name = "SetLanguagePanel";
            this.Size = new System.Drawing.Size(280, 40);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region 函数
        /// <summary>
        /// 使用Component里面的属性类别，更新数据显示
        /// </summary>
        /// <param name="data"></param>
        private void Intenal_UpdateData(FunSetLanguage data)
        {
            if (data == null) return;
            // Assigning SelectedIndex raises SelectedIndexChanged, which the callers rely on being
            // ignored because the field is null at this point.
            this.comboBox1.SelectedIndex = data.LangIndex;
        }
        /// <summary>
        /// 使用Component类别提供的接口，更新资料显示
        /// </summary>
        public void UpdateData()
        {
            // Same null-guard sequence as the PropFunction setter, used to resync the combo after
            // LangIndex changed elsewhere.
            FunSetLanguage function = this._propFunction;
            this._propFunction = null;
            Intenal_UpdateData(function);
            this._propFunction = function;
        }

        #region IRedrawAllContent 成员
        public void RedrawAllContent()
        {
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource base name is the component namespace plus the UI language string, so
            // each UI language needs its own embedded resource set.
            string strRc = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(strRc, typeof(SetLanguagePanel).Assembly);

            label1.Text = rm.GetString("Language");
        }
        #endregion
        #endregion

        private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e) {
            if (_propFunction == null) return;
            // A missing selection (-1) becomes 0; that assignment re-enters this handler, which
            // stores 0 before this call continues and stores it again.
            if (comboBox1.SelectedIndex == -1) comboBox1.SelectedIndex = 0;
            _propFunction.LangIndex = comboBox1.SelectedIndex;
            if (Project != null) Project.ProjectSaved = false; //数据发生改变
        }

	}
}
