/*
 * Holds ModBus TCP server settings: six per-request limits on top of the base Ethernet server
 * setting. The copy constructor, reached through CloneMe, copies the limits only from a source of
 * the same type and keeps the defaults otherwise. SaveToStream and LoadFromStream add the limits
 * after the base data in a fixed order. DataCompiler and UnCompiler each add or skip a single int
 * after the base data.
 */
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Device
{
	public class ModbusTcpServerSetting : EthernetDeviceServerSetting
	{
		#region Member Variables
		/// <summary>
		/// Defaults, overwritten when copying from a server setting or when loading from a stream.
		/// </summary>
		int _readCoilMax = 512;					// 1
		int _writeCoilMax = 512;				// 5, 15
		int _readInputRelayMax = 512;			// 2
		int _readHRMax = 32;					// 3
		int _writeHRMax = 32;					// 6, 16
		int _readInputRegMax = 32;				// 4
		#endregion Member Variables


		#region Constructor
		public ModbusTcpServerSetting(int Device_ID)
			: base(Device_ID)
		{
			fControlPanle = null;
		}

		public ModbusTcpServerSetting(int Device_ID, IDeviceSetting a)
			: base(Device_ID, a)
		{
			ModbusTcpServerSetting tc = a as ModbusTcpServerSetting;

			if (tc != null)
			{
				_readCoilMax = tc._readCoilMax;
				_writeCoilMax = tc._writeCoilMax;
				_readInputRelayMax = tc._readInputRelayMax;
				_readHRMax = tc._readHRMax;
				_writeHRMax = tc._writeHRMax;
				_readInputRegMax = tc._readInputRegMax;
			}
		}
		#endregion Constructor

		#region IDeviceSetting
		/// <inheritdoc/>
		public override void SaveToStream(Stream s)
		{
			base.SaveToStream(s);

			BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
			// This int precedes the limits and is skipped on load, so writing and reading must
			// stay in the same order. Leaving the writer undisposed keeps the caller's stream
			// open.
			bw.Write(1000);
			bw.Write(_readCoilMax);
			bw.Write(_writeCoilMax);
			bw.Write(_readInputRelayMax);
			bw.Write(_readHRMax);
			bw.Write(_writeHRMax);
			bw.Write(_readInputRegMax);
		}

		/// <inheritdoc/>
		public override void LoadFromStream(Stream s)
		{
			base.LoadFromStream(s);

			BinaryReader br = new BinaryReader(s, Encoding.Unicode);
			br.ReadInt32();
			_readCoilMax = br.ReadInt32();
			_writeCoilMax = br.ReadInt32();
			_readInputRelayMax = br.ReadInt32();
			_readHRMax = br.ReadInt32();
			_writeHRMax = br.ReadInt32();
			_readInputRegMax = br.ReadInt32();
		}

		/// <inheritdoc/>
		public override IDeviceSetting CloneMe()
		{
			return new ModbusTcpServerSetting(base.DeviceID, this);
		}
		
		/// <inheritdoc/>
		public override void DataCompiler(Stream s)
		{
			base.DataCompiler(s);			
			BinaryWriter br = new BinaryWriter(s, Encoding.Unicode);
			// A single int appended after the base data; UnCompiler consumes exactly one int to
			// match.
			br.Write(0);
		}
		#endregion IDeviceSetting

		#region Reflection
		/// <inheritdoc/>
		public override void UnCompiler(Stream s)
		{
			base.UnCompiler(s);

			BinaryReader br = new BinaryReader( s, Encoding.Unicode );
			br.ReadInt32();
		}
		#endregion Reflection
	}
}
