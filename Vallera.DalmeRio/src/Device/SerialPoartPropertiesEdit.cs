/*
 * Builds a fixed-layout panel that edits a SerialPortProperties object and the communication
 * settings of its Parent. The constructor places eight labelled editors in rows 28 pixels apart,
 * with a check box in a ninth row. ReverseDataToFace fills the interface and speed lists from the
 * Parent's protocol and shows the stored values. StoreValueToData writes the editors back. Before
 * ReverseDataToFace runs, it finds no list selection and writes only the numeric and check box
 * values. RedrawAllContent replaces the label texts with resource strings for the UI language.
 */
namespace Vallera.DalmeRio.Device
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;

    /// <summary>
    /// Edit panel of a serial port: interface, speed, data bits, parity and stop bits of the
    /// SerialPortProperties, and timeout, delay, retry count and stop-retry of its CommSetting.
    /// </summary>
    public class SerialPoartPropertiesEdit : System.Windows.Forms.UserControl, IUiControl, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        private SerialPortProperties fspp;
        /// <summary>
        /// One label per editor, indexed like the titles and resource-key arrays; RedrawAllContent
        /// relies on that order.
        /// </summary>
        private Label[] labels = new Label[8];
        private ComboBox cbInterface = new ComboBox();
        private ComboBox cbSpeed = new ComboBox();
        private ComboBox cbDataBit = new ComboBox();
        private ComboBox cbParity = new ComboBox();
        private ComboBox cbStopBit = new ComboBox();
        private NumericUpDown seTimeout = new NumericUpDown();
        private NumericUpDown seDelayTime = new NumericUpDown();
        private NumericUpDown seRetry = new NumericUpDown();
        private CheckBox ceDisableConnect = new CheckBox();

        public SerialPoartPropertiesEdit(SerialPortProperties spp)
        {
            fspp = spp;
            // titles and editors are paired by index. Row i sits at y = 8 + i * 28, so Retry Count
            // (i = 7) is at y 204.
            string[] titles = { "Interface", "Speed", "Data Bits", "Parity", "Stop Bits", "Timeout (ms)", "Delay Time", "Retry Count" };
            Control[] editors = { cbInterface, cbSpeed, cbDataBit, cbParity, cbStopBit, seTimeout, seDelayTime, seRetry };
            for (int i = 0; i < editors.Length; i++)
            {
                labels[i] = new Label();
                labels[i].Text = titles[i];
                labels[i].TextAlign = ContentAlignment.MiddleLeft;
                labels[i].SetBounds(8, 8 + i * 28, 120, 24);
                editors[i].SetBounds(136, 8 + i * 28, 128, 24);
                Controls.Add(labels[i]);
                Controls.Add(editors[i]);
            }
            foreach (ComboBox cb in new ComboBox[] { cbInterface, cbSpeed, cbDataBit, cbParity, cbStopBit })
            {
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            cbDataBit.Items.AddRange(new object[] { 5, 6, 7, 8 });
            // Index = parity code: 0 None, 1 Odd, 2 Even.
            cbParity.Items.AddRange(new object[] { "None", "Odd", "Even" });
            cbStopBit.Items.AddRange(new object[] { 1, 2 });
            seTimeout.Maximum = 60000;
            seDelayTime.Maximum = 60000;
            seRetry.Maximum = 100;
            ceDisableConnect.Text = "Stop retrying after failure";
            // The ninth row: y = 8 + 8 * 28 = 232, below the last editor.
            ceDisableConnect.SetBounds(8, 8 + 8 * 28, 256, 24);
            Controls.Add(ceDisableConnect);
            // Height covers the 8-pixel top margin, nine rows of 28 and 4 below: 8 + 252 + 4 =
            // 264.
            Size = new Size(274, 8 + 9 * 28 + 4);
        }

        #region IUiControl Members
        public Control Control
        {
            get { return this; }
        }

        public object EditValue
        {
            get { return fspp; }
            set { fspp = value as SerialPortProperties; }
        }

        public void StoreValueToData()
        {
            // A list value is written only when something is selected, so an unselected list
            // leaves the stored value unchanged.
            if (cbInterface.SelectedItem != null)
                fspp.Interface = (string)cbInterface.SelectedItem;
            if (cbSpeed.SelectedItem != null)
                fspp.Speed = (int)cbSpeed.SelectedItem;
            if (cbDataBit.SelectedItem != null)
                fspp.DataBit = (int)cbDataBit.SelectedItem;
            if (cbParity.SelectedIndex >= 0)
                fspp.Parity = cbParity.SelectedIndex;
            if (cbStopBit.SelectedItem != null)
                fspp.StopBit = (int)cbStopBit.SelectedItem;
            // The numeric and check box values overwrite the Parent's settings unconditionally.
            fspp.Parent.TimeOut = Convert.ToInt32(seTimeout.Value);
            fspp.Parent.DelayTime = Convert.ToInt32(seDelayTime.Value);
            fspp.Parent.RetryCount = Convert.ToInt32(seRetry.Value);
            fspp.Parent.StopRetry = ceDisableConnect.Checked;
        }

        /// <summary>
        /// Fills the lists from the port (interfaces and speeds its XML lists) and selects the
        /// stored values; a stored value missing from a list is added to it.
        /// </summary>
        public void ReverseDataToFace()
        {
            cbInterface.Items.Clear();
            // Both lists are rebuilt on each call, so a value that Select appended earlier does
            // not pile up.
            cbInterface.Items.AddRange(fspp.Parent.Prot.HardwareInterface);
            cbSpeed.Items.Clear();
            foreach (int speed in fspp.Parent.Prot.Speeds)
                cbSpeed.Items.Add(speed);
            Select(cbInterface, fspp.Interface);
            Select(cbSpeed, fspp.Speed);
            Select(cbDataBit, fspp.DataBit);
            // A parity outside 0 to 2 falls back to None rather than being appended, because the
            // list index is the code.
            cbParity.SelectedIndex = (fspp.Parity >= 0 && fspp.Parity <= 2) ? fspp.Parity : 0;
            Select(cbStopBit, fspp.StopBit);
            // Values are clamped into 0..Maximum, because setting Value outside the range throws
            // ArgumentOutOfRangeException. A timeout of 90000 shows as 60000, and StoreValueToData
            // then writes 60000 back.
            seTimeout.Value = Math.Min(seTimeout.Maximum, Math.Max(0, fspp.Parent.TimeOut));
            seDelayTime.Value = Math.Min(seDelayTime.Maximum, Math.Max(0, fspp.Parent.DelayTime));
            seRetry.Value = Math.Min(seRetry.Maximum, Math.Max(0, fspp.Parent.RetryCount));
            ceDisableConnect.Checked = fspp.Parent.StopRetry;
        }

        /// <summary>
        /// Finds the item by Equals on the boxed value. A value not in the list, such as a speed
        /// the protocol does not offer, is appended and selected, so the stored setting survives a
        /// round trip.
        /// </summary>
        private static void Select(ComboBox cb, object value)
        {
            int i = cb.Items.IndexOf(value);
            if (i < 0)
                i = cb.Items.Add(value);
            cb.SelectedIndex = i;
        }
        #endregion

        #region IRedrawAllContent Members
        const string resNameSpace = "Vallera.DalmeRio.HMI.ComSetting.PortProperties.Resource.";
        public void RedrawAllContent()
        {
            string resStr = resNameSpace + DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager rm = new ResourceManager(resStr, this.GetType().Assembly);
            // Keys follow the labels' order; the check box text comes from the StopRetry key.
            string[] keys = { "Interface_TITLE", "Speed_TITLE", "DataBit_TITLE", "Parity_TITLE", "StopBit_TITLE", "TimeOut_TITLE", "DelayTime_TITLE", "RetryTime_TITLE" };
            for (int i = 0; i < keys.Length; i++)
                labels[i].Text = rm.GetString(keys[i]);
            ceDisableConnect.Text = rm.GetString("StopRetry");
        }
        #endregion
    }
}
