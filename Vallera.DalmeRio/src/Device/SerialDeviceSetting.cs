/*
 * Serial setting that adds no fields of its own, so its stream format is exactly the base's ID
 * followed by the station. It also supplies an edit panel and a clone.
 */
using System.IO;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device
{
	public class SerialDeviceSetting: DeviceSettingBase
	{
        public SerialDeviceSetting(int Device_ID)
            : base(Device_ID)
		{
			fControlPanle=null;
		}

        public SerialDeviceSetting(int Device_ID, IDeviceSetting source)
            : base(Device_ID,source)
		{
			fControlPanle=null;
		}

		public override IUiControl CreateControlPanel()
		{
			// The panel receives this instance and writes edits straight into it.
			return new SerialDeviceSettingEdit(this);
		}

		public override string ToString()
		{
			return "Station No : " + fStationNo.ToString();
		}

		public override void SaveToStream(System.IO.Stream s)
		{
			base.SaveToStream (s);
		}

		public override void LoadFromStream(System.IO.Stream s)
		{
			base.LoadFromStream (s);
		}       

		/// <summary>
		/// The clone keeps the same device ID and copies only the station number.
		/// </summary>
		public override IDeviceSetting CloneMe()
		{
            SerialDeviceSetting a = new SerialDeviceSetting(this.DeviceID);
			a.StationNo=this.StationNo;
			return a;
		}

		#region Data Compiler
		public override void DataCompiler(System.IO.Stream s)
		{
			base.DataCompiler(s);
		}

		public override void UnCompiler(System.IO.Stream s)
		{
			base.UnCompiler(s);
		}
		#endregion
	}
}
