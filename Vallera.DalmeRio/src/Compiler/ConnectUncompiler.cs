/*
 * Rebuilds communication port settings and connections from Project\Connection.dat. Uncompiler
 * reads a version int and picks a reader: the 1000 layout for exactly that value, the 1100 layout
 * for any other. Both readers read a port count and a connection count first, then every port
 * record, then every connection record, so the field order must match the file byte for byte. Port
 * records update CommSetting objects that already exist, found by port name for the HMI device,
 * while connections are created through ConnectManager and then added. The 1100 reader also fills
 * the dataset's ConnectTable, which VariableUncompiler later looks up.
 */
using System.IO;
using System.Data;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Compiler
{
	internal class ConnectUncompiler
	{
		private ConnectUncompiler()
		{
		}
		/// <summary>
		/// Supplies the values the 1000 layout does not store; DelayTime 0 and RetryCount 3 are
		/// copied into the setting as they are.
		/// </summary>
		class PortConfig
		{
			public PortType PortType = PortType.SerialPort;
			public string PortName = "";
			public int Protocol = 0;
			public int PortID = 0;
			public string SER_Interface = "";
			public int SER_BaudRate = 9600;
			public int SER_Bytes = 8;
			public int SER_Parity = 0;
			public int SER_StopBits = 1;
			public int RetryCount = 3;
			public int Timeout = 1000;
			public uint ETH_IP = 0;
			public int ETH_Port = 0;
			public int DelayTime = 0;
		}
		private static void UncompilerConnection_1000v(DataSet ds, Project.IProject project, BinaryReader reader)
		{
			ConnectManager conM = project.GetManager("ConnectManager") as ConnectManager;

			int port_nums = reader.ReadInt32();
			int connect_nums = reader.ReadInt32();

			for (int i = 0; i < port_nums; i++)
			{
				PortConfig pc = new PortConfig();
				// Interface codes 0, 1 and 2 become RS232, RS422 and RS485; any other code leaves
				// the empty default.
				switch (reader.ReadInt32()) //interface
				{
					case 0: pc.SER_Interface = "RS232"; break;
					case 1: pc.SER_Interface = "RS422"; break;
					case 2: pc.SER_Interface = "RS485"; break;
				}

				pc.Protocol = reader.ReadInt32();

				pc.PortID = reader.ReadInt32();
				// Port id 1 selects COM1, and every other id, including 0 and 2, selects COM2.
				if (pc.PortID == 1) pc.PortName = "COM1"; else pc.PortName = "COM2";
				pc.SER_BaudRate = reader.ReadInt32();
				pc.SER_Bytes = reader.ReadInt32();
				pc.SER_Parity = reader.ReadInt32();
				pc.SER_StopBits = reader.ReadInt32();

				// The setting is looked up, not created, so when no setting exists for the name,
				// the values just read are dropped.
				CommSetting option = conM.GetCommSetting(pc.PortName, project.HmiDevice.ID);
				if (option != null)
				{
					option.DelayTime = pc.DelayTime;
					option.RetryCount = pc.RetryCount;
					option.PortProperties.PLC_ID = pc.Protocol;
					SerialPortProperties portSetting = option.PortProperties as SerialPortProperties;
					portSetting.Interface = pc.SER_Interface;
					portSetting.Speed = pc.SER_BaudRate;
					portSetting.DataBit = pc.SER_Bytes;
					portSetting.Parity = pc.SER_Parity;
					portSetting.StopBit = pc.SER_StopBits;
				}

				// The trailing string is read only so the reader moves past it.
				StringProcess.ReadString(reader);
			}
			for (int i = 0; i < connect_nums; i++)
			{
				Connection con = conM.NewConnection();
				// The id is built from 16 raw bytes, and the name comes from the loop index:
				// Connection0, Connection1, and so on.
				con.ConnectID = new System.Guid(reader.ReadBytes(16));
				con.Name = "Connection" + System.Convert.ToString(i);
				con.Comment = "";
				int _id = reader.ReadInt32();
				// A port id of 0 picks COM1 and any other value picks COM2.
				if (_id == 0)
				{
					con.ComSetting = conM.GetCommSetting("COM1", project.HmiDevice.ID);
				}
				else
					con.ComSetting = conM.GetCommSetting("COM2", project.HmiDevice.ID);
				// Four ints and one string are skipped so the reader lines up on the PLC id.
				reader.ReadInt32();
				reader.ReadInt32();
				reader.ReadInt32();
				reader.ReadInt32();
				StringProcess.ReadString(reader);
				con.PLC_ID = reader.ReadInt32();
				// The device setting comes from the controller registered under the PLC id, and
				// its station number is then replaced with the value from the file.
				con.DeviceSetting = ControllerManager.Controller[con.PLC_ID].GetDreviceSetting(null);
				con.DeviceSetting.StationNo = reader.ReadInt32();

				conM.AddConnection(con);
			}
		}
		private static void UncompilerConnection_1100v(DataSet ds, Project.IProject project, BinaryReader reader)
		{
			ConnectManager conM = project.GetManager("ConnectManager") as ConnectManager;
			// Maps each port record's index to its CommSetting, so that connection records, which
			// store only a port index, share the same setting object.
			System.Collections.Hashtable needRebuild = new System.Collections.Hashtable();
			DataTable dt = ds.Tables["ConnectTable"];

			int port_nums = reader.ReadInt32();
			int connect_nums = reader.ReadInt32();

			for (int i = 0; i < port_nums; i++)
			{
				// Mode 1 marks a serial record with interface and line settings plus two skipped
				// ints; other modes skip seven ints, so both branches consume seven ints.
				int mode = reader.ReadInt32();
				int index = reader.ReadInt32();

				string comName = StringProcess.ReadString(reader);

				CommSetting option = conM.GetCommSetting(comName, project.HmiDevice.ID);

				option.PortProperties.PLC_ID = reader.ReadInt32();
				StringProcess.ReadString(reader);

				option.TimeOut = reader.ReadInt32();
				option.RetryCount = reader.ReadInt32();
				option.DelayTime = reader.ReadInt32();
				// A nonzero int becomes true and zero becomes false.
				option.StopRetry = System.Convert.ToBoolean(reader.ReadInt32());

				if (mode == 1)
				{
					switch (reader.ReadInt32())
					{
						case 0: (option.PortProperties as SerialPortProperties).Interface = "RS232"; break;
						case 1: (option.PortProperties as SerialPortProperties).Interface = "RS422"; break;
						case 2: (option.PortProperties as SerialPortProperties).Interface = "RS485"; break;
					}
					(option.PortProperties as SerialPortProperties).Speed = reader.ReadInt32();
					(option.PortProperties as SerialPortProperties).DataBit = reader.ReadInt32();
					(option.PortProperties as SerialPortProperties).Parity = reader.ReadInt32();
					(option.PortProperties as SerialPortProperties).StopBit = reader.ReadInt32();

					reader.ReadInt32();
					reader.ReadInt32();
				}
				else
				{
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
				}
				// Hashtable.Add throws on a duplicate key, so every port record needs a distinct
				// index.
				needRebuild.Add(index, option);
			}
			for (int i = 0; i < connect_nums; i++)
			{
				Connection con = conM.NewConnection();

				int index = reader.ReadInt32();
				con.ConnectID = new System.Guid(reader.ReadBytes(16));

				int comIndex = reader.ReadInt32();
				con.PLC_ID = reader.ReadInt32();
				con.OnConnect = System.Convert.ToBoolean(reader.ReadInt32());
				con.Name = StringProcess.ReadString(reader);
				con.Comment = StringProcess.ReadString(reader);
				// The Hashtable indexer returns null for an index that no port record supplied.
				con.ComSetting = needRebuild[comIndex] as CommSetting;
				// The device settings are a length-prefixed block; reading exactly cLen bytes into
				// a separate stream lets the controller's UnCompiler parse it while the main
				// reader stays positioned at the next record.
				int cLen = reader.ReadInt32();
				byte[] buffer = reader.ReadBytes(cLen);
				Stream deviceStream = new MemoryStream(buffer);
				con.DeviceSetting = ControllerManager.Controller.GetController(con.PLC_ID).GetDreviceSetting(null);
				con.DeviceSetting.UnCompiler(deviceStream);
				deviceStream.Close();

				conM.AddConnection(con);
				// Each row maps the connection's file index to its Guid string and PLC id;
				// variable readers resolve connection indexes through these rows.
				dt.Rows.Add(index, con.ConnectID.ToString(), con.PLC_ID);
			}
		}
		static public void Uncompiler(DataSet dataset, Project.IProject project, string sourceDataPath)
		{
			Stream s = new FileStream(sourceDataPath + @"Project\Connection.dat", FileMode.Open, FileAccess.Read);
			BinaryReader reader = new BinaryReader(s);
			int version = reader.ReadInt32();

			// Only 1000 uses the old layout, and every other version goes to the 1100 reader.
			if (version == 1000)
			{
				UncompilerConnection_1000v(dataset, project, reader);
			}
			else
			{
				UncompilerConnection_1100v(dataset, project, reader);
			}

			s.Close();
		}
	}
}
