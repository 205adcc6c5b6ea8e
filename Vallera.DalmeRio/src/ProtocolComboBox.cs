using System;
using System.Collections;
using System.Windows.Forms;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// Drop-down list of the controllers (PLC protocols) that can be connected through serial
	/// ports, Ethernet ports or both; Value is the chosen controller ID.
	/// </summary>
	public class ProtocolComboBox : DevExpress.XtraEditors.XtraUserControl
	{
		private ComboBox comboBox;
		private bool _enumSerial = true;
		private bool _enumEthernet = true;
		private int _value = 0;

		/// <summary>
		/// Raised when the user picks another controller.
		/// </summary>
		public event EventHandler ValueChanged;

		public ProtocolComboBox()
		{
			this.comboBox = new ComboBox();
			this.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox.Dock = DockStyle.Fill;
			this.comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
			this.Controls.Add(this.comboBox);
		}

		public bool EnumSerialPortType
		{
			get { return _enumSerial; }
			set { _enumSerial = value; }
		}

		public bool EnumEthernetType
		{
			get { return _enumEthernet; }
			set { _enumEthernet = value; }
		}

		/// <summary>
		/// ID of the chosen controller; an ID not in the list leaves nothing selected.
		/// </summary>
		public int Value
		{
			get { return _value; }
			set
			{
				_value = value;
				SelectValue();
			}
		}

		/// <summary>
		/// Lists again the controllers of the enabled port types, then redraws.
		/// </summary>
		public override void Refresh()
		{
			FillList();
			base.Refresh();
		}

		/// <summary>
		/// The names are the controllers' own (company and model), so the list is only rebuilt.
		/// </summary>
		public void UpdateUILanguage()
		{
			FillList();
		}

		private void FillList()
		{
			ArrayList list = new ArrayList();
			if (ControllerManager.Controller.Controllers != null)
			{
				foreach (ControllerProxy cp in ControllerManager.Controller.Controllers.Values)
				{
					if (cp.IsHMI) continue;
					if ((cp.ConnectType == ConnectType.SerialPort && _enumSerial) || (cp.ConnectType == ConnectType.Ethernet && _enumEthernet))
						list.Add(cp);
				}
			}
			list.Sort(new ControllerIdComparer());
			this.comboBox.BeginUpdate();
			this.comboBox.Items.Clear();
			foreach (ControllerProxy cp in list) this.comboBox.Items.Add(new ProtocolListItem(cp));
			this.comboBox.EndUpdate();
			SelectValue();
		}

		private void SelectValue()
		{
			for (int i = 0; i < this.comboBox.Items.Count; i++)
			{
				if (((ProtocolListItem)this.comboBox.Items[i]).ControllerID == _value)
				{
					if (this.comboBox.SelectedIndex != i) this.comboBox.SelectedIndex = i;
					return;
				}
			}
			this.comboBox.SelectedIndex = -1;
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ProtocolListItem cp = this.comboBox.SelectedItem as ProtocolListItem;
			if (cp == null || cp.ControllerID == _value) return;
			_value = cp.ControllerID;
			if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
		}

		private class ControllerIdComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((ControllerProxy)x).ControllerID.CompareTo(((ControllerProxy)y).ControllerID);
			}
		}
	}
}
