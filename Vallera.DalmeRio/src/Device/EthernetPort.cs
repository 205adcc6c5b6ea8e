using System;
using System.Xml;



namespace Vallera.DalmeRio.Device
{
	/// <summary>
	/// Summary description for EthernetPort.
	/// </summary>
	public class EthernetPort : AbstractPort
	{
		
		private int _index;
		private string _Name="Ethernet";

        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetPort"/> class.
        /// </summary>
		public EthernetPort()
		{
		}

		public override PortType PortType
		{
			get
			{
				return PortType.Ethernet;
			}
		}

		public override int TypeID
		{
			get
			{
				// Ethernet ports use TypeID 2 and serial ports use 1.
				return 2;
			}
		}
		
		public override string Name
		{
			get
			{				
				return _Name;
			}
		}

		public override int Index
		{
			get
			{
				return _index;
			}
		}

        /// <summary>
        /// 由XML來建立Port物件
        /// </summary>
        /// <param name="reader">The reader.</param>
		protected override void LoadFromXml(XmlTextReader reader)
		{
			if(reader.Name != "Port")throw new Exception("讀取Xml格式錯誤!");
			_Name = reader["Name"];

			while(reader.Read())
			{
				if( reader.Name == "Port" && reader.NodeType == XmlNodeType.EndElement )
				{
					break;
				}
				
				if( reader.NodeType != XmlNodeType.EndElement )
				{
					switch(reader.Name)
					{
						case "Index":
							_index = Convert.ToInt32( reader.ReadString() );
							break;
					}
				}				
			}
		}

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </returns>
		public override string ToString()
		{
			return _Name;
		}

        /// <summary>
        /// 產生與此hardware port相關的port setting
        /// </summary>
        /// <returns></returns>
		public override CommSetting CreatePortSetting()
		{
			CommSetting si = new CommSetting(this);
			
			//預設PLC_ID
			si.PortProperties.PLC_ID = 0xF021;

			return si;
		}
	}
}
