using System;
using System.IO;
using System.Text;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// 連線實體
	/// </summary>
	public class Connection : IComparable
	{
		#region private 欄位
		/// <summary>
		/// 連線表 ID
		/// </summary>
		private Guid fID;
		/// <summary>
		/// 連線中 使用的 通訊設定檔
		/// </summary>
		private CommSetting fPort;
		/// <summary>
		/// 連線表 Name
		/// </summary>
		private string fName = "";
		/// <summary>
		/// Controller 的 ID
		/// </summary>
		private int fPlcid = 256;
		/// <summary>
		/// 連線表 Comment
		/// </summary>
		private string fComment = "";
		/// <summary>
		/// 是否開始連線
		/// </summary>
		private bool fOnConnect = true;
		/// <summary>
		/// DeviceSetting，設備所使用設定的介面
		/// </summary>
		private IDeviceSetting fids;
		#endregion
		#region 方法
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="port">通訊設定檔</param>
		public Connection(CommSetting port)
		{
			// A new connection has an empty ID; the caller must assign a unique one before
			// AddConnection, which rejects repeats.
			this.fID = Guid.Empty;
			fPort = port;
			// Overrides the field default of 256, so every constructed connection starts with
			// controller ID 0.
			fPlcid = 0;
			this.fids = new DeviceSettingBase(0);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		public Connection()
		{
			this.fID = Guid.Empty;
			fPort = null;
			fPlcid = 0;
			this.fids = new DeviceSettingBase(0);
		}
		/// <summary>
		/// 連線表 ID
		/// </summary>
		public Guid ConnectID
		{
			get
			{
				return fID;
			}
			set
			{
				fID = value;
			}
		}
		/// <summary>
		/// 連線表 名稱
		/// </summary>
		public string Name
		{
			get
			{
				return fName;
			}

			set
			{
				fName = value;
			}
		}
		/// <summary>
		/// Controller 的 ID
		/// </summary>
		public int PLC_ID
		{
			get 
			{
				return fPlcid;
			}
			set
			{
				fPlcid = value;
			}
		}

		/// <summary>
		/// 是否有開始連線
		/// </summary>
		public bool OnConnect
		{
			get 
			{
				return fOnConnect;
			}
			set
			{
				fOnConnect = value;
			}
		}
		/// <summary>
		/// 以字串的方式，表示是否有開始連線
		/// </summary>
		public string OnConnectStr
		{
			get
			{
				if(fOnConnect)
					return "Online";
				else
					return "Offline";
			}
		}
		/// <summary>
		/// 連線註解
		/// </summary>
		public string Comment
		{
			get 
			{
				return fComment;
			}
			set
			{
				fComment = value;
			}
		}

		/// <summary>
		/// 通訊設定
		/// </summary>
		public CommSetting ComSetting
		{
			get
			{
				return fPort;
			}
			set
			{
				fPort = value;
			}
		}
		
		/// <summary>
		/// DeviceSetting，設備所使用設定的介面
		/// </summary>
		public IDeviceSetting DeviceSetting
		{
			get{ return this.fids;}
			set{ this.fids = value;}
		}
		/// <summary>
		/// 複製
		/// </summary>
		/// <returns></returns>
		public Connection CloneMe()
		{
			// The clone shares the same CommSetting and keeps an empty ID instead of copying this
			// one.
			Connection conn = new Connection(this.fPort);
			conn.Name = this.fName;
			conn.Comment = this.fComment;
			conn.PLC_ID = this.fPlcid;
			conn.OnConnect = this.fOnConnect;
			// The device setting is copied, so editing the clone's setting does not change this
			// connection.
			conn.DeviceSetting = this.DeviceSetting.CloneMe();
			return conn;
		}
		/// <summary>
		/// 轉為字串
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return fName;
		}
		/// <summary>
		/// 儲存至stream中
		/// </summary>
		/// <param name="s"></param>
		public void SaveToStream(Stream s)
		{
			BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
			bw.Write(this.fID.ToString());
			bw.Write(this.fName);
			bw.Write(this.fPlcid);
			bw.Write(this.fOnConnect);
			bw.Write(this.fComment);
			// Port settings are not written here; ConnectManager writes the port name before each
			// connection.
			this.fids.SaveToStream(s);
		}
		/// <summary>
		/// 由stream中載入
		/// </summary>
		/// <param name="s"></param>
		public void LoadFromStream(Stream s)
		{
			BinaryReader br = new BinaryReader(s, Encoding.Unicode);
			string strGuid = br.ReadString();
			this.fID = new Guid(strGuid);
			this.fName = br.ReadString();
			this.fPlcid = br.ReadInt32();
			this.fOnConnect = br.ReadBoolean();
			this.fComment = br.ReadString();
			//解決 CommSetting 不支援 IDeviceSetting 之 bug
			this.fids = ControllerManager.Controller[this.fPlcid].GetDreviceSetting(null);
			this.fids.LoadFromStream(s);
		}
		/// <summary>
		/// 比較方式，以 Name 做比較
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			// Compares against obj.ToString(), so any object sorts by its text and a null argument
			// throws.
			return string.Compare(Name,obj.ToString());
		}
		#endregion
	}
}
