/*
 * Lets the user pick which project variable a MomentaryFunction writes to, using one variable
 * picker beside a caption. Callers set Project first and then PropFunction. Loading copies the
 * function's PropWriteTag ID into the picker. When the user picks a different variable, the
 * ChoiceChanged handler copies it back into the function and marks the project unsaved.
 * RedrawAllContent reloads the caption for the current UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Momentary 的摘要描述。
	/// </summary>
    public class MomentaryPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
        private Vallera.DalmeRio.Service.IPropertyService _ps;
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// The function being edited. While it is null, the picker's change handler does nothing.
        /// </summary>
        private MomentaryFunction _propFunction;
        private DevExpress.XtraEditors.LabelControl label1;
        private VarComboBox varComboBox1;
        public Vallera.DalmeRio.Project.IProject Project;

        public MomentaryFunction PropFunction
        {
            get
            {
                return _propFunction;
            }
            set
            {
                // Setting the same instance again does nothing. Otherwise the field stays null
                // while the picker is loaded, so varComboBox1_ChoiceChanged returns early and the
                // loaded ID is neither written back nor counted as an unsaved change. The field is
                // assigned only after loading finishes.
                if (_propFunction == value) return;

                _propFunction = null;
                Intenal_UpdateData(value);
                _propFunction = value;
            }
        }
		public MomentaryPanel()
		{
			// 此為 Window.Forms Designer 所需的呼叫。
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用的資源。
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

		#region 元件設計工具產生的程式碼

        private void InitializeComponent()
        {
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 21);
            this.label1.TabIndex = 4;
            this.label1.Text = "寫入";
            // 
            // varComboBox1
            // 
            this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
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
            this.varComboBox1.Location = new System.Drawing.Point(120, 8);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(160, 21);
            this.varComboBox1.TabIndex = 5;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // MomentaryPanel
            // 
            this.Controls.Add(this.varComboBox1);
            this.Controls.Add(this.label1);
            this.Name = "MomentaryPanel";
            this.Size = new System.Drawing.Size(280, 40);
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Project is handed to the picker here, so it must be set before PropFunction. A null
        /// function returns at once, and the picker keeps whatever it last showed.
        /// </summary>
        private void Intenal_UpdateData(MomentaryFunction data)
        {
            if (data == null) return;
            this.varComboBox1.Project = this.Project;
            
            this.varComboBox1.ChoiceVarId = data.PropWriteTag.ID;
        }
        /// <summary>
        /// Re-reads the current function into the picker. It nulls the field around the load, as
        /// the setter does, so refreshing does not mark the project unsaved.
        /// </summary>
        public void UpdateData()
        {
            MomentaryFunction fun = _propFunction;
            _propFunction = null;
            Intenal_UpdateData(fun);
            _propFunction = fun;
        }
        public void RedrawAllContent()
        {
            #region 多國語言數爆炸.....
            // The resource base name ends with the UI language string, so each language needs its
            // own resource set under this prefix.
            string namSpace = "Vallera.DalmeRio.Project.Functions.Momentary." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager res = new System.Resources.ResourceManager(namSpace, this.GetType().Assembly);
            this.label1.Text = res.GetString("Write");

            #endregion
        }
        #region Momentary Set Event
        private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null)
                return;

            _propFunction.PropWriteTag.ID = this.varComboBox1.ChoiceVarId;
            if (Project != null)
                Project.ProjectSaved = false;
        }
        #endregion
	}
}
