/*
 * Lets the user pick a border flashing speed for one Prop_Glisten object through a four-item combo
 * box. Assigning PropGlisten loads its Speed into the box through ValueUpdate, and a user change
 * in the box writes the chosen index back into Speed. The combo index and the GlistenSpeed value
 * are treated as the same integer, so the item order must match the enum. RedrawAllContent
 * replaces the item texts by position, which keeps that mapping intact.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Panel_Glisten 的摘要描述。
	/// </summary>
	public class Panel_Glisten : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
		#region 成員
		#region 內嵌服務
		/// <summary>
		/// 屬性使用之服務
		/// </summary>
		private IPropertyService _ps;
		#endregion
		/// <summary>
		/// 數據對象
		/// </summary>
		public BaseComponent Component;
		private Vallera.DalmeRio.Property.Prop_Glisten _propGlisten;
		#endregion

		#region 屬性
		/// <summary>
		/// 外框閃爍屬性
		/// </summary>
		public Vallera.DalmeRio.Property.Prop_Glisten PropGlisten
		{
			get {return this._propGlisten;}
			set
			{
				// The check compares references, so assigning the same object again does not
				// refresh the box; call ValueUpdate directly for that.
				if(this._propGlisten != value)
				{
					this._propGlisten = value;
                    ValueUpdate();
				}
			}
		}
		#endregion

		#region 建構子

		public Panel_Glisten()
		{
			InitializeComponent();
		}

		#endregion

		#region 系統

		#region 虛擬方法
		
		/// <summary>
		/// 資源回收
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region 設計器控制項
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.ComboBoxEdit cbGlisten;
		/// <summary>
		/// 設計器變數
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		#endregion
		#region 方法

		#region 組件設計器元件
		/// <summary>
		/// 設計器支援 - 請勿使用程式碼
		/// 編輯器修改這個方法的內容
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.cbGlisten = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGlisten.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbGlisten);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(160, 64);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.Text = "groupControl1";
            // 
            // cbGlisten
            // 
            this.cbGlisten.Location = new System.Drawing.Point(16, 32);
            this.cbGlisten.Name = "cbGlisten";
            this.cbGlisten.Properties.AutoHeight = false;
            this.cbGlisten.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbGlisten.Properties.Items.AddRange(new object[] {
            "無",
            "快速",
            "中速",
            "慢速"});
            this.cbGlisten.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbGlisten.Size = new System.Drawing.Size(128, 24);
            this.cbGlisten.TabIndex = 19;
            this.cbGlisten.SelectedIndexChanged += new System.EventHandler(this.cbGlisten_SelectedIndexChanged);
            // 
            // Panel_Glisten
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "Panel_Glisten";
            this.Size = new System.Drawing.Size(160, 64);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbGlisten.Properties)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion
        #region 公用
        /// <summary>
        /// 更新數據源
        /// </summary>
        public void ValueUpdate()
        {
            // Clearing the field while the box is being set makes the SelectedIndexChanged handler
            // return early, so loading a value does not write it straight back into the property;
            // the field is restored right after.
            Prop_Glisten pr=this._propGlisten;
            this._propGlisten = null;
            this.ValueUpdate(pr);
            this._propGlisten = pr;
        }
        #endregion
        #region 私有
        /// <summary>
        /// 數據源之內容初始化
        /// </summary>
        /// <param name="source"></param>
        private void ValueUpdate(Vallera.DalmeRio.Property.Prop_Glisten source)
        {
            if(source == null)
				return;
            this.cbGlisten.SelectedIndex = (int)(source.Speed);
        }

        #endregion
        #region 多國語
        /// <summary>
        /// 跟著多國語改變介面內容
        /// </summary>
        public void RedrawAllContent()
		{
			this._ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			// The resource base name ends in the current UI language, so each language needs its
			// own resource set with the keys Glisten, None, FastSpeed, MiddleSpeed and SlowSpeed.
			string strResource = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager manager = new ResourceManager(strResource,GetType().Assembly);
			this.groupBox1.Text = manager.GetString("Glisten");
			this.cbGlisten.Properties.Items[0] = manager.GetString("None");
			this.cbGlisten.Properties.Items[1] = manager.GetString("FastSpeed");
			this.cbGlisten.Properties.Items[2] = manager.GetString("MiddleSpeed");
			this.cbGlisten.Properties.Items[3] = manager.GetString("SlowSpeed");
		}

        #endregion

        private void cbGlisten_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(this._propGlisten == null)
				return;
			// Index -1 means nothing is selected and leaves Speed unchanged; otherwise the index
			// is cast straight to the enum, so index 2 stores (GlistenSpeed)2.
			if(this.cbGlisten.SelectedIndex != -1)
				this._propGlisten.Speed = (GlistenSpeed)this.cbGlisten.SelectedIndex;
        }
        #endregion


	}
}
