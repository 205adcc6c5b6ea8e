/*
 * Edits the write target of a SetOnFunction. A VarComboBox lists the project's variables of the
 * enabled kinds and shows the function's PropWriteTag ID. A new choice is written back to that
 * tag, and the project is marked unsaved. Project must be assigned before PropFunction or
 * UpdateData, because loading copies it into the combo box. RedrawAllContent relocalises the
 * label.
 */
using System;
using System.Resources;
using DevExpress.Utils;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio.Functions
{
	public class SetOnPanel : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{

		private VarComboBox varComboBox1;
		private DevExpress.XtraEditors.LabelControl label1;

		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public IProject Project=null;
		private SetOnFunction _propFunction;
		public SetOnPanel()
		{
			// 此為設計工具 Windows 窗體所需的函式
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
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改此方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.varComboBox1 = new VarComboBox();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// varComboBox1
			// 
			this.varComboBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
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
			this.varComboBox1.TabIndex = 7;
			this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 21);
			this.label1.TabIndex = 6;
			this.label1.Text = "寫入";
			// 
			// SetOnPanel
			// 
			this.Controls.Add(this.varComboBox1);
			this.Controls.Add(this.label1);
			this.Name = "SetOnPanel";
			this.Size = new System.Drawing.Size(280, 40);
			this.ResumeLayout(false);

		}
		#endregion

		public SetOnFunction PropFunction
		{
			// Clearing _propFunction while the combo box is loaded makes any ChoiceChanged raised
			// during loading return early, so showing a function neither rewrites its tag nor
			// marks the project unsaved.
			set{
				if(_propFunction==value)
					return;
				_propFunction=null;
				Intenal_UpdateData(value);
				_propFunction=value;
			}
			get{
				return _propFunction;
			}
		}
	
		/// <summary>
		/// Re-reads the current function into the combo box under the same guard as the setter;
		/// does nothing while no function is set.
		/// </summary>
		public void UpdateData()
		{
			SetOnFunction  m=_propFunction;
			_propFunction=null;
			Intenal_UpdateData(m);
			_propFunction=m;

		}
		private void Intenal_UpdateData(SetOnFunction data)
		{
			if(data==null)
				return;
			varComboBox1.Project=this.Project;
			varComboBox1.ChoiceVarId=data.PropWriteTag.ID; 
		}


		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_propFunction==null)
				return;
			_propFunction.PropWriteTag.ID=varComboBox1.ChoiceVarId;
			if(Project!=null)
				Project.ProjectSaved=false;
		}
		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			string nameSpace="Vallera.DalmeRio.Project.Functions.SetOn.";
			string file=ServiceManager.WorkbenchService.UiLanguage;
			// The resource base name is the namespace plus the UI language, so each language is
			// looked up as its own resource set in this assembly.
			ResourceManager res=new ResourceManager(nameSpace+file,this.GetType().Assembly);
			this.label1.Text=res.GetString("Write");
		}

		#endregion
	}
}
