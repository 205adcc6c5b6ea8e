namespace Vallera.DalmeRio.Device
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.Utils;
    using System.Resources;
    using System.Reflection;

    public class EthernetPortPropertiesEdit : DevExpress.XtraEditors.XtraUserControl, IUiControl, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        private IContainer components;
        private EthernetPortProperties fepp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit ceDisableConnect;
        private DevExpress.XtraEditors.SpinEdit seRetry;
        private DevExpress.XtraEditors.SpinEdit seDelayTime;
        private DevExpress.XtraEditors.SpinEdit seTimeout;

        public EthernetPortPropertiesEdit(EthernetPortProperties epp)
        {
            InitializeComponent();
            fepp = epp;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ceDisableConnect = new DevExpress.XtraEditors.CheckEdit();
            this.seRetry = new DevExpress.XtraEditors.SpinEdit();
            this.seDelayTime = new DevExpress.XtraEditors.SpinEdit();
            this.seTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ceDisableConnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRetry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDelayTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTimeout.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ceDisableConnect
            // 
            this.ceDisableConnect.Location = new System.Drawing.Point(8, 104);
            this.ceDisableConnect.Name = "ceDisableConnect";
            this.ceDisableConnect.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ceDisableConnect.Properties.Appearance.Options.UseFont = true;
            this.ceDisableConnect.Properties.AutoHeight = false;
            this.ceDisableConnect.Properties.Caption = "Set connection to offline when retry count exceeded";
            this.ceDisableConnect.Size = new System.Drawing.Size(263, 24);
            this.ceDisableConnect.TabIndex = 33;
            // 
            // seRetry
            // 
            this.seRetry.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seRetry.Location = new System.Drawing.Point(147, 72);
            this.seRetry.Name = "seRetry";
            this.seRetry.Properties.Appearance.Options.UseTextOptions = true;
            this.seRetry.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seRetry.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seRetry.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seRetry.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seRetry.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seRetry.Properties.AutoHeight = false;
            this.seRetry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seRetry.Properties.IsFloatValue = false;
            this.seRetry.Properties.Mask.EditMask = "d";
            this.seRetry.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.seRetry.Properties.ValidateOnEnterKey = true;
            this.seRetry.Size = new System.Drawing.Size(118, 24);
            this.seRetry.TabIndex = 32;
            // 
            // seDelayTime
            // 
            this.seDelayTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seDelayTime.Location = new System.Drawing.Point(147, 40);
            this.seDelayTime.Name = "seDelayTime";
            this.seDelayTime.Properties.Appearance.Options.UseTextOptions = true;
            this.seDelayTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seDelayTime.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seDelayTime.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seDelayTime.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seDelayTime.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seDelayTime.Properties.AutoHeight = false;
            this.seDelayTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seDelayTime.Properties.IsFloatValue = false;
            this.seDelayTime.Properties.Mask.EditMask = "d";
            this.seDelayTime.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.seDelayTime.Properties.ValidateOnEnterKey = true;
            this.seDelayTime.Size = new System.Drawing.Size(118, 24);
            this.seDelayTime.TabIndex = 31;
            // 
            // seTimeout
            // 
            this.seTimeout.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seTimeout.Location = new System.Drawing.Point(147, 8);
            this.seTimeout.Name = "seTimeout";
            this.seTimeout.Properties.Appearance.Options.UseTextOptions = true;
            this.seTimeout.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seTimeout.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seTimeout.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seTimeout.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seTimeout.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seTimeout.Properties.AutoHeight = false;
            this.seTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seTimeout.Properties.IsFloatValue = false;
            this.seTimeout.Properties.Mask.EditMask = "d";
            this.seTimeout.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.seTimeout.Properties.ValidateOnEnterKey = true;
            this.seTimeout.Size = new System.Drawing.Size(118, 24);
            this.seTimeout.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 24);
            this.label3.TabIndex = 29;
            this.label3.Text = "Retry Count";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 24);
            this.label2.TabIndex = 28;
            this.label2.Text = "Delay Time";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 24);
            this.label1.TabIndex = 27;
            this.label1.Text = "Timeout (ms)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EthernetPortPropertiesEdit
            // 
            this.Controls.Add(this.ceDisableConnect);
            this.Controls.Add(this.seRetry);
            this.Controls.Add(this.seDelayTime);
            this.Controls.Add(this.seTimeout);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "EthernetPortPropertiesEdit";
            this.Size = new System.Drawing.Size(274, 136);
            ((System.ComponentModel.ISupportInitialize)(this.ceDisableConnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRetry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDelayTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTimeout.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region IUiControl Members
        public Control Control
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
                return fepp;
            }
            set
            {
                fepp = value as EthernetPortProperties;
            }
        }

        public void StoreValueToData()
        {
            fepp.Parent.TimeOut = Convert.ToInt32(seTimeout.Value);
            fepp.Parent.DelayTime = Convert.ToInt32(seDelayTime.Value);
            fepp.Parent.RetryCount = Convert.ToInt32(seRetry.Value);
            fepp.Parent.StopRetry = ceDisableConnect.Checked;
        }

        public void ReverseDataToFace()
        {
            seTimeout.Value = fepp.Parent.TimeOut;
            seDelayTime.Value = fepp.Parent.DelayTime;
            seRetry.Value = fepp.Parent.RetryCount;
            ceDisableConnect.Checked = fepp.Parent.StopRetry;
        }
        #endregion

        #region IRedrawAllContent Members
        const string resNameSpace = "Vallera.DalmeRio.HMI.ComSetting.PortProperties.Resource.";
        public void RedrawAllContent()
        {
            string resStr = resNameSpace + DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager rm = new ResourceManager(resStr, this.GetType().Assembly);
            label1.Text = rm.GetString("TimeOut_TITLE");
            label2.Text = rm.GetString("DelayTime_TITLE");
            label3.Text = rm.GetString("RetryTime_TITLE");
            ceDisableConnect.Text = rm.GetString("StopRetry");

            this.Font = new Font((string)DalmeRio.Service.ServiceManager.PropertyService.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
            UpdateAllFont(this.Controls);
        }

        private void UpdateAllFont(Control.ControlCollection list)
        {
            foreach (Control c in list)
            {
                if (c.Font.Equals(this.Font))
                {
                    c.Font = this.Font;
                }
                else
                {
                    c.Font = new Font(this.Font.Name, c.Font.Size);
                }

                if (c.Controls.Count > 0)
                {
                    UpdateAllFont(c.Controls);
                }
            }
        }
        #endregion

    }

    public class PortPropertiesBase : IPortProperties
    {
        protected PortType fType;
        protected Control fControlPanle;
        protected CommSetting fParent;
        protected int fPLC_ID;
        public PortPropertiesBase(PortType PortType)
        {
            fType = PortType;
            fPLC_ID = 0;
        }

        public PortType Type
        {
            get { return fType; }
        }

        public virtual Control GetControlPanl
        {
            get
            {
                ((IUiControl)fControlPanle).ReverseDataToFace();
                return fControlPanle;
            }
        }

        public CommSetting Parent
        {
            get
            {
                return fParent;
            }
        }

        public int PLC_ID
        {
            get { return fPLC_ID; }
            set { fPLC_ID = value; }
        }

        public virtual void SaveToStream(System.IO.Stream s)
        {
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(s, System.Text.Encoding.Unicode);
            bw.Write(fPLC_ID);
        }

        public virtual void LoadFromStream(System.IO.Stream s)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(s, System.Text.Encoding.Unicode);
            fPLC_ID = br.ReadInt32();
        }
    }

    public class EthernetPortProperties : PortPropertiesBase
    {
        public EthernetPortProperties(CommSetting parent)
            : base(PortType.Ethernet)
        {
            fParent = parent;
            fControlPanle = null;
        }

        public override Control GetControlPanl
        {
            get
            {
                if (fControlPanle == null)
                {
                    fControlPanle = new EthernetPortPropertiesEdit(this);
                }
                return base.GetControlPanl;
            }
        }

        public override string ToString()
        {
            string value = String.Format("Timeout:{0}ms  Delay Time:{1}ms  Retry Count:{2}", Parent.TimeOut, Parent.DelayTime, Parent.RetryCount);
            return value;
        }

        public override void SaveToStream(System.IO.Stream s)
        {
            base.SaveToStream(s);
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(s, System.Text.Encoding.Unicode);
            bw.Write((int)1001);
        }

        public override void LoadFromStream(System.IO.Stream s)
        {
            base.LoadFromStream(s);
            System.IO.BinaryReader br = new System.IO.BinaryReader(s, System.Text.Encoding.Unicode);
            int version = br.ReadInt32();
            if (version == 1000)
            {
                br.ReadBoolean();
                br.ReadInt64();
                br.ReadInt64();
                br.ReadInt64();
            }
        }
    }
}
