/*
 * Builds communication port objects from an XML Port element, and gives each port a fresh
 * CommSetting. Create resolves the element's Type attribute to a class, instantiates it, and lets
 * the subclass read the rest of the element through LoadFromXml. The virtual members return empty
 * defaults that a subclass such as SerialPort overrides.
 */
using System;
using System.Xml;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Communication;

namespace Vallera.DalmeRio.Communication
{
	/// <summary>
	/// 通訊埠抽象類別
	/// </summary>
	public abstract class AbstractPort
	{
		/// <summary>
		/// 從Xml讀取port資訊，並建立該port
		/// </summary>
		public static AbstractPort Create(XmlTextReader reader)
		{
			if (reader.Name != "Port")
				throw new Exception("讀取Xml格式錯誤!");
			string PortType = reader["Type"];
			// Type.GetType returns null for a name it cannot resolve, and CreateInstance then
			// throws; a resolved type that is not an AbstractPort leaves port null, so the next
			// call fails.
			Type t = Type.GetType( PortType );
			AbstractPort port = Activator.CreateInstance( t ) as AbstractPort;
			port.LoadFromXml( reader );

			return port;
		}

		public AbstractPort()
		{
		}

		public virtual PortType PortType
		{
			get	{	return PortType.Unknown;	}
		}
		
		public virtual string[] HardwareInterface
		{
			get	{	return new string[0];	}
		}
		public virtual int[] Speeds
		{
			get	{	return new int[0];	}
		}
		public virtual int TypeID
		{
			get	{	return 0;				}
		}
		public virtual string Name
		{
			get	{	return "";	}
		}
		public virtual int Index
		{
			get	{	return 0;}
		}

		protected virtual void LoadFromXml(XmlTextReader reader)
		{
		}
		/// <summary>
		/// Wraps this port in a new CommSetting, which gets a new Guid, the port's name and, for a
		/// serial port, a SerialPortProperties object.
		/// </summary>
		public CommSetting CreatePortSetting()
		{
			CommSetting setting = new CommSetting(this);
			// Every new setting starts with controller ID 0x100 (256); only serial ports have
			// properties, so others leave the ID unset.
			if (setting.PortProperties != null)
				setting.PortProperties.PLC_ID = 0x100;
			return setting;
		}
	}
}
