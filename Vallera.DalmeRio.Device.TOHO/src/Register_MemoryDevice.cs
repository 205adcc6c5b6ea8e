/*
 * Maps symbolic register names to addresses for this device and checks PlcAddress values against
 * the device. The constructor loads the name-to-register table from an embedded XML resource. The
 * conversion methods and GetNextElement then run addresses through CheckMemoryDevice, which tests
 * device ID, array support, data type and address range against limits inherited from
 * AbstractMemoryDevice.
 */
using System;
using System.Xml;
using System.Collections;

namespace Vallera.DalmeRio.Device.TOHO
{
	public class Register_MemoryDevice : AbstractMemoryDevice
	{
		/// <summary>
		/// Keyed by register name as written in the XML; lookups use an uppercased symbol, so
		/// ConvertToPlcAddress only finds names stored in uppercase.
		/// </summary>
		private Hashtable _table = new Hashtable();
		private const string RegisterChecklistPath = "Vallera.DalmeRio.Device.TOHO.Define.RegisterChecklist.xml";

		public Register_MemoryDevice()
		{
			LoadMapXml();
		}


		#region Load Data file then Convert to Device address
		/// <summary>
		/// Reads until the closing Register element; the Address and RegisterName attributes of
		/// each Define element form one entry. Hashtable.Add throws if a name repeats or is
		/// missing.
		/// </summary>
		private void LoadMapXml()
		{
			XmlTextReader reader = new XmlTextReader(this.GetType().Assembly.GetManifestResourceStream(RegisterChecklistPath));
			while(reader.Read())
			{
				if(reader.NodeType == XmlNodeType.EndElement && reader.Name == "Register")
					break;
				if(reader.NodeType == XmlNodeType.EndElement && reader.Name == "Define")
					continue;
				if(reader.Name == "Define")
				{
					RegisterStructure register = new RegisterStructure();
					while(reader.MoveToNextAttribute())
					{
						if(reader.Name == "Address"){
							register.Address = Convert.ToInt32(reader.Value);
						}
						else if(reader.Name == "RegisterName"){
							register.RegisterName = reader.Value;
						}
					}
					_table.Add(register.RegisterName,register);
				}
			}
			reader.Close();
		}

		/// <summary>
		/// Bit arrays are rejected. DataType is matched in full against SupportDataType, but only
		/// its low four bits are used when sizing the value.
		/// </summary>
		private bool CheckMemoryDevice(PlcAddress address)
		{
			if(address.DeviceID != this.DeviceID)
				return false;
			if(address.Length <= 0)
				return false;
			if(address.Length > 1 && !this.SupportArray)
				return false;
			if(address.Length > 1 && address.DataType == (int)DataTypes.Bit)
				return false;
			bool typeAvailable = false;
			foreach(int type in base.SupportDataType)
			{
				if(address.DataType == type)
				{
					typeAvailable = true;
					break;
				}
			}
			if(typeAvailable == false)
				return false;
			if(address.Address < Address_Min)
				return false;
			if(address.Address > Address_Max)
				return false;
			int total = 0;
			switch(address.DataType&15)
			{
				case (int)DataTypes.Bit:
					total = address.Length;
					break;
				case (int)DataTypes.Byte:
					total = address.Length*8;
					break;
				case (int)DataTypes.Word:
					total = address.Length*16;
					break;
				case (int)DataTypes.DWord:
				case (int)DataTypes.Float:
					total = address.Length*32;
					break;
			}
			// Counts the units after the first that the value occupies. With NumberOfBits at 16, a
			// DWord of Length 2 is 64 bits and (64-1)/16 = 3, so Address+3 must not pass
			// Address_Max.
			total = (total-1)/NumberOfBits;
			return (address.Address+total <= Address_Max);
		}
		#endregion

		#region === Implement AbstractMemoryDevice method ===
        public override string ConvertToString(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return "";
            // Hashtable order is unspecified, so when two names share an address either one may be
            // returned.
            foreach (RegisterStructure reg in _table.Values)
                if (reg.Address == address.Address)
                    return reg.RegisterName;
            return "";
        }

        /// <summary>
        /// output is written only when the symbol is known and the built address passes the check;
        /// otherwise it is left as given.
        /// </summary>
        public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
        {
            RegisterStructure register = (RegisterStructure)_table[symbol.ToUpper()];
            if (register == null)
                return false;

            PlcAddress pa = new PlcAddress(DeviceID, 0, 0, 0, length);
            pa.Address = register.Address;
            pa.DataType = type;
            if (!CheckMemoryDevice(pa))
                return false;

            output.Address = pa.Address;
            output.DataType = pa.DataType;
            output.DeviceID = pa.DeviceID;
            output.SubAddress = pa.SubAddress;
            output.Length = pa.Length;
            return true;
        }

        /// <summary>
        /// Advances by the value's size in device units, and types not listed in the switch keep an
        /// offset of 0. When the advanced address fails the check, address is returned instead of
        /// next.
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address)
		{
			if(!CheckMemoryDevice(address))
				return PlcAddress.Empty;
			int offset = 0;
			PlcAddress next = address;
			switch(address.DataType)
			{
				case (int)DataTypes.Word:
				case (int)(DataTypes.Array|DataTypes.Word):
					offset = address.Length*16;
					break;
				case (int)DataTypes.DWord:
				case (int)(DataTypes.Array|DataTypes.DWord):
				case (int)(DataTypes.Array|DataTypes.Float):
					offset = address.Length*32;
					break;
			}
			offset/=NumberOfBits;
			next.Address+=offset;
			if(!CheckMemoryDevice(next))
				return address;
			return next;
		}
		#endregion
	}
}
