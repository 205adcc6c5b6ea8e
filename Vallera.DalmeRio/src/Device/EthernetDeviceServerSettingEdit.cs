/*
 * Edits an EthernetDeviceServerSetting using four spin editors for the IP parts, one for the port
 * and one for the station number. ReverseDataToFace copies the setting into the editors and
 * refreshes the localized label. StoreValueToData writes the editors back, packing the four IP
 * parts into a long for SetIP. The setting object comes in through the constructor or is replaced
 * through EditValue, and both methods work on that same object.
 */
using System;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio.Device
{
	/// <summary>
	/// PLC Ethernet 參數設定
	/// </summary>
	public class EthernetDeviceServerSettingEdit : DevExpress.XtraEditors.XtraUserControl,IUiControl,Vallera.DalmeRio.UI.IRedrawAllContent
	{
        /// <summary>
        /// The UI language is appended to this prefix to name the resource set that
        /// RedrawAllContent loads.
        /// </summary>
        const string resNameSpace = "Controller.DeviceSetting.Resource.";

		private DevExpress.XtraEditors.SpinEdit seIP1;
		private DevExpress.XtraEditors.SpinEdit seIP2;
		private DevExpress.XtraEditors.SpinEdit seIP3;
        private DevExpress.XtraEditors.SpinEdit seIP4;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.SpinEdit sePort;
		private DevExpress.XtraEditors.SpinEdit nudStation;
		private System.Windows.Forms.Label label9;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.ComponentModel.Container components = null;

        private EthernetDeviceServerSetting feds;

		public EthernetDeviceServerSettingEdit( EthernetDeviceServerSetting eds)
		{
			InitializeComponent();
            this.feds = eds;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.seIP1 = new DevExpress.XtraEditors.SpinEdit();
			this.seIP2 = new DevExpress.XtraEditors.SpinEdit();
			this.seIP3 = new DevExpress.XtraEditors.SpinEdit();
			this.seIP4 = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.sePort = new DevExpress.XtraEditors.SpinEdit();
			this.nudStation = new DevExpress.XtraEditors.SpinEdit();
			this.label9 = new System.Windows.Forms.Label();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.seIP1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seIP2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seIP3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seIP4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sePort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudStation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// seIP1
			// 
			this.seIP1.EditValue = new decimal(new int[] {
															 0,
															 0,
															 0,
															 0});
			this.seIP1.Location = new System.Drawing.Point(72, 24);
			this.seIP1.Name = "seIP1";
			this.seIP1.Properties.AutoHeight = false;
			this.seIP1.Properties.Mask.EditMask = "d";
			this.seIP1.Properties.MaxValue = new decimal(new int[] {
																	   255,
																	   0,
																	   0,
																	   0});
			this.seIP1.Size = new System.Drawing.Size(48, 24);
			this.seIP1.TabIndex = 0;
			// 
			// seIP2
			// 
			this.seIP2.EditValue = new decimal(new int[] {
															 0,
															 0,
															 0,
															 0});
			this.seIP2.Location = new System.Drawing.Point(128, 24);
			this.seIP2.Name = "seIP2";
			this.seIP2.Properties.AutoHeight = false;
			this.seIP2.Properties.Mask.EditMask = "d";
			this.seIP2.Properties.MaxValue = new decimal(new int[] {
																	   255,
																	   0,
																	   0,
																	   0});
			this.seIP2.Size = new System.Drawing.Size(48, 24);
			this.seIP2.TabIndex = 1;
			// 
			// seIP3
			// 
			this.seIP3.EditValue = new decimal(new int[] {
															 0,
															 0,
															 0,
															 0});
			this.seIP3.Location = new System.Drawing.Point(184, 24);
			this.seIP3.Name = "seIP3";
			this.seIP3.Properties.AutoHeight = false;
			this.seIP3.Properties.Mask.EditMask = "d";
			this.seIP3.Properties.MaxValue = new decimal(new int[] {
																	   255,
																	   0,
																	   0,
																	   0});
			this.seIP3.Size = new System.Drawing.Size(48, 24);
			this.seIP3.TabIndex = 2;
			// 
			// seIP4
			// 
			this.seIP4.EditValue = new decimal(new int[] {
															 0,
															 0,
															 0,
															 0});
			this.seIP4.Location = new System.Drawing.Point(240, 24);
			this.seIP4.Name = "seIP4";
			this.seIP4.Properties.AutoHeight = false;
			this.seIP4.Properties.Mask.EditMask = "d";
			this.seIP4.Properties.MaxValue = new decimal(new int[] {
																	   255,
																	   0,
																	   0,
																	   0});
			this.seIP4.Size = new System.Drawing.Size(48, 24);
			this.seIP4.TabIndex = 3;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(8, 24);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(64, 24);
			this.labelControl1.TabIndex = 4;
			this.labelControl1.Text = "IP";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(8, 56);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(64, 24);
			this.labelControl2.TabIndex = 5;
			this.labelControl2.Text = "Port";
			// 
			// sePort
			// 
			this.sePort.EditValue = new decimal(new int[] {
															  0,
															  0,
															  0,
															  0});
			this.sePort.Location = new System.Drawing.Point(72, 56);
			this.sePort.Name = "sePort";
			this.sePort.Properties.AutoHeight = false;
			this.sePort.Properties.Mask.EditMask = "d";
			this.sePort.Properties.MaxValue = new decimal(new int[] {
																		65535,
																		0,
																		0,
																		0});
			this.sePort.Size = new System.Drawing.Size(104, 24);
			this.sePort.TabIndex = 6;
			// 
			// nudStation
			// 
			this.nudStation.EditValue = new decimal(new int[] {
																  0,
																  0,
																  0,
																  0});
			this.nudStation.Location = new System.Drawing.Point(72, 88);
			this.nudStation.Name = "nudStation";
			this.nudStation.Properties.AutoHeight = false;
			this.nudStation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.nudStation.Properties.Mask.EditMask = "d";
			this.nudStation.Properties.MaxValue = new decimal(new int[] {
																			255,
																			0,
																			0,
																			0});
			this.nudStation.Size = new System.Drawing.Size(104, 24);
			this.nudStation.TabIndex = 36;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 88);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 24);
			this.label9.TabIndex = 35;
			this.label9.Text = "Station";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.seIP1);
			this.groupControl1.Controls.Add(this.seIP2);
			this.groupControl1.Controls.Add(this.seIP3);
			this.groupControl1.Controls.Add(this.seIP4);
			this.groupControl1.Controls.Add(this.labelControl1);
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Controls.Add(this.sePort);
			this.groupControl1.Controls.Add(this.nudStation);
			this.groupControl1.Controls.Add(this.label9);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(296, 128);
			this.groupControl1.TabIndex = 37;
			this.groupControl1.Text = "PLC";
			// 
			// EthernetDeviceServerSettingEdit
			// 
			this.Controls.Add(this.groupControl1);
			this.Name = "EthernetDeviceServerSettingEdit";
			this.Size = new System.Drawing.Size(296, 128);
			((System.ComponentModel.ISupportInitialize)(this.seIP1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seIP2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seIP3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seIP4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sePort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudStation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        /// <summary>
        /// 把資料反應到畫面上
        /// </summary>
        public void ReverseDataToFace()
        {
            this.nudStation.Value = this.feds.StationNo;
            // Only the first four IP bytes have editors, and the designer limits each one to the
            // range 0–255.
            this.seIP1.Value = (decimal)this.feds.IP[0];
            this.seIP2.Value = (decimal)this.feds.IP[1];
            this.seIP3.Value = (decimal)this.feds.IP[2];
            this.seIP4.Value = (decimal)this.feds.IP[3];
            this.sePort.Value = (decimal)this.feds.PortNo;
            this.RedrawAllContent();
        }

        /// <summary>
        /// 把資料儲存到Data中
        /// </summary>
        public void StoreValueToData()
        {
            long value = 0;
            this.feds.StationNo = Convert.ToInt32(this.nudStation.Value);
            value = Convert.ToInt64(this.seIP1.Value);
            // seIP1 becomes the low byte, matching SetIP(long), which stores the low byte in
            // IP[0]. For example, editors 192,168,1,10 pack to 0x0A01A8C0 and come back as IP
            // 192.168.1.10.
            value |= Convert.ToInt64(this.seIP2.Value) << 8;
            value |= Convert.ToInt64(this.seIP3.Value) << 16;
            value |= Convert.ToInt64(this.seIP4.Value) << 24;
            this.feds.SetIP(value);
            this.feds.PortNo = Convert.ToInt32(this.sePort.Value);
        }
		#endregion

        #region IUiControl Members

        public System.Windows.Forms.Control Control
        {
            get
            {
                return this;
            }
        }

        public object EditValue
        {
            get
            {
                return this.feds;
            }
            set
            {
                // A value that is not an EthernetDeviceServerSetting leaves feds null.
                this.feds = value as EthernetDeviceServerSetting;
            }
        }
        #endregion

        #region IRedrawAllContent 成員
        public void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource name is the prefix followed by the current UI language, loaded from
            // this control's assembly.
            string resourceName = resNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager resourceService = new System.Resources.ResourceManager(resourceName, this.GetType().Assembly);

            // Only the station label is localized. The IP and Port labels keep their designer
            // text.
            this.label9.Text = resourceService.GetString("Station_LABEL");
            resourceService.ReleaseAllResources();
        }
        #endregion
    }
}
