/*
 * Dialog that shows a message formatted with a given name and offers three choices, recorded as
 * MessageResult Cover, Add or Pass, plus a check box to apply the choice to all. The constructor
 * builds the controls, loads captions for the current UI language and formats the message. The
 * first paint of the label then widens the form to fit the message and recenters the buttons.
 * Callers read MessageResult and IsImitateAll after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio
{
	public class NameMessageDialog : DevExpress.XtraEditors.XtraForm , Vallera.DalmeRio.UI.IRedrawAllContent
	{
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.SimpleButton simpleButton3;
		private DevExpress.XtraEditors.CheckEdit checkEdit1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The UI language name is appended to this prefix in RedrawAllContent to choose the
		/// resource set.
		/// </summary>
		private const string resNameSpace = "Vallera.DalmeRio.Project.Manager.VariableManager.VariableDialog.Resource.";
		#region Private Field
		private System.Resources.ResourceManager _rm;
		/// <summary>
		/// Closing the window without pressing a button leaves this default, so the dialog then
		/// reports Pass.
		/// </summary>
		private MessageResult _result = MessageResult.Pass;
		private int _originWidth ;
		private bool _isImitate = false;
		/// <summary>
		/// Set only at the end of the constructor and cleared by the first label paint, so the
		/// resize runs once.
		/// </summary>
		private bool _refreash = false;
		private string _errorMessage;
		#endregion

		public NameMessageDialog(string VarName)
		{
			//
			// Windows 窗體設計工具支援的必要項
			//
			InitializeComponent();
			// Must run before _errorMessage is formatted below, because it is what creates _rm.
			RedrawAllContent();

			_refreash = true;
			_originWidth = this.Width;
			_errorMessage = string.Format(_rm.GetString("ErrorMsg8"),VarName);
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

		#region Windows 窗體設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NameMessageDialog));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(56, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(256, 32);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "{0}變量名稱已存在，請選擇您要的操作 !";
            this.labelControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.labelControl1_Paint);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(32, 88);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(80, 24);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "取代";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(120, 88);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(80, 24);
            this.simpleButton2.TabIndex = 3;
            this.simpleButton2.Text = "新增";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(208, 88);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(80, 24);
            this.simpleButton3.TabIndex = 4;
            this.simpleButton3.Text = "略過";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(56, 56);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "套用全部";
            this.checkEdit1.Size = new System.Drawing.Size(80, 19);
            this.checkEdit1.TabIndex = 5;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // NameMessageDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(322, 123);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NameMessageDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NameMessageDialog";
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#region Public Property
		/// <summary>
		/// 是否設為全部取代或新增
		/// </summary>
		public bool IsImitateAll
		{
			get
			{
				return _isImitate;
			}
		}
		/// <summary>
		/// 取得使用者按過的按鈕結果
		/// </summary>
		public MessageResult MessageResult
		{
			get
			{
				return _result;
			}
		}
		#endregion
		/// <summary>
		/// 取得按鈕的寬度總和
		/// </summary>
		private int ButtonCheckBoxWidth
		{
			get
			{
				int totalWidth = 0;
				foreach(System.Windows.Forms.Control c in this.Controls)
				{
					if(c is DevExpress.XtraEditors.SimpleButton)
					{
						totalWidth += c.Width+8;
					}
				}
				// Each button adds its width plus an 8-pixel gap, and the trailing gap is removed;
				// for three 80-wide buttons this gives 3*88-8 = 256.
				return totalWidth-8;
			}
		}

		private void labelControl1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(!_refreash)return;
			SizeF sfLabel = e.Graphics.MeasureString(this.labelControl1.Text,this.labelControl1.Font); 
			SizeF sfError = e.Graphics.MeasureString(_errorMessage,this.labelControl1.Font); 
			int labelWidth = Convert.ToInt32(sfLabel.Width);
			if(sfError.Width <= labelWidth)
			{
				this.Size = new Size(this._originWidth,this.Height);
			}
			else
			{
				// Example: label text 250 wide, message 330 wide, _originWidth 330 gives dis 80,
				// fomw 418, and a first button at x = (418-256)/2 = 81.
				int dis = Convert.ToInt32(sfError.Width)-labelWidth;
				int fomw = this._originWidth+dis+8;
				int bcwstart = (fomw-this.ButtonCheckBoxWidth)/2;
				//調整視窗寬度 A Form = B Width + 8 (Form邊線 * 2)
				this.Size = new Size(fomw,this.Height);
				//調整 buttom 位置
				for(int i=this.Controls.Count-1 ; i >= 0 ; i-- )
				{
					if(this.Controls[i] is DevExpress.XtraEditors.SimpleButton)
					{
						this.Controls[i].Location = new Point(bcwstart,this.Controls[i].Location.Y);
						bcwstart += this.Controls[i].Width + 8;
					}
				}
			}
			// Replaced only after measuring, because the size comparison uses the designer text's
			// width.
			this.labelControl1.Text = _errorMessage;
			_refreash = false;
		}
		#region Event
		/// <summary>
		/// All three buttons return DialogResult.OK, so only MessageResult tells the choices apart.
		/// </summary>
		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			this._result = MessageResult.Cover;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void simpleButton2_Click(object sender, System.EventArgs e)
		{
			this._result = MessageResult.Add;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void simpleButton3_Click(object sender, System.EventArgs e)
		{
			this._result = MessageResult.Pass;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void checkEdit1_CheckedChanged(object sender, System.EventArgs e)
		{
			this._isImitate = checkEdit1.Checked;
		}
		#endregion
		#region IRedrawAllContent Members

		/// <summary>
		/// Calling this again reloads the title and button captions, but not _errorMessage, which
		/// is formatted once in the constructor.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService fp = (IPropertyService)ServiceManager.GetService("PropertyService");
			#region 設定顯示資訊
			string userLanguage = ServiceManager.WorkbenchService.UiLanguage;
			string resName = NameMessageDialog.resNameSpace + userLanguage;
			_rm = new System.Resources.ResourceManager(resName , this.GetType().Assembly);
			this.Text = _rm.GetString("Title3");
			this.simpleButton1.Text = _rm.GetString("Cover");
			this.simpleButton2.Text = _rm.GetString("Add");
			this.simpleButton3.Text = _rm.GetString("Ignore");
			this.checkEdit1.Text = _rm.GetString("Imitate");
			#endregion
		}

		#endregion
	}
}
