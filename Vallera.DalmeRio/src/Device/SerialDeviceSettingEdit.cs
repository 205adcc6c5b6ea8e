/*
 * Edit panel bound to one SerialDeviceSetting. ReverseDataToFace copies the station into the
 * spinner, and StoreValueToData writes it back. Nothing syncs on its own, so the host must call
 * these methods. RedrawAllContent loads the localized label from a resource set named by this
 * prefix plus the UI language. It then reapplies the configured system font to every nested
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using System.ComponentModel;
using System.Resources;

namespace Vallera.DalmeRio.Device
{
	public class SerialDeviceSettingEdit : DevExpress.XtraEditors.XtraUserControl, IUiControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		#region UI Resource
		const string resNameSpace = "Controller.DeviceSetting.Resource.";

		private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.SpinEdit nudStation;
        private DevExpress.XtraEditors.GroupControl groupControl1;
		#endregion

	    private System.ComponentModel.Container components = null;

		private SerialDeviceSetting fsds;
		public SerialDeviceSettingEdit(SerialDeviceSetting sds)
		{
			// 此為 Windows Form 設計工具安裝功能所必須的呼叫
			InitializeComponent();

			fsds=sds;
			// The constructor sets only the label and fonts; the spinner keeps its designer value
			// of 0 until ReverseDataToFace runs.
			RedrawAllContent();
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

		#region 元件設計工具產生的程式碼
		private void InitializeComponent()
		{
            this.label9 = new System.Windows.Forms.Label();
            this.nudStation = new DevExpress.XtraEditors.SpinEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.nudStation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 27);
            this.label9.TabIndex = 32;
            this.label9.Text = "Station";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudStation
            // 
            this.nudStation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nudStation.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudStation.Location = new System.Drawing.Point(90, 35);
            this.nudStation.Name = "nudStation";
            this.nudStation.Properties.Appearance.Options.UseTextOptions = true;
            this.nudStation.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.nudStation.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.nudStation.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.nudStation.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.nudStation.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.nudStation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.nudStation.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudStation.Size = new System.Drawing.Size(135, 21);
            this.nudStation.TabIndex = 34;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.nudStation);
            this.groupControl1.Controls.Add(this.label9);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(230, 235);
            this.groupControl1.TabIndex = 35;
            this.groupControl1.Text = "PLC";
            // 
            // SerialDeviceSettingEdit
            // 
            this.Controls.Add(this.groupControl1);
            this.Name = "SerialDeviceSettingEdit";
            this.Size = new System.Drawing.Size(230, 235);
            ((System.ComponentModel.ISupportInitialize)(this.nudStation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region IUiControl 成員

		public void ReverseDataToFace()
		{
			// The spinner's MaxValue of 255 comes from InitializeComponent.
			nudStation.Value=fsds.StationNo;

			RedrawAllContent();
		}

		public void StoreValueToData()
		{
			// The spinner value is a decimal; Convert.ToInt32 rounds it to the nearest integer,
			// with halves going to the even number.
			fsds.StationNo=Convert.ToInt32(nudStation.Value);
		}

		public System.Windows.Forms.Control Control
		{
			get{return this;}
		}

		public object EditValue
		{
			get{return fsds;}
			// A value that is not a SerialDeviceSetting leaves fsds null.
			set{fsds=value as SerialDeviceSetting;}
		}

		#endregion

		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			IPropertyService properties = (IPropertyService)ServiceManager.GetService("PropertyService");

			string resStr = resNameSpace + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager stringTable = new System.Resources.ResourceManager(resStr, this.GetType().Assembly);
            
            
			label9.Text=stringTable.GetString("Station_LABEL");

            // Only the family changes, to SystemFontName or Tahoma when it is unset; the size
            // stays the same.
            this.Font = new Font((String)properties.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
            UpdateAllFont(this.Controls);
		}
        private void UpdateAllFont(Control.ControlCollection list)
        {
            foreach (Control c in list)
            {
                // A child already using the panel's font gets the same instance. Others keep their
                // own size with the new family, so a 12pt child becomes SystemFontName at 12pt.
                // Containers such as groupControl1 are handled recursively.
                if (c.Font.Equals(this.Font))
                    c.Font = this.Font;
                else
                    c.Font = new Font(this.Font.Name,c.Font.Size);

                if (c.Controls.Count > 0)
                    UpdateAllFont(c.Controls);
            }
        }

		#endregion
    }
}
