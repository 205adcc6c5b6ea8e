/*
 * Provides the MQTT controller, which builds its Ethernet server setting objects and edits
 * addresses through Mqtt_Dialog. Two small holders sit beside it: _MqttSettings for a variable's
 * mode and topic, and MqttSetting for device settings.
 */
using System.Windows.Forms;
using System.Collections;
using System.Data;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Device.MqttProtocol;

using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Device.MqttProtocol
{
	public class _MqttSettings
	{
		public Vallera.DalmeRio.Device.MqttProtocol.MQTTVariableMode VariableMode;

		public string Topic = "";
		public _MqttSettings()
		{
		}
	}
}

namespace Vallera.DalmeRio.Device.MqttProtocol
{
	public class Mqtt : AbstractController
	{
		public Mqtt(int id, string company, string modelName, string file)
			: base(id, company, modelName, file)
		{
		}
		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{

		}

		/// <summary>
		/// With no existing setting, a new one takes this controller's station and port; otherwise
		/// the existing one goes to the base constructor.
		/// </summary>
		public override IDeviceSetting GetDreviceSetting(IDeviceSetting id)
		{
			if (id == null)
			{
				MqttSetting setting = new MqttSetting(base.ControllerID);
				setting.StationNo = base.Station;
				setting.PortNo = base.PortNo;
				return setting;
			}
			else
			{
				return new MqttSetting(base.ControllerID, id);
			}
		}

		/// <summary>
		/// Loads the address into the dialog and writes the edited one back only on OK, so a
		/// cancelled dialog leaves the caller's address as it was.
		/// </summary>
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			Mqtt_Dialog dialog = new Mqtt_Dialog(this, type);
			dialog.Address = address;
			DialogResult dResult = dialog.ShowDialog(owner);
			if (dResult == DialogResult.OK)
				address = dialog.Address;
			return dResult;
		}

		/// <summary>
		/// Callers always get true; output holds whatever the base conversion wrote.
		/// </summary>
		public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
		{
			base.ConvertToPlcAddress(symbol, type, length, ref output);
			return true;
		}
	}
}

namespace Vallera.DalmeRio.Device.MqttProtocol
{
	class MqttSetting : EthernetDeviceServerSetting
	{
		public MqttSetting(int Device_ID)
			: base(Device_ID)
		{
			fControlPanle = null;
		}

		public MqttSetting(int Device_ID, IDeviceSetting a)
			: base(Device_ID, a)
		{
			MqttSetting setting = a as MqttSetting;
		}
	}
}
