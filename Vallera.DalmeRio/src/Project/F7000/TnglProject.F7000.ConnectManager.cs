using System;
using System.IO;
using System.Text;
using System.Collections;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Keeps connections keyed by ConnectID and port settings keyed by port name, and writes both
	/// as one length-prefixed block.
	/// </summary>
	public class ConnectManager : AbstractManager
	{
		/// <summary>
		/// 新增連線時之事件
		/// </summary>
		public event ConnectChangedEventHandler InsertConnection;
		/// <summary>
		/// 移除連線時之事件
		/// </summary>
		public event ConnectChangedEventHandler RemoveConnection;
		/// <summary>
		/// 資料變更事件
		/// </summary>
		public event ConnectChangedEventHandler UpdateConnection; 
		/// <summary>
		/// 連線實體表
		/// </summary>
		private Hashtable ConnectTable;
		/// <summary>
		/// 通訊設定表
		/// </summary>
		private Hashtable CommSettingTable;

		/// <summary>
		/// 取出所有通訊設定檔陣列
		/// </summary>
		public CommSetting[] Comms
		{
            get
            {
                // Returns a copy, so changes to the array do not affect the table; order follows
                // the Hashtable and is not stable.
                var cs = new CommSetting[CommSettingTable.Values.Count];
                CommSettingTable.Values.CopyTo(cs, 0);
                return cs;
            }
		}

        /// <summary>
        /// 根據guid id
        /// </summary>
        public Connection this[Guid id]
        {
            get
            {
                return (Connection)ConnectTable[id];
            }
        }
        /// <summary>
		/// 取出連線陣列
		/// </summary>
		public Connection[] Items
		{
            get
            {
                var cs = new Connection[ConnectTable.Values.Count];
                ConnectTable.Values.CopyTo(cs, 0);
                return cs;
            }
		}
		/// <summary>
		/// 取得有我們所要port name 的 port setting
		/// </summary>
		/// <param name="ap">通訊協定陣列</param>
		/// <param name="portname">通訊設定名稱</param>
		/// <returns></returns>
		private AbstractPort GetPortOnName(AbstractPort[] ap , string portname)
		{
			foreach(AbstractPort ap1 in ap)
			{
				if(portname == ap1.Name)return ap1;
			}
			return null;
		}
		/// <summary>
		/// 建構式
		/// </summary>
		internal ConnectManager(IProject project) : base(project)
		{
			ConnectTable = new Hashtable();
			CommSettingTable = new Hashtable();
		}
		/// <summary>
		/// 篩選連線陣列
		/// </summary>
		/// <param name="PortName"></param>
		/// <returns></returns>
		public ArrayList ConnectTableFilter(string PortName)
		{
			ArrayList conList = new ArrayList();
			System.Collections.IDictionaryEnumerator etr = ConnectTable.GetEnumerator();
			while(etr.MoveNext())
			{
				Connection con = (Connection)etr.Value;
				if(con.ComSetting.Name == PortName)
				{
					conList.Add(con);
				}
			}
			return conList;
		}
		/// <summary>
		/// 取出連線表
		/// </summary>
		/// <returns></returns>
		public Hashtable GetConnectTable()
		{
			// Returns the live table; changes made through it bypass the insert and remove events.
			return ConnectTable;
		}

        /// <summary>
		/// 取出port的通訊設定
		/// </summary>
        /// <param name="port_name"></param>
        /// <param name="hmi_id"></param>
        /// <returns></returns>
		public CommSetting GetCommSetting(string port_name,int hmi_id)
		{
			// Creates the port setting on first request and caches it, so every connection on the
			// same port shares one CommSetting.
			if(!CommSettingTable.ContainsKey(port_name))
			{
				HmiDevice hmi = HmiManager.Hmi.GetHmi(hmi_id);
				foreach(AbstractPort ap in hmi.CommPort)
				{
					if(ap.Name == port_name)
					{
						CommSetting cs = ap.CreatePortSetting();
						CommSettingTable.Add(cs.Name,cs);
						return cs;
					}
				}
			}
			else return (CommSetting)CommSettingTable[port_name];
			// Reached when the HMI has no port with that name; callers then get a null setting.
			return null;
		}
		/// <summary>
		/// 刪除通訊方式設定
		/// </summary>
		/// <param name="port_name"></param>
		public void DeleteCommSetting(string port_name)
		{
			if(CommSettingTable.ContainsKey(port_name))
			{
				CommSettingTable.Remove(port_name);
			}
		}
		/// <summary>
		/// 產生新連線實體
		/// </summary>
		/// <param name="port"></param>
		/// <returns></returns>
		public Connection NewConnection(CommSetting port)
		{
			return new Connection(port);
		}
		/// <summary>
		/// 產生新連線實體
		/// </summary>
		/// <returns></returns>
		public Connection NewConnection()
		{
            return new Connection();
		}
		/// <summary>
		/// 增加連線
		/// </summary>
		/// <param name="cn">連線實體</param>
		/// <returns></returns>
		public bool AddConnection(Connection cn)
		{
			// A duplicate ID is rejected without firing InsertConnection.
			if(ConnectTable.ContainsKey(cn.ConnectID))return false;
			//加資料至結構中
			ConnectTable.Add(cn.ConnectID , cn);
			//觸發 新增連線 事件
			Guid[] gs = new Guid[1];
			gs[0] = cn.ConnectID;
			this.OnInsertData(gs);
			return true;
		}
		/// <summary>
		/// 刪除連線
		/// </summary>
		/// <param name="cn">連線實體</param>
		/// <returns></returns>
		public bool DeleteConnection(Connection cn)
		{
			// Looks up by value but removes by the connection's current ID, so an ID changed after
			// adding removes nothing.
			if(!ConnectTable.ContainsValue(cn))return false;
			//移除資料於結構中
			ConnectTable.Remove(cn.ConnectID);
			//觸發 移除連線 事件
			Guid[] gs = new Guid[1];
			gs[0] = cn.ConnectID;
			this.OnRemoveData(gs);
			return true;
		}
		/// <summary>
		/// 刪除連線
		/// </summary>
		/// <param name="Connection_id">連線ID</param>
		/// <returns></returns>
		public bool DeleteConnection(Guid Connection_id)
		{
			if(!ConnectTable.ContainsKey(Connection_id))return false;
			//移除資料於結構中
			ConnectTable.Remove(Connection_id);
			//觸發 移除連線 事件
			Guid[] gs = new Guid[1];
			gs[0] = Connection_id;
			this.OnRemoveData(gs);
			return true;
		}
		/// <summary>
		/// 取出連線
		/// </summary>
		/// <param name="Connection_id">連線ID</param>
		/// <returns></returns>
		public Connection GetConnection(Guid Connection_id)
		{
			if(!ConnectTable.ContainsKey(Connection_id))return null;
			return (Connection)ConnectTable[Connection_id];
		}
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="Connection_id">連線ID</param>
		public void Update(Guid Connection_id)
		{
			Guid[] gs = new Guid[1];
			gs[0] = Connection_id;
			this.OnUpdateData(gs);
		}
		/// <summary>
		/// 取出PLC的名稱
		/// </summary>
		/// <param name="plc_id">控制器ID</param>
		/// <returns></returns>
		public string GetPLCName(int plc_id)
		{
			ControllerManager cm = ControllerManager.Controller;
			foreach(ControllerProxy cp in cm.Controllers.Values)
			{
				// Skips HMI entries; the first controller with a matching ID wins, and "-" means
				// none was found.
				if(cp.IsHMI || cp.ControllerID != plc_id)continue;
				ProtocolListItem pl = new ProtocolListItem(cp);
				return pl.ToString();
			}
			return "-";
		}
		/// <summary>
		/// 儲存至stream中
		/// </summary>
		/// <param name="s"></param>
		public override void SaveToStream(Stream s)
		{
			int version=0x044C;  //本次連線表的資料格式版本號碼//1100

			//開始寫入
			BinaryWriter bw = new BinaryWriter(s , Encoding.Unicode);
			bw.Write("ConnectionTable");
			// Remembers where the length field sits so it can be patched once the body size is
			// known.
			long startPosition = bw.Seek(0,SeekOrigin.Current);
			// Placeholder for the block length; LoadFromStream uses it to jump past the block
			// whatever version it reads.
			bw.Write(0);//先寫入0 再寫入長度
			bw.Write(version);//寫下版本號碼
			
			bw.Write(base.Project.HmiDevice.ID);//寫下連線所屬之 HMI ID

			bw.Write(CommSettingTable.Count);//寫下CommSetting數量
			System.Collections.IDictionaryEnumerator ide = CommSettingTable.GetEnumerator();
			while(ide.MoveNext())
			{
				CommSetting cs = (CommSetting)ide.Value;
				bw.Write(cs.Prot.Name);//寫下CommSetting的通訊種類
				cs.SaveToStream(s);//寫下CommSetting的資料
			}
			bw.Write(ConnectTable.Count);//寫下Connection數量
			ide = ConnectTable.GetEnumerator();
			while(ide.MoveNext())
			{
				Connection cn = (Connection)ide.Value;
				// Each connection is prefixed by its port name so loading can look up or create
				// the shared CommSetting first.
				bw.Write(cn.ComSetting.Prot.Name);//寫Port Name 以便有使用到才載入
				cn.SaveToStream(s);//寫下Connection的資料
			}
			// Length counts from after the 4-byte length field to the end; the seeks go back to
			// patch it and return to the end of the block.
			int datalength = (int)(bw.Seek(0,SeekOrigin.Current) - startPosition - 4);
			bw.Seek(-(datalength+4),SeekOrigin.Current);
			bw.Write(datalength);
			bw.Seek(datalength,SeekOrigin.Current);
		}
		/// <summary>
		/// 由stream中載入
		/// </summary>
		/// <param name="s"></param>
		public override void LoadFromStream(Stream s)
		{
			BinaryReader br = new BinaryReader(s,Encoding.Unicode);
			string marker = br.ReadString();
			if(marker != "ConnectionTable")
				throw new System.Exception("連線表資料 字串識別碼不符!");
			int dataLength = br.ReadInt32();//資料長度
			// Taken right after the length field, matching how the length was measured when saved.
			long nextPosition = s.Position+dataLength;
			int version = br.ReadInt32();//讀出連線檔的資料版本號碼
			if(version == 0x03E8)//1000
			{
				LoadFromStream_v1000_UpDate_To_v1100(s);
			}
			else if(version == 0x044C)//1100//1.1.0.0在這新版本
			{
				LoadFromStream_v1100(s);
			}
			else
				throw new System.Exception("連線表資料版本不符!");
			// Always lands at the block end, so unread or extra data inside the block is skipped.
			s.Position = nextPosition;
		}
		/// <summary>
		/// 載入 V1000 的資料
		/// </summary>
		/// <param name="s"></param>
		private void LoadFromStream_v1000_UpDate_To_v1100(Stream s)
		{
			BinaryReader br = new BinaryReader(s,Encoding.Unicode);
			int conn_count = br.ReadInt32();
			for(int i=0 ; i<conn_count ; i++)
			{
				string guidStr= br.ReadString();
				string name = br.ReadString();
				string comment = br.ReadString();
				int port_num = br.ReadInt32();
				int speed = br.ReadInt32();
				int parity = br.ReadInt32();
				int stop_bit = br.ReadInt32();
				int data_bit = br.ReadInt32();
				string interface_str = br.ReadString();
				int plc_id = br.ReadInt32();
				int station_no = br.ReadInt32();

				HmiDevice hmi = _Project.HmiDevice;
				// Version 1000 stored the port as an index into the HMI's port list instead of a
				// name.
				AbstractPort ap= hmi.CommPort[port_num];
				Connection conn = this.NewConnection(this.GetCommSetting(ap.Name,base.Project.HmiDevice.ID));
				conn.ConnectID = new Guid(guidStr);
				conn.Name = name;
				conn.Comment = comment;
				((SerialPortProperties)conn.ComSetting.PortProperties).PLC_ID = plc_id;
				conn.PLC_ID = plc_id;
				((SerialPortProperties)conn.ComSetting.PortProperties).Interface = interface_str;
				((SerialPortProperties)conn.ComSetting.PortProperties).Speed = speed;
				((SerialPortProperties)conn.ComSetting.PortProperties).Parity = parity;
				((SerialPortProperties)conn.ComSetting.PortProperties).StopBit = stop_bit;
				((SerialPortProperties)conn.ComSetting.PortProperties).DataBit = data_bit;
				// Device settings are rebuilt from the controller with the old station number
				// copied in, since version 1000 had no stored device setting.
				conn.DeviceSetting = ControllerManager.Controller[plc_id].GetDreviceSetting(null);
				((SerialDeviceSetting)conn.DeviceSetting).StationNo = station_no;
				// Added directly, so loading old data fires no InsertConnection events.
				this.ConnectTable.Add(conn.ConnectID , conn);
			}
			// Second pass refreshes each connection's device setting for its own controller.
			System.Collections.IDictionaryEnumerator ide = this.ConnectTable.GetEnumerator();
			while(ide.MoveNext())
			{
				Connection conn = (Connection)ide.Value;
				conn.DeviceSetting = ControllerManager.Controller[conn.PLC_ID].GetDreviceSetting(conn.DeviceSetting);
			}
		}
		/// <summary>
		/// 載入 V1100 的資料
		/// </summary>
		/// <param name="s"></param>
		private void LoadFromStream_v1100(Stream s)
		{
			BinaryReader br = new BinaryReader(s, Encoding.Unicode);
			string port_name;
			int hmi_id= br.ReadInt32();
			HmiDevice Hmi = HmiManager.Hmi.GetHmi(hmi_id);
			int commSettingC = br.ReadInt32();
			// Falls back to the first known HMI when the saved HMI ID is not found.
			if(Hmi == null)
				Hmi = HmiManager.Hmi.GetHmi()[0];
			for (int i=0; i<commSettingC; i++)
			{
				port_name= br.ReadString();
				AbstractPort ap= GetPortOnName(Hmi.CommPort, port_name);
				if (ap!=null)
				{
					CommSetting comSetting= ap.CreatePortSetting();
					comSetting.LoadFromStream(s);
					CommSettingTable.Add(comSetting.Name, comSetting);
				}
				else
				{
					// A setting for an unknown port is still read into a throwaway object so the
					// stream stays aligned with the next entry.
					CommSetting comSetting= new CommSetting(new EthernetPort());
					comSetting.LoadFromStream(s);
				}

			}
			int connectC = br.ReadInt32();
			for (int i=0; i<connectC; i++)
			{
				port_name= br.ReadString();
				// Uses the resolved HMI, including the fallback, when a port setting has to be
				// created.
				Connection conn= NewConnection(this.GetCommSetting(port_name, Hmi.ID));
				conn.LoadFromStream(s);
				// Fires InsertConnection for each loaded connection; duplicate IDs are dropped
				// silently.
				AddConnection(conn);
			}
		}

		/// <summary>
		/// 對 InsertConnection 發動事件
		/// </summary>
		/// <param name="list"></param>
		protected void OnInsertData(Guid[] list)
		{
			// fire event  
			if (this.InsertConnection != null)
			{
				InsertConnection(this, list);	
			}
		}
		/// <summary>
		/// 對 RemoveConnection 發動事件
		/// </summary>
		/// <param name="list"></param>
		protected void OnRemoveData(Guid[] list)
		{
			// fire event  
			if (this.RemoveConnection != null)
			{
				RemoveConnection(this, list);	
			}
		}
		/// <summary>
		/// 對 UpdateConnection 發動事件
		/// </summary>
		/// <param name="list"></param>
		protected void OnUpdateData(Guid[] list)
		{
			// fire event  
			if (this.UpdateConnection != null)
			{
				UpdateConnection(this, list);	
			}
		}
	}
}
