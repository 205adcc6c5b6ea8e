/*
 * Stores a device's ID and station number and writes or reads them as two 32-bit integers, ID
 * first. Both SaveToStream/LoadFromStream and DataCompiler/UnCompiler use this same eight-byte
 * layout. Subclasses override these methods and call the base version. CommNature looks up the
 * controller registered under the device ID.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device
{
	public class DeviceSettingBase: IDeviceSetting
	{
		protected int fDeviceID;
		protected IUiControl fControlPanle=null;

		protected int fStationNo;

		public DeviceSettingBase(int Device_ID)
		{
            fDeviceID = Device_ID;
		}

        /// <summary>
        /// The station number is copied only when source derives from DeviceSettingBase; for any
        /// other source it stays 0.
        /// </summary>
        public DeviceSettingBase(int Device_ID, IDeviceSetting source)
		{
            fDeviceID = Device_ID;

            if (source is DeviceSettingBase)
			{
				fStationNo=((DeviceSettingBase)source).fStationNo;
			}
		}

        public int DeviceID
        {
            get { return fDeviceID; }
        }

		public virtual IUiControl CreateControlPanel()
		{
			return null;
		}

		public virtual void SaveToStream(System.IO.Stream s)
		{
			// The writer is not disposed, because disposing a BinaryWriter would also close s and
			// a caller could no longer write to it.
			System.IO.BinaryWriter streamWriter = new System.IO.BinaryWriter(s, System.Text.Encoding.Unicode);
            streamWriter.Write(fDeviceID);
			streamWriter.Write(fStationNo);
		}

		public virtual void LoadFromStream(System.IO.Stream s)
		{
			System.IO.BinaryReader streamReader = new System.IO.BinaryReader(s, System.Text.Encoding.Unicode);
			// This must read in the same order that SaveToStream writes: ID, then station.
			fDeviceID=streamReader.ReadInt32();
			fStationNo=streamReader.ReadInt32();
		}

		public virtual IDeviceSetting CloneMe()
		{
			// Subclasses must override this; calling it on the base always throws.
			throw new Exception("未實作CloneMe()");
		}

		public int StationNo
		{
			get{return fStationNo;}
			set{fStationNo=value;}
		}

		public CommNature CommNature
		{
			get
			{
                ControllerProxy ctl = ControllerManager.Controller[fDeviceID];
				// When the lookup yields null, the setting reports Server.
				if (ctl != null)
					return ctl.CommNature;
				else
					return Vallera.DalmeRio.Device.CommNature.Server;
			}
		}

		#region Data Compiler
		public virtual void DataCompiler(System.IO.Stream s)
		{
			System.IO.BinaryWriter streamWriter = new System.IO.BinaryWriter(s, System.Text.Encoding.Unicode);
            streamWriter.Write(fDeviceID);
			streamWriter.Write(fStationNo);
		}

		public virtual void UnCompiler(System.IO.Stream s)
		{
			System.IO.BinaryReader streamReader = new System.IO.BinaryReader(s, System.Text.Encoding.Unicode);
			fDeviceID=streamReader.ReadInt32();
			fStationNo=streamReader.ReadInt32();
		}

       #endregion
	}
}
