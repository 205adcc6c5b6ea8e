/*
 * Editor panel for an Ethernet client setting, returned by the setting's CreateControlPanel.
 * ReverseDataToFace copies the station and port from the setting into two spin editors and then
 * refreshes the localized station label. StoreValueToData copies the editor values back. The
 * station editor and its label are hidden, yet their values are still copied both ways.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Service;
namespace Vallera.DalmeRio.Device
{
	public class EthernetDeviceClientSettingEdit : DevExpress.XtraEditors.XtraUserControl,IUiControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
        /// <summary>
        /// Base name prefix of the resource set; RedrawAllContent appends the current UI language
        /// to it.
        /// </summary>
        const string resNameSpace="Controller.DeviceSetting.Resource.";
	

		private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit sePort;
		private DevExpress.XtraEditors.SpinEdit nudStation;
		private System.Windows.Forms.Label label9;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.ComponentModel.Container components = null;
		EthernetDeviceClientSetting feds;
		public EthernetDeviceClientSettingEdit(EthernetDeviceClientSetting eds)
		{
			InitializeComponent();
			feds=eds;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}



		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.sePort = new DevExpress.XtraEditors.SpinEdit();
			this.nudStation = new DevExpress.XtraEditors.SpinEdit();
			this.label9 = new System.Windows.Forms.Label();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.sePort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudStation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(8, 24);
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
			this.sePort.Location = new System.Drawing.Point(72, 24);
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
			this.nudStation.Location = new System.Drawing.Point(72, 56);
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
			this.nudStation.Visible = false;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 56);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 24);
			this.label9.TabIndex = 35;
			this.label9.Text = "Station";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label9.Visible = false;
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Controls.Add(this.sePort);
			this.groupControl1.Controls.Add(this.nudStation);
			this.groupControl1.Controls.Add(this.label9);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(296, 128);
			this.groupControl1.TabIndex = 37;
			this.groupControl1.Text = "HMI";
			// 
			// EthernetDeviceClientSettingEdit
			// 
			this.Controls.Add(this.groupControl1);
			this.Name = "EthernetDeviceClientSettingEdit";
			this.Size = new System.Drawing.Size(296, 128);
			((System.ComponentModel.ISupportInitialize)(this.sePort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudStation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}



		#region IUiControl Members

		public void ReverseDataToFace()
		{
			nudStation.Value =feds.StationNo;
			sePort.Value =feds.PortNo;
			RedrawAllContent();
		}

		public void StoreValueToData()
		{
			feds.StationNo = Convert.ToInt32(nudStation.Value );
			feds.PortNo = Convert.ToInt32(sePort.Value );
		}

		public Control Control
		{
			get
			{
				return	this;  
			}
		}

		public object EditValue
		{
			get
			{
				return feds ;
			}
			set
			{
				// A value of any other type sets feds to null.
				feds = value as EthernetDeviceClientSetting ;
			}
		}

	    public void RedrawAllContent()
		{
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");

            string reshead = resNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            // Only the station label text is read from this resource set; the port label keeps its
            // designer text.
            ResourceManager res = new ResourceManager(reshead, GetType().Assembly);


            label9.Text = res.GetString("Station_LABEL");
            // Frees the loaded resource sets, since this manager is only used for the one lookup.
            res.ReleaseAllResources(); res = null;
            	
		}

		#endregion
	
	}
}
