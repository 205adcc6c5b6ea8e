/*
 * Supplies a Q-series controller that shows its own addressing dialog and hands communication
 * setup to a Q-specific builder. It also supplies a panel that lets the user pick a memory device
 * and a numeric address. The panel keeps the address in two forms. AddressString is written from
 * the current selection through the controller by ValidAddress, and a PlcAddress is parsed back
 * from that string by the Address getter. RefreshData rebuilds the device list for RegDataType and
 * preselects from the last parsed address, and none of this works unless a controller was passed
 * to the constructor.
 */
using System;
using System.Collections;
using System.Data;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Device.Mitsubishi
{
    public class Mitsubishi_Q : AbstractController
    {
        public Mitsubishi_Q(int id, string company, string modelName, string file)
            : base(id, company, modelName, file)
        {
        }

        /// <summary>
        /// The ref address changes only when the dialog closes with OK; on cancel the caller's
        /// value is left as it was, and the result is returned either way.
        /// </summary>
        public override System.Windows.Forms.DialogResult ShowDialog( System.Windows.Forms.IWin32Window owner, 
                                                                       int type, ref PlcAddress address)
        {
            Mitsubishi_Q_Dialog dialog = new Mitsubishi_Q_Dialog(this, type);

            // Assigning the address before the dialog is shown lets it preselect the matching
            // register.
            dialog.PlcAddress = address;
            System.Windows.Forms.DialogResult result = dialog.ShowDialog(owner);

            if( result == System.Windows.Forms.DialogResult.OK )
            {
                address = dialog.PlcAddress;
            }

            return result;
        }

        public override void BuildBestCommunication(ArrayList list, DataTable table)
        {
            // A fresh builder is created for each call, so no builder state carries over between
            // calls.
            Communication_Mitsubishi_Q com_m_q = new Communication_Mitsubishi_Q();
            com_m_q.BuildBestCommunication(list,table);
        }
    }


    /// <summary>
    /// Mitsubishi Fx & A 系列記憶區控制項
    /// </summary>
    public class Fx_MemDevPanel : MemDevicePanelBase
    {
        #region 自動產生的元件
        private System.Windows.Forms.Label lbReg;
        private DevExpress.XtraEditors.ComboBoxEdit cbReg;
        private System.Windows.Forms.Label lbAddress;
        private DevExpress.XtraEditors.SpinEdit seAddress;

        private void InitializeComponent()
        {
            this.lbReg = new System.Windows.Forms.Label();
            this.cbReg = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbAddress = new System.Windows.Forms.Label();
            this.seAddress = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbReg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAddress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbReg
            // 
            this.lbReg.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbReg.Location = new System.Drawing.Point(4, 4);
            this.lbReg.Name = "lbReg";
            this.lbReg.Size = new System.Drawing.Size(56, 24);
            this.lbReg.TabIndex = 0;
            this.lbReg.Text = "Device";
            // 
            // cbReg
            // 
            this.cbReg.Location = new System.Drawing.Point(64, 4);
            this.cbReg.Name = "cbReg";
            this.cbReg.Properties.AutoHeight = false;
            this.cbReg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbReg.Size = new System.Drawing.Size(132, 24);
            this.cbReg.TabIndex = 1;
            // 
            // lbAddress
            // 
            this.lbAddress.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAddress.Location = new System.Drawing.Point(4, 36);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(56, 24);
            this.lbAddress.TabIndex = 2;
            this.lbAddress.Text = "Address";
            // 
            // seAddress
            // 
            this.seAddress.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seAddress.Location = new System.Drawing.Point(64, 36);
            this.seAddress.Name = "seAddress";
            this.seAddress.Properties.Appearance.Options.UseTextOptions = true;
            this.seAddress.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seAddress.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seAddress.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seAddress.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seAddress.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seAddress.Properties.AutoHeight = false;
            this.seAddress.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seAddress.Properties.Mask.EditMask = "d";
            this.seAddress.Size = new System.Drawing.Size(132, 24);
            this.seAddress.TabIndex = 3;
            // 
            // Fx_MemDevPanel
            // 
            this.Controls.Add(this.seAddress);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.cbReg);
            this.Controls.Add(this.lbReg);
            this.Name = "Fx_MemDevPanel";
            this.Size = new System.Drawing.Size(200, 68);
            ((System.ComponentModel.ISupportInitialize)(this.cbReg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAddress.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #region 自行定義的成員與方法
        /// <summary>
        /// Null when built with the parameterless constructor; Address then returns Empty,
        /// ValidAddress returns false and Internal_Update does nothing.
        /// </summary>
        IController _controller;

        PlcAddress _address = PlcAddress.Empty;

        public Fx_MemDevPanel()
        {
            InitializeComponent();
        }
        public Fx_MemDevPanel(IController controller):this()
        {
            _controller = controller;
        }

        public override PlcAddress Address
        {
            get
            {
                // Each read reparses AddressString for RegDataType with a length of 1 and
                // overwrites the cached _address that Internal_Update later uses to preselect.
                if (_controller != null)
                {
                    _controller.ConvertToPlcAddress(AddressString, RegDataType, 1, ref _address);
                    return _address;
                }
                else return PlcAddress.Empty;
            }
        }
        public override string AddressString
        {
            get
            {
                return base.AddressString;
            }
            set
            {
                base.AddressString = value;
            }
        }

        void Internal_Update()
        {
            if (_controller == null)
                return;

            IMemoryDevice[] supported;
            supported = _controller.SupportMemoryDevice(RegDataType);

            // 置換範圍
            cbReg.Properties.Items.Clear();

            foreach (IMemoryDevice item in supported)
                cbReg.Properties.Items.Add(item);

            // Clears any old selection so that, when no device matches, the combo stays empty and
            // the address goes to 0.
            cbReg.SelectedItem = null;
            
            // Preselection applies only when the cached address has the panel's data type.
            if (_address.DataType == RegDataType)
            {
                for (int i = 0; i < cbReg.Properties.Items.Count; i++)
                {
                    if (((AbstractMemoryDevice)cbReg.Properties.Items[i]).DeviceID == _address.DeviceID)
                    {
                        cbReg.SelectedIndex = i;
                        break;
                    }
                }

                if (cbReg.SelectedIndex == -1)
                {
                    seAddress.Value = 0;
                }
                else
                {
                    AbstractMemoryDevice dev = cbReg.SelectedItem as AbstractMemoryDevice;
                    if (dev.AddressFormat == AddressFormats.Octal)
                        seAddress.Value = (decimal)_address.Address;
                    else
                        seAddress.Value = (decimal)_address.Address;
                }


            }
        }

        public override bool ValidAddress()
        {
            if (_controller == null)
                return false;

            // A fresh address is built so nothing from the cached _address carries into the check.
            PlcAddress addr = new PlcAddress(0, 0, 0, 0, 0);

            // 需先選擇 Register
            AbstractMemoryDevice mem = cbReg.SelectedItem as AbstractMemoryDevice;
            if (mem == null)
                return false;
            
            addr.DeviceID = mem.DeviceID;
            addr.Address  = Convert.ToInt32(seAddress.Value);
            addr.Length = 1;
            addr.DataType = RegDataType;
            addr.SubAddress = 0;

            // The formatted string is kept as AddressString, so a later read of Address parses
            // exactly what was checked here.
            AddressString = _controller.ConvertToString(addr);

            // An empty string means the controller could not format this device and address, so
            // the selection counts as invalid.
            return (AddressString != "");
        }

        public override void RefreshData()
        {
            Internal_Update();
        }
        #endregion
    }
}
