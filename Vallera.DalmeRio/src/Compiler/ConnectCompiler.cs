/*
 * Builds and writes the binary connection section of a compiled project. Compiler fills the
 * ConnectConfig table with one row per port and the ConnectTable table with one row per
 * connection, each table starting with a placeholder row whose PortID or ConnectID is 0. Output
 * then streams both tables, ports first, skipping those placeholders. Compiler must have filled
 * the dataset before Output reads it, since Output casts every column it writes. Connections point
 * to ports through PortID, and serial connections with the same port name share one port row.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Device;
using System.Resources;

namespace Vallera.DalmeRio.Compiler
{
	class ConnectCompiler
	{
		/// <summary>
		/// Holds only static members; the private constructor keeps it from being instantiated.
		/// </summary>
		private ConnectCompiler()
		{
		}

		/// <summary>
		/// Writes the header value, the port count and the connection count, then each port row and
		/// each connection row as Int32 fields in a fixed order, with strings going through
		/// StringProcess.WriteString; adding or moving a write changes the layout.
		/// </summary>
		public static void Output(DataSet dataset, Vallera.DalmeRio.Project.IProject project, Stream stream)
		{
			DataTable dt_ConnectTable	= dataset.Tables["ConnectTable"];
			DataTable dt_ConnectConfig	= dataset.Tables["ConnectConfig"];
			
			int mark = 1100;
			BinaryWriter bw = new BinaryWriter(stream);
			bw.Write(mark);										//mark
			// Both counts subtract one for the placeholder row with ID 0 that the loops below
			// skip; with no connections each count is 0 and no rows follow.
			bw.Write(dt_ConnectConfig.Rows.Count - 1);		//Loop count
			bw.Write(dt_ConnectTable.Rows.Count - 1);
			foreach(DataRow _row in dt_ConnectConfig.Rows)
			{
				if((int)_row["PortID"]==0)
					continue;

				bw.Write((int) _row["PortType"]);	//255 : Virtual;1 : Serial_port;2 : Ethernet
				bw.Write((int) _row["PortID"]);
				StringProcess.WriteString(bw,(string)_row["PortName"]);
				bw.Write((int)_row["Protocol"]);
				StringProcess.WriteString(bw,(string)_row["DriverFile"]);
				bw.Write((int)_row["Timeout"]);
				bw.Write((int)_row["RetryCount"]);
				bw.Write((int)_row["DelayTime"]);
				bw.Write(Convert.ToInt32((bool)_row["AutoOffline"]));

				// The interface name becomes 0, 1 or 2; any other value, such as the empty string
				// stored for Ethernet ports, is written as 0 like RS232.
				switch((string)_row["SER_Interface"])
				{
					case "RS232":
						bw.Write(0);
						break;
					case "RS422":
						bw.Write(1);
						break;
					case "RS485":
						bw.Write(2);
						break;
					default:
						bw.Write(0);
						break;
				}// End Switch
				bw.Write((int)_row["SER_BaudRate"]);
				bw.Write((int)_row["SER_Bytes"]);
				bw.Write((int)_row["SER_Parity"]);
				bw.Write((int)_row["SER_StopBits"]);
				// This is the packed address built in Compiler for Ethernet server ports, and 0
				// for serial and Ethernet client ports.
				bw.Write((uint) _row["ETH_IP"]);		
				bw.Write((int)_row["ETH_Port"]);
			}

			foreach(DataRow _row in dt_ConnectTable.Rows)
			{
				// The GUID is parsed before the ID check, so even the placeholder row needs a
				// valid GUID string, which Compiler supplies as Guid.Empty.
				Guid ConnectID = new Guid((string)_row["ConnectGUID"])	;
				if((int)_row["ConnectID"] == 0)
					continue;
				bw.Write((int)_row["ConnectID"]);
				bw.Write(ConnectID.ToByteArray());
				bw.Write((int) _row["PortID"]);					 
				bw.Write((int) _row["Protocol"]);
				bw.Write(Convert.ToInt32((bool) _row["ConnectStatus"]));			
				StringProcess.WriteString(bw,(string)_row["Name"]);
				StringProcess.WriteString(bw,(string)_row["Comment"]);
				// The length comes from the MemoryStream filled in Compiler, so it matches the
				// byte count written next.
				bw.Write((int) _row["SettingDataLength"]);
				bw.Write((byte[])_row["SettingData"]);
			
			}

		}
		
		/// <summary>
		/// Fills both tables from the project's ConnectManager items in item order; a connection's
		/// ConnectID is its 1-based position, and port IDs count up as ports are created.
		/// </summary>
		public static void Compiler(DataSet dataset, Vallera.DalmeRio.Project.IProject project)
		{
			ConnectManager					CM					= (ConnectManager)project.GetManager("ConnectManager");
			Vallera.DalmeRio.Project.F7000.Connection[]			items				= CM.Items;
			DataTable						dt_ConnectConfig	= dataset.Tables["ConnectConfig"];
			
			DataTable						dt_ConnectTable		= dataset.Tables["ConnectTable"];
			DataRow				dr;

			// PortID is the key of ConnectConfig, so each new port takes the current row count:
			// the placeholder is 0, the first real port gets 1 and the next 2.
			dt_ConnectConfig.PrimaryKey = new DataColumn[] {dt_ConnectConfig.Columns["PortID"]};

			// Placeholder port whose Protocol is the HMI device ID; Output skips it by its PortID
			// of 0.
			dr = dt_ConnectConfig.NewRow();
			dr["PortID"]			=0;
			dr["PortType"]			=(int)PortType.Virtual;
			dr["Protocol"]			=project.HmiDevice.ID;
			dr["DriverFile"]		="";
			dr["PortName"]			="";
			dr["Timeout"]			=0;
			dr["RetryCount"]		=0;
			dr["DelayTime"]			=0;
			dr["SER_Interface"]		=0;
			dr["SER_BaudRate"]		=0;
			dr["SER_Bytes"]			=0;
			dr["SER_Parity"]		=0;
			dr["SER_StopBits"]		=0;
			dr["ETH_IP"]			=0;
			dr["ETH_Port"]			=0;
			dt_ConnectConfig.Rows.Add(dr);

			// Matching placeholder connection with ConnectID 0 and an empty setting block, also
			// skipped by Output.
			dr = dt_ConnectTable.NewRow();
			dr["ConnectID"]			=0;
			dr["ConnectGUID"]		=Guid.Empty.ToString();
			dr["Name"]				="";
			dr["Comment"]			="";
			dr["Protocol"]			=project.HmiDevice.ID;
			dr["ConnectStatus"]		=0;
			dr["SettingDataLength"]	=0;
			dr["SettingData"]		=new byte[0];
			dr["PortID"]			=0;
			dt_ConnectTable.Rows.Add(dr);

			// With no items only the two placeholders remain.
			if(items.Length==0)
				return;

			foreach(Vallera.DalmeRio.Project.F7000.Connection _com in items)
			{
				dr = dt_ConnectTable.NewRow();
				dr["ConnectID"]				=dt_ConnectTable.Rows.Count;
				dr["ConnectGUID"]			=_com.ConnectID.ToString();
				dr["Name"]					=_com.Name;
				dr["Comment"]				=_com.Comment;
				dr["Protocol"]				=_com.PLC_ID;
				dr["ConnectStatus"]			=_com.OnConnect;
				// The device setting compiles itself into a scratch stream; its length and bytes
				// are stored together so Output can write a length-prefixed block.
				MemoryStream	_DeviceSetting		=new MemoryStream();
				_com.DeviceSetting.DataCompiler(_DeviceSetting);
				dr["SettingDataLength"]		=_DeviceSetting.Length;
				dr["SettingData"]			=_DeviceSetting.ToArray();
				_DeviceSetting.Close();
				dt_ConnectTable.Rows.Add(dr);

				// Only serial ports and Ethernet server or client settings get a port row; for any
				// other case this method sets no PortID on the connection row.
				if(_com.ComSetting.Type == PortType.SerialPort)
				{
					SerialPortProperties _SPP = (SerialPortProperties)_com.ComSetting.PortProperties;
					// Serial ports are matched by name, with single quotes doubled for the filter
					// syntax, so connections on one port share a row that keeps the first
					// connection's driver, timeouts and line settings.
					DataRow[] _row = dt_ConnectConfig.Select(String.Format("PortName='{0}'",("" + _com.ComSetting.Name).Replace("'", "''")));
					// 沒有相同的PortName
					if(_row.Length == 0)
					{
						dr = dt_ConnectConfig.NewRow();
						// PortID 當做 PrimaryKey
						dr["PortID"]				= dt_ConnectConfig.Rows.Count;
						dr["PortType"]				= (int)_com.ComSetting.Type;
						dr["Protocol"]				= _com.PLC_ID;
						dr["DriverFile"]			= ControllerManager.Controller[_com.PLC_ID].Driver;
						dr["PortName"]				= _com.ComSetting.Name;
						dr["Timeout"]				= _com.ComSetting.TimeOut;
						dr["RetryCount"]			= _com.ComSetting.RetryCount;
						dr["DelayTime"]				= _com.ComSetting.DelayTime;
						dr["AutoOffline"]			= _com.ComSetting.StopRetry;
						dr["SER_Interface"]			= _SPP.Interface;
						dr["SER_BaudRate"]			= _SPP.Speed;
						dr["SER_Bytes"]				= _SPP.DataBit;
						dr["SER_Parity"]			= _SPP.Parity;
						dr["SER_StopBits"]			= _SPP.StopBit;
						dr["ETH_IP"]				= 0;
						dr["ETH_Port"]				= 0;

						dt_ConnectConfig.Rows.Add(dr);
						// The connection just added is the last row of ConnectTable, so it is
						// linked to the new port here.
						dt_ConnectTable.Rows[dt_ConnectTable.Rows.Count-1]["PortID"] = dr["PortID"];
					}
					else
					{
						dt_ConnectTable.Rows[dt_ConnectTable.Rows.Count-1]["PortID"] = _row[0]["PortID"];
					}
				}
				else if(_com.ComSetting.Type == PortType.Ethernet && _com.DeviceSetting.CommNature == CommNature.Server)
				{
					// Each Ethernet server connection gets its own port row, with no sharing by
					// name.
					EthernetDeviceServerSetting		_EDS	= (EthernetDeviceServerSetting)_com.DeviceSetting;
					EthernetPortProperties			_EPP	= (EthernetPortProperties)_com.ComSetting.PortProperties;

					// The four address bytes are packed with the first byte highest: 192, 168, 1,
					// 10 gives 0xC0A8010A.
					uint _IP = 0;
					_IP = (uint)_EDS.IP[0] << 24;
					_IP |= (uint)_EDS.IP[1] << 16;
					_IP |= (uint)_EDS.IP[2] << 8;
					_IP |= (uint)_EDS.IP[3];

					dr = dt_ConnectConfig.NewRow();
					// PortID 當做 PrimaryKey
					dr["PortID"]				= dt_ConnectConfig.Rows.Count;
					dr["PortType"]				= (int)_com.ComSetting.Type;
					dr["Protocol"]				= _com.PLC_ID;
					dr["DriverFile"]			= ControllerManager.Controller[_com.PLC_ID].Driver;
					dr["PortName"]				= _com.ComSetting.Name;
					dr["Timeout"]				= _com.ComSetting.TimeOut;
					dr["RetryCount"]			= _com.ComSetting.RetryCount;
					dr["DelayTime"]				= _com.ComSetting.DelayTime;
					dr["AutoOffline"]			= _com.ComSetting.StopRetry;
					dr["SER_Interface"]			= "";
					dr["SER_BaudRate"]			= 0;
					dr["SER_Bytes"]				= 0;
					dr["SER_Parity"]			= 0;
					dr["SER_StopBits"]			= 0;
					dr["ETH_IP"]				= _IP;
					dr["ETH_Port"]				= _EDS.PortNo;

					dt_ConnectConfig.Rows.Add(dr);
					dt_ConnectTable.Rows[dt_ConnectTable.Rows.Count-1]["PortID"] = dr["PortID"];
				
				}
				else if(_com.ComSetting.Type == PortType.Ethernet && _com.DeviceSetting.CommNature == CommNature.Client)
				{
					// Each client connection also gets its own row, storing the port number and an
					// address of 0.
					EthernetDeviceClientSetting		_EDS	= (EthernetDeviceClientSetting)_com.DeviceSetting;
					EthernetPortProperties			_EPP	= (EthernetPortProperties)_com.ComSetting.PortProperties;

					dr = dt_ConnectConfig.NewRow();
					// PortID 當做 PrimaryKey
					dr["PortID"]				= dt_ConnectConfig.Rows.Count;
					dr["PortType"]				= (int)_com.ComSetting.Type;
					dr["Protocol"]				= _com.PLC_ID;
					dr["DriverFile"]			= ControllerManager.Controller[_com.PLC_ID].Driver;
					dr["PortName"]				= _com.ComSetting.Name;
					dr["Timeout"]				= _com.ComSetting.TimeOut;
					dr["RetryCount"]			= _com.ComSetting.RetryCount;
					dr["DelayTime"]				= _com.ComSetting.DelayTime;
					dr["AutoOffline"]			= _com.ComSetting.StopRetry;
					dr["SER_Interface"]			= "";
					dr["SER_BaudRate"]			= 0;
					dr["SER_Bytes"]				= 0;
					dr["SER_Parity"]			= 0;
					dr["SER_StopBits"]			= 0;
					dr["ETH_IP"]				= 0;
					dr["ETH_Port"]				= _EDS.PortNo;

					dt_ConnectConfig.Rows.Add(dr);
					dt_ConnectTable.Rows[dt_ConnectTable.Rows.Count-1]["PortID"] = dr["PortID"];
				}

			}
		}
	}
}
