/*
 * Identifies one addressable point on a device, such as a relay or LED, by device, address,
 * sub-address and data type, and carries that point's MQTT publish and last-will settings. The ==
 * and != operators use only those four identifying fields.
 */
using System;

namespace Vallera.DalmeRio.Device
{
	/// <summary>
	/// 继电器、LED等，都是PlcAddress的一种！（2008-9-15更新）
	/// </summary>
	public struct PlcAddress
	{
		public PlcAddress(int deviceID, int address, int subAddress, int dataType, int length)
		{
			DeviceID = deviceID;
			Address = address;
			SubAddress = subAddress;
			DataType = dataType;
			Length = length;

			// 2010-02-23增加MQTT相关属性
			
			this.MqttPubMode = 0;          
			// Topic and will strings start as empty strings rather than null.
			this.MqttTopic = "";
			this.MqttMode = 0;
			this.MqttQoS = 0;
			this.MqttPubCycle = 3000;
			this.MqttPubWhenChanged = false;
			this.MqttPubRetain = false;
			this.MqttWill = false;
			this.MqttWillTopic = "";
			this.MqttWillPayload = "";
			
		}
		public int DeviceID;
		public int Address;
		public int SubAddress;				// 一个地址可以挂载多个单元，如继电器、LED等，此属性用作区分不同对象
		public int DataType;
		public int Length;					// 数据类型的长度，主要用于文本型，以字节为单位。
		
		//2010-02-19增加订阅、发布相关数据
		public UInt32 MqttPubMode;
		public String MqttTopic;
		public int MqttMode;
		public UInt32 MqttQoS;
		public UInt32 MqttPubCycle;
		public Boolean MqttPubWhenChanged;
		public Boolean MqttPubRetain;
		
		public Boolean MqttWill;
		public String MqttWillTopic;
		public String MqttWillPayload;

		/// <summary>
		/// Empty has all identifiers zero and a length of 1; because == ignores Length, any address
		/// whose four identifiers are zero compares equal to it.
		/// </summary>
		public static PlcAddress Empty = new PlcAddress( 0, 0, 0 , 0, 1);

		public static bool operator !=(PlcAddress x, PlcAddress y)
		{
			if (x.DeviceID != y.DeviceID ||
				x.DataType != y.DataType ||
				x.Address != y.Address ||
				x.SubAddress != y.SubAddress)
			{
				return true;
			}
			else
				return false;
		}
		public static bool operator ==(PlcAddress x, PlcAddress y)
		{
			if (x.DeviceID == y.DeviceID &&
				x.DataType == y.DataType &&
				x.Address == y.Address &&
				x.SubAddress == y.SubAddress)
			{
				return true;
			}
			else
				return false;
		}
	
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Equals and GetHashCode fall back to ValueType, which compares every field, including
		/// Length and the MQTT settings.
		/// </summary>
		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

	}
}
