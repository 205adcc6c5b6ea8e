/*
 * Edits an ImportRecipeFunction's file name through one text box. Setting PropFunction or calling
 * UpdateData copies FileName into the box while _propFunction is held at null, so the TextChanged
 * handler skips that write. Later edits are stored on the function and mark the project unsaved
 * when Project is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// ImportRecipePanel 的摘要描述。
	/// </summary>
	public class ImportRecipePanel : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
		private DevExpress.XtraEditors.TextEdit textBox1;
		private DevExpress.XtraEditors.LabelControl label1;
		/// <summary> 
		/// 設計工具所需的變數
		/// </summary>
		private System.ComponentModel.Container components;
		public Project.IProject Project = null;

		public ImportRecipePanel()
		{
			// 此為 Windows.Forms 設計工具支援所必須的呼叫
			InitializeComponent();
			
		}

		/// <summary> 
		/// 清除任何使用中的資源。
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
		/// <summary> 
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.textBox1.EditValue = "AlarmLog.csv";
            this.textBox1.Location = new System.Drawing.Point(120, 8);
            this.textBox1.Name = "textBox1";
            this.textBox1.Properties.AutoHeight = false;
            this.textBox1.Size = new System.Drawing.Size(160, 21);
            this.textBox1.TabIndex = 7;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 21);
            this.label1.TabIndex = 6;
            this.label1.Text = "Export file name";
            // 
            // ImportRecipePanel
            // 
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "ImportRecipePanel";
            this.Size = new System.Drawing.Size(280, 40);
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		ImportRecipeFunction _propFunction = null;
		public ImportRecipeFunction PropFunction{
			get{
				return _propFunction;
			}
			set{
				// Reassigning the same function returns early and leaves the box as it is.
				if(_propFunction == value)
					return;
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}

		public void UpdateData(){
			ImportRecipeFunction propFunction = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(propFunction);
			_propFunction = propFunction;
		}

		private void Intenal_UpdateData(ImportRecipeFunction data){
			if(data == null)
				return;
			textBox1.Text = data.FileName;
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			// Null during loading and before a function is assigned, so text changes at those
			// times are not stored.
			if(_propFunction == null)
				return;
			_propFunction.FileName = textBox1.Text;
			if(Project != null)
				Project.ProjectSaved = false;
		}

		#region IRedrawAllContent 成員
		/// <summary>
		/// Only the label is translated, from a resource whose name ends in the current UI
		/// language.
		/// </summary>
		public void RedrawAllContent()
		{
			string resBase = "Vallera.DalmeRio.Project.Functions.ImportRecipe.";
			resBase = resBase + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resMgr = new System.Resources.ResourceManager(resBase,this.GetType().Assembly);
			label1.Text = resMgr.GetString("FileName");
		}

		#endregion

	}
}
