/*
 * Base panel for editing memory devices. By default it reports an empty address, fails validation
 * and does nothing on refresh, so each concrete panel overrides these. RegDataType and
 * AddressString only store whatever callers assign. ControlHandle returns the panel itself so a
 * host can add it to a form.
 */
using System.ComponentModel;

namespace Vallera.DalmeRio.Device
{
    public class MemDevicePanelBase : DevExpress.XtraEditors.XtraUserControl, IMemDevicePanel
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.Container components = null;

        private int _regDataType;
        private string _addrStr = "";

        public MemDevicePanelBase()
        {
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
            // 
            // MemDevicePanelBase
            // 
            this.Name = "MemDevicePanelBase";
            this.Size = new System.Drawing.Size(216, 204);

        }
        #endregion

        public System.Windows.Forms.Control ControlHandle
        {
            get { return this; }
        }

        public int RegDataType
        {
            get { return _regDataType; }
            set { _regDataType = value; }
        }

        /// <summary>
        /// The base panel reports PlcAddress.Empty whatever AddressString holds.
        /// </summary>
        public virtual PlcAddress Address
        {
            get { return PlcAddress.Empty; }
        }

        public virtual string AddressString
        {
            get { return _addrStr; }
            set { _addrStr = value; }
        }

        /// <summary>
        /// This returns false so that a bare base panel never counts as having a valid address.
        /// </summary>
        public virtual bool ValidAddress()
        {
            return false;
        }

        /// <summary>
        /// This does nothing here; subclasses override it to reload their displayed values.
        /// </summary>
        public virtual void RefreshData()
        {
        }

    }
}
