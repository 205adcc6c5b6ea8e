/*
 * Defines address handling for Siemens S7-300 memory areas and for register-style memory areas,
 * plus the controller adapter that exposes them. S7_300_MemoryDevice reads its limits, symbol and
 * parse style from an XML "Information" section. Its public ConvertToPlcAddress, ConvertToString
 * and GetNextElement calls are routed by that parse style to IO, TC or DB helpers. Every helper
 * checks its result with the shared CheckMemoryDevice. Register_MemoryDevice does the same work
 * for plain numbered addresses written in decimal, octal or hexadecimal, and
 * Siemens_S7_300_Adapter supplies the address dialog and communication setup.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Device.Siemens {
    /// <summary>
    /// One configurable S7-300 memory area. LoadFromXml must run before use, because every limit,
    /// the symbol and the accepted type list stay at their defaults until then.
    /// </summary>
    public class S7_300_MemoryDevice : IMemoryDevice {
        string _deviceSymbolCaption;
        string _deviceSymbol;
        int _deviceID;
        /// <summary>
        /// Block number limits used only in DB mode, where the block sits in the upper 16 bits of
        /// PlcAddress.Address.
        /// </summary>
        int _block_Max;
        int _block_Min;
        /// <summary>
        /// Address limits. In DB mode they bound the lower 16 bits only, and elsewhere they bound
        /// the whole Address.
        /// </summary>
        int _address_Max;
        int _address_Min;
        int _subAddress_Max;
        int _subAddress_Min;
        bool _haveSubAddress;
        int _dataType;
        /// <summary>
        /// Bits per address unit. It divides the bit span in CheckMemoryDevice and caps a bit
        /// index, so it must be nonzero or those divisions throw.
        /// </summary>
        int _numberOfBits;
        /// <summary>
        /// Picks which IO, TC or DB helper the public conversion and stepping methods call.
        /// </summary>
        ParseType _parseType;

        public ParseType ParseType {
            get {
                return _parseType;
            }
        }

        public int Address_Max {
            get {
                return _address_Max;
            }
        }

        public int Address_Min {
            get {
                return _address_Min;
            }
        }

        public int SubAddress_Max {
            get {
                return _subAddress_Max;
            }
        }

        public int SubAddress_Min {
            get {
                return _subAddress_Min;
            }
        }

        public override string ToString() {
            return _deviceSymbolCaption;
        }

        /// <summary>
        /// Stays true unless the XML contains a SupportArray element.
        /// </summary>
        bool _supportArray = true;
        /// <summary>
        /// Empty until LoadFromXml fills it, and while empty CheckMemoryDevice rejects every
        /// address.
        /// </summary>
        int[] _supportDataType = new int[] { };

        public S7_300_MemoryDevice() {
        }

        /// <summary>
        /// Maps a type name from the XML to its numeric code. The low four bits give the size
        /// class: 1 bit, 2 byte, 3 word, 4 or 5 double word. For example CHAR 130 &amp; 0xF = 2 and
        /// FLOAT 133 &amp; 0xF = 5. STRING (15) and unknown names (0) fall outside every size case
        /// used below.
        /// </summary>
        int GetDataTypeValue(string str) {
            switch (str.ToUpper()) {
                case "BIT": return 1;
                case "CHAR": return 130;
                case "BYTE": return 2;
                case "INT": return 131;
                case "WORD": return 3;
                case "LONG": return 132;
                case "DWORD": return 4;
                case "FLOAT": return 133;
                case "STRING": return 15;
                default: return 0;
            }
        }

        /// <summary>
        /// Unknown or misspelled values fall back to IO rather than failing.
        /// </summary>
        ParseType GetParseType(string str) {
            switch (str.ToUpper()) {
                case "IO":
                    return ParseType.IO;
                case "TC":
                    return ParseType.TC;
                case "DB":
                    return ParseType.DB;
                default:
                    return ParseType.IO;
            }
        }

        /// <summary>
        /// Full validation shared by parsing and stepping. It rejects an address on device
        /// mismatch, a non-positive length, an array when arrays are off, a bit array, or a type
        /// missing from SupportDataType. It then checks the area range and the span of the whole
        /// element, and finally the sub-address rule.
        /// </summary>
        bool CheckMemoryDevice(PlcAddress address) {

            if (address.DeviceID != DeviceID)
                return false;

            if (address.Length <= 0)
                return false;

            if (address.Length > 1 && !SupportArray)
                return false;

            if (address.Length > 1 && address.DataType == 1)
                return false;

            bool bAdd = false;
            foreach (int i in SupportDataType) {
                if (address.DataType == i)
                    bAdd = true;
            }

            if (bAdd == false)
                return false;

            switch (_parseType) {
                case ParseType.IO:
                    if (address.Address < _address_Min)
                        return false;

                    if (address.Address > _address_Max)
                        return false;

                    // The span counts bits from the start bit to the last bit used, then converts
                    // to address units. For example WORD, length 4, sub 0, 8 bits per unit gives
                    // -1 + 64 = 63, and 63 / 8 = 7, so Address + 7 must not exceed the maximum. A
                    // single bit at sub 3 gives 3 / 8 = 0.
                    int iAdd_IO = 0;
                    int iType_IO = address.DataType & 0xF;
                    iAdd_IO = address.SubAddress;
                    iAdd_IO--;
                    switch (iType_IO) {
                        case 1:
                            iAdd_IO = iAdd_IO + address.Length;
                            break;
                        case 2:
                            iAdd_IO = iAdd_IO + 8 * address.Length;
                            break;
                        case 3:
                            iAdd_IO = iAdd_IO + 16 * address.Length;
                            break;
                        case 4: case 5:
                            iAdd_IO = iAdd_IO + 32 * address.Length;
                            break;
                    }

                    // Integer division truncates toward zero, so a span of -1 (sub 0 with a type
                    // outside the size cases) becomes 0.
                    iAdd_IO = iAdd_IO / _numberOfBits;
                    if (address.Address + iAdd_IO > _address_Max)
                        return false;
                    break;
                case ParseType.DB:
                    // Unpacks the block from the upper 16 bits and the byte address from the lower
                    // 16 bits, the layout that DB_ConvertToPlcAddress builds.
                    int iBlock_DB = (address.Address >> 16) & 0xFFFF;
                    int iAddress_DB = address.Address & 0xFFFF;

                    if (iAddress_DB < _address_Min)
                        return false;

                    if (iAddress_DB > _address_Max)
                        return false;

                    if (iBlock_DB < _block_Min)
                        return false;

                    if (iBlock_DB > _block_Max)
                        return false;

                    int iAdd_DB = 0;
                    int iType_DB = address.DataType & 0xF;
                    iAdd_DB = address.SubAddress;
                    iAdd_DB--;
                    switch (iType_DB) {
                        case 1:
                            iAdd_DB = iAdd_DB + address.Length;
                            break;
                        case 2:
                            iAdd_DB = iAdd_DB + 8 * address.Length;
                            break;
                        case 3:
                            iAdd_DB = iAdd_DB + 16 * address.Length;
                            break;
                        case 4: case 5:
                            iAdd_DB = iAdd_DB + 32 * address.Length;
                            break;
                    }

                    // The end of the span is checked against the unpacked byte address, not the
                    // packed value.
                    iAdd_DB = iAdd_DB / _numberOfBits;
                    if (iAddress_DB + iAdd_DB > _address_Max)
                        return false;
                    break;
                case ParseType.TC:
                    if (address.Address < _address_Min)
                        return false;

                    if (address.Address > _address_Max)
                        return false;

                    int iAdd_TC = 0;
                    int iType_TC = address.DataType & 0xF;
                    // TC ignores SubAddress and starts at -1. Only the word class adds a span, so
                    // with 16 bits per unit a single word gives (-1 + 16) / 16 = 0, and any other
                    // type gives 0.
                    iAdd_TC--;
                    switch (iType_TC) {
                        case 3:
                            iAdd_TC = iAdd_TC + 16 * address.Length;
                            break;
                    }
                    iAdd_TC = iAdd_TC / _numberOfBits;
                    if (address.Address + iAdd_TC > _address_Max)
                        return false;

                    break;
            }

            // Only a bit address may carry a sub-address, and it must lie in 0 to NumberOfBits -
            // 1. Every other type must have sub-address 0.
            if (address.DataType == 1) {
                if (address.SubAddress < 0 || address.SubAddress >= NumberOfBits)
                    return false;
            }
            else {
                if (address.SubAddress != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Parses an IO symbol such as the device symbol followed by "12.3" for a bit, or by "B12",
        /// "W12" or "D12" for larger types. Output is written only after CheckMemoryDevice passes,
        /// so on failure the caller's value is left unchanged.
        /// </summary>
        bool IO_ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output) {
            string symb = symbol.Trim().ToUpper();
            int addr = 0;
            int sub = 0;

            PlcAddress add = new PlcAddress(DeviceID, 0, 0, type, length);

            // The input has been uppercased, and LoadFromXml uppercases DeviceSymbol, so the
            // prefix match ignores case.
            if (!symb.StartsWith(DeviceSymbol))
                return false;

            if (add.Length <= 0)
                return false;

            if (add.Length > 1 && !SupportArray)
                return false;

            if (add.Length > 1 && type == 1)
                return false;

            symb = symb.Substring(DeviceSymbol.Length, symb.Length - DeviceSymbol.Length);

            if (type == 1) {
                // A bit symbol splits at the first dot. A missing dot (-1), a leading dot (0) or a
                // trailing dot is rejected, so "12." and ".3" fail.
                int iPos = symb.IndexOf(".", 0);
                if (iPos <= 0 || iPos == symb.Length - 1)
                    return false;

                string digits = symb.Substring(0, iPos);
                if (NumericConvert.IsNumeric(digits, NumericConvert.NumericType.Decimal))
                    addr = System.Convert.ToInt32(digits);
                else
                    return false;

                digits = symb.Substring(iPos + 1, symb.Length - iPos - 1);
                if (NumericConvert.IsNumeric(digits, NumericConvert.NumericType.Decimal))
                    sub = System.Convert.ToInt32(digits);
                else
                    return false;
            }
            else {
                if (symb.Length <= 1)
                    return false;

                // The size letter must fit the requested type. Any other first character is not
                // checked here, yet it is still skipped below.
                switch (symb[0]) {
                    case 'B':
                        if (type != 130 && type != 2)
                            return false;
                        break;
                    case 'W':
                        if (type != 131 && type != 3)
                            return false;
                        break;
                    case 'D':
                        if (type != 132 && type != 4 && type != 133)
                            return false;
                        break;
                    default:
                        break;
                }

                // Reads the digits after the first character. For "W20" with type 3 this gives
                // address 20 and sub-address 0.
                string digits = symb.Substring(1, symb.Length - 1);
                if (NumericConvert.IsNumeric(digits, NumericConvert.NumericType.Decimal))
                    addr = System.Convert.ToInt32(digits);
                else
                    return false;
            }

            // A quick range check on the start address, before CheckMemoryDevice also checks the
            // span and the sub-address.
            if (addr > _address_Max || addr < _address_Min)
                return false;

            //Check
            add.Address = addr;
            add.DataType = type;
            add.SubAddress = sub;
            if (!CheckMemoryDevice(add))
                return false;

            output.Address = add.Address;
            output.DataType = add.DataType;
            output.DeviceID = add.DeviceID;
            output.SubAddress = add.SubAddress;
            output.Length = add.Length;
            return true;
        }

        /// <summary>
        /// Parses a DB symbol made of the device symbol, a block number, then a DBX, DBB, DBW or
        /// DBD part with the address. This mirrors the text DB_ConvertToString builds.
        /// </summary>
        bool DB_ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output) {
            string symb = symbol.Trim().ToUpper();
            int addr = 0;
            int sub = 0;
            int block = 0;

            PlcAddress add = new PlcAddress(DeviceID, 0, 0, type, length);

            if (!symb.StartsWith(DeviceSymbol))
                return false;

            if (add.Length <= 0)
                return false;

            if (add.Length > 1 && !SupportArray)
                return false;

            if (add.Length > 1 && add.DataType == 1)
                return false;

            symb = symb.Substring(DeviceSymbol.Length, symb.Length - DeviceSymbol.Length);

            // Finds the start of the DB part by searching for DeviceSymbol again. With symbol
            // "DB", "DB5 DBW10" becomes "5 DBW10" after stripping, so iPos = 2, the block is "5"
            // after trimming, and the rest is "DBW10". A result of 0 means the block number is
            // empty, and the input is rejected.
            int iPos = symb.IndexOf(DeviceSymbol, 0);
            if (iPos <= 0)
                return false;

            string digits = symb.Substring(0, iPos).Trim();
            if (NumericConvert.IsNumeric(digits, NumericConvert.NumericType.Decimal))
                block = System.Convert.ToInt32(digits);
            else
                return false;

            if (block > _block_Max || block < _block_Min)
                return false;

            symb = symb.Substring(iPos, symb.Length - iPos);

            // There must be at least one character after the three-letter prefix.
            if (symb.Length <= 3)
                return false;

            // The prefix must fit the type. Types not listed here skip the check, but their first
            // three characters are still cut off below.
            switch (type) {
                case 1:
                    if (!symb.StartsWith("DBX"))
                        return false;
                    break;
                case 130:
                case 2:
                    if (!symb.StartsWith("DBB"))
                        return false;
                    break;
                case 3:
                case 131:
                    if (!symb.StartsWith("DBW"))
                        return false;
                    break;
                case 133:
                case 4:
                case 132:
                    if (!symb.StartsWith("DBD"))
                        return false;
                    break;
            }

            symb = symb.Substring(3, symb.Length - 3);

            // For bits the rest reads as "address.bit", so "DBX4.7" gives address 4 and
            // sub-address 7. Other types read the rest as one decimal number.
            if (type == 1) {
                iPos = symb.IndexOf(".", 0);
                if (iPos <= 0 || iPos == symb.Length - 1)
                    return false;

                digits = symb.Substring(0, iPos);
                if (NumericConvert.IsNumeric(digits, NumericConvert.NumericType.Decimal))
                    addr = System.Convert.ToInt32(digits);
                else
                    return false;

                digits = symb.Substring(iPos + 1, symb.Length - iPos - 1);
                if (NumericConvert.IsNumeric(digits, NumericConvert.NumericType.Decimal))
                    sub = System.Convert.ToInt32(digits);
                else
                    return false;
            }
            else {
                digits = symb.Substring(0, symb.Length);
                if (NumericConvert.IsNumeric(digits, NumericConvert.NumericType.Decimal))
                    addr = System.Convert.ToInt32(digits);
                else
                    return false;
            }


            // The byte address is range-checked before it is packed as block << 16 | addr. For
            // example block 5 with address 10 gives 0x5000A.
            if (addr > _address_Max || addr < _address_Min)
                return false;

            //Check
            add.Address = block << 16 | addr;
            add.DataType = type;
            add.SubAddress = sub;
            if (!CheckMemoryDevice(add))
                return false;

            output.Address = add.Address;
            output.DataType = add.DataType;
            output.DeviceID = add.DeviceID;
            output.SubAddress = add.SubAddress;
            output.Length = add.Length;
            return true;
        }

        /// <summary>
        /// Parses a TC symbol: the device symbol followed directly by a decimal number, with
        /// sub-address 0.
        /// </summary>
        bool TC_ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output) {
            string symb = symbol.Trim().ToUpper();
            int addr = 0;
            int sub = 0;

            PlcAddress add = new PlcAddress(DeviceID, 0, 0, type, length);

            if (!symb.StartsWith(DeviceSymbol))
                return false;

            if (add.Length <= 0)
                return false;

            if (add.Length > 1 && !SupportArray)
                return false;

            if (add.Length > 1 && add.DataType == 1)
                return false;

            symb = symb.Substring(DeviceSymbol.Length, symb.Length - DeviceSymbol.Length);

            // A symbol that is only the device symbol leaves nothing to parse and is rejected.
            if (symb.Length == 0)
                return false;

            if (NumericConvert.IsNumeric(symb, NumericConvert.NumericType.Decimal))
                addr = System.Convert.ToInt32(symb);
            else
                return false;

            if (addr > _address_Max || addr < _address_Min)
                return false;

            //Check
            add.Address = addr;
            add.DataType = type;
            add.SubAddress = sub;
            if (!CheckMemoryDevice(add))
                return false;

            output.Address = add.Address;
            output.DataType = add.DataType;
            output.DeviceID = add.DeviceID;
            output.SubAddress = add.SubAddress;
            output.Length = add.Length;
            return true;
        }

        /// <summary>
        /// Formats without validating. The output matches what IO_ConvertToPlcAddress reads back,
        /// and a type outside the size classes, such as STRING, yields the bare device symbol.
        /// </summary>
        string IO_ConvertToString(PlcAddress address) {
            string symb = _deviceSymbol;

            int iType = address.DataType & 0xF;
            switch (iType) {
                case 1:
                    symb += address.Address + "." + address.SubAddress;
                    break;
                case 2:
                    symb += ("B" + address.Address);
                    break;
                case 3:
                    symb += ("W" + address.Address);
                    break;
                case 4: case 5:
                    symb += ("D" + address.Address);
                    break;
            }
            return symb;
        }

        string TC_ConvertToString(PlcAddress address) {
            string symb = _deviceSymbol;
            symb += address.Address;
            return symb;
        }

        /// <summary>
        /// Unpacks block and byte address and writes them as, for example, the symbol followed by
        /// "5 DBW10". The space and DB prefix are what DB_ConvertToPlcAddress looks for.
        /// </summary>
        string DB_ConvertToString(PlcAddress address) {
            string symb = _deviceSymbol;

            int Block = (address.Address >> 16) & 0xFFFF;
            int Address = address.Address & 0xFFFF;
            int iType = address.DataType & 0xF;
            switch (iType) {
                case 1:
                    symb += (Block.ToString() + " DBX" + Address.ToString() + "." + address.SubAddress);
                    break;
                case 2:
                    symb += (Block.ToString() + " DBB" + Address.ToString());
                    break;
                case 3:
                    symb += (Block.ToString() + " DBW" + Address.ToString());
                    break;
                case 4: case 5:
                    symb += (Block.ToString() + " DBD" + Address.ToString());
                    break;
            }
            return symb;
        }

        /// <summary>
        /// Returns the address just past the given one, or PlcAddress.Empty if either the input or
        /// the result fails CheckMemoryDevice.
        /// </summary>
        PlcAddress IO_GetNextElement(PlcAddress address) {
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            switch (address.DataType) {
                case 1:
                    // A bit advances by one and carries into the address after bit 7. For example
                    // address 4, bit 7 becomes address 5, bit 0. The carry uses 8, not
                    // NumberOfBits.
                    address.SubAddress = address.SubAddress + 1;
                    address.Address = address.Address + address.SubAddress / 8;
                    address.SubAddress = address.SubAddress % 8;
                    break;
                case 130: case 2:
                    // Larger types step over the whole array. For example WORD, length 3 at
                    // address 10 moves to 16.
                    address.Address = address.Address + address.Length;
                    break;
                case 3: case 131:
                    address.Address = address.Address + 2 * address.Length;
                    break;
                case 132: case 4: case 133:
                    address.Address = address.Address + 4 * address.Length;
                    break;
            }

            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            return address;
        }

        PlcAddress TC_GetNextElement(PlcAddress address) {
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;
            address.Address = address.Address + address.Length;
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;
            return address;
        }

        /// <summary>
        /// Steps like IO_GetNextElement, but only inside the lower 16 bits, so the block never
        /// changes.
        /// </summary>
        PlcAddress DB_GetNextElement(PlcAddress address) {
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            // Keeps the block bits so they can be OR-ed back after the byte part is advanced.
            int iBlock = (int)(address.Address & 0xFFFF0000);
            switch (address.DataType) {
                case 1:
                    address.SubAddress = address.SubAddress + 1;
                    address.Address = iBlock | ((address.Address + address.SubAddress / 8) & 0xFFFF);
                    address.SubAddress = address.SubAddress % 8;
                    break;
                case 130: case 2:
                    // & binds before |, so only the advanced value is masked. For example block 5,
                    // address 10, WORD length 2 gives ((0x5000A + 4) & 0xFFFF) = 14, then 0x5000E.
                    // An overflow past 0xFFFF wraps to a low address, and the final check judges
                    // it.
                    address.Address = iBlock | (address.Address + address.Length) & 0xFFFF;
                    break;
                case 3: case 131:
                    address.Address = iBlock | (address.Address + 2 * address.Length) & 0xFFFF;
                    break;
                case 132: case 4: case 133:
                    address.Address = iBlock | (address.Address + 4 * address.Length) & 0xFFFF;
                    break;
            }

            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            return address;
        }

        public int DataType {
            get {
                return _dataType;
            }
        }

        /// <summary>
        /// Routes by parse style. An unhandled style yields PlcAddress.Empty.
        /// </summary>
        public PlcAddress GetNextElement(PlcAddress address) {
            switch (_parseType) {
                case ParseType.IO:
                    return IO_GetNextElement(address);
                case ParseType.TC:
                    return TC_GetNextElement(address);
                case ParseType.DB:
                    return DB_GetNextElement(address);
                default:
                    return PlcAddress.Empty;
            }
        }

        public string DeviceSymbolCaption {
            get {
                return _deviceSymbolCaption;
            }
        }

        public int DeviceID {
            get {
                return _deviceID;
            }
        }

        public int NumberOfBits {
            get {
                return _numberOfBits;
            }
        }

        public int[] SupportDataType {
            get {
                return _supportDataType;
            }
        }

        /// <summary>
        /// Both are fixed at 0 here.
        /// </summary>
        public int Alignment {
            get {
                return 0;
            }
        }

        public int Step {
            get {
                return 0;
            }
        }

        public bool SupportArray {
            get {
                return _supportArray;
            }
        }

        /// <summary>
        /// Routes by parse style. An unhandled style returns false and leaves output unchanged.
        /// </summary>
        public bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output) {
            switch (_parseType) {
                case ParseType.IO:
                    return IO_ConvertToPlcAddress(symbol, type, length, ref output);
                case ParseType.TC:
                    return TC_ConvertToPlcAddress(symbol, type, length, ref output);
                case ParseType.DB:
                    return DB_ConvertToPlcAddress(symbol, type, length, ref output);
                default:
                    return false;
            }
        }

        public string ConvertToString(PlcAddress address) {
            switch (_parseType) {
                case ParseType.IO:
                    return IO_ConvertToString(address);
                case ParseType.TC:
                    return TC_ConvertToString(address);
                case ParseType.DB:
                    return DB_ConvertToString(address);
                default:
                    return "";
            }
        }

        public string DeviceSymbol {
            get {
                return _deviceSymbol;
            }
        }

        /// <summary>
        /// Reads child elements until the closing Information tag and ignores unknown names. Values
        /// are converted as they are read, so malformed numbers or booleans throw from Convert.
        /// </summary>
        public void LoadFromXml(System.Xml.XmlReader reader) {
            ArrayList list = new ArrayList();
            while (reader.Read()) {
                // This must come before the general end-element skip, or the loop would run past
                // the section.
                if (reader.Name == "Information" && reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    break;

                if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    continue;

                switch (reader.Name) {
                    case "ID": _deviceID = System.Convert.ToInt32(reader.ReadString()); break;
                    case "SymbolCaption": _deviceSymbolCaption = reader.ReadString(); _deviceSymbolCaption = _deviceSymbolCaption.Trim(); break;
                    // Stored uppercased so that it matches the uppercased symbols given to the
                    // parsers.
                    case "Symbol": _deviceSymbol = reader.ReadString(); _deviceSymbol = _deviceSymbol.Trim().ToUpper(); break;
                    case "AddressMin": _address_Min = System.Convert.ToInt32(reader.ReadString()); break;
                    case "AddressMax": _address_Max = System.Convert.ToInt32(reader.ReadString()); break;
                    case "HaveSubAddress": _haveSubAddress = System.Convert.ToBoolean(reader.ReadString()); break;
                    case "SubAddressMin": _subAddress_Min = System.Convert.ToInt32(reader.ReadString()); break;
                    case "SubAddressMax": _subAddress_Max = System.Convert.ToInt32(reader.ReadString()); break;
                    case "DataType": _dataType = GetDataTypeValue(reader.ReadString()); break;
                    case "NumberOfBits": _numberOfBits = System.Convert.ToInt32(reader.ReadString()); break;
                    // SupportDataType may repeat, and each occurrence adds one type code to the
                    // list.
                    case "SupportDataType": list.Add(GetDataTypeValue(reader.ReadString())); break;
                    case "SupportArray": _supportArray = System.Convert.ToBoolean(reader.ReadString()); break;
                    case "Parse": _parseType = GetParseType(reader.ReadString()); break;
                    case "BlockMin": _block_Min = System.Convert.ToInt32(reader.ReadString()); break;
                    case "BlockMax": _block_Max = System.Convert.ToInt32(reader.ReadString()); break;
                }
            }
            // Replaces the accepted type list even when no SupportDataType element was read, which
            // leaves an empty list.
            _supportDataType = (int[])list.ToArray(typeof(int));
        }
    }

    /// <summary>
    /// A register-style memory area. Limits, symbol, AddressFormat, NumberOfBits and Step come from
    /// AbstractMemoryDevice, and this class adds parsing, formatting and stepping for plain
    /// numbered addresses.
    /// </summary>
    public class Register_MemoryDevice : AbstractMemoryDevice {

        public Register_MemoryDevice() {
        }

        /// <summary>
        /// Returns "" for an address that fails validation or when AddressFormat is not one of the
        /// three handled formats.
        /// </summary>
        public override string ConvertToString(PlcAddress address) {
            if (!CheckMemoryDevice(address))
                return "";

            string symb_add_device = DeviceSymbol;
            switch (AddressFormat) {
                case AddressFormats.Decimal:
                    symb_add_device += address.Address.ToString();
                    break;
                case AddressFormats.Octal:
                    // Convert.ToUInt32 throws on a negative address, so octal output depends on
                    // Address_Min being at least 0.
                    symb_add_device += NumericConvert.ToOctal(System.Convert.ToUInt32(address.Address));
                    break;
                case AddressFormats.Hexadecimal:
                    symb_add_device += address.Address.ToString("X");
                    break;
                default:
                    return "";
            }
            return symb_add_device;
        }

        /// <summary>
        /// Same type and length rules as the S7 check, then the span check in Step units. No
        /// sub-address rule applies here.
        /// </summary>
        bool CheckMemoryDevice(PlcAddress address) {

            if (address.DeviceID != DeviceID)
                return false;

            if (address.Length <= 0)
                return false;

            if (address.Length > 1 && !SupportArray)
                return false;

            if (address.Length > 1 && address.DataType == 1)
                return false;

            bool bAdd = false;
            foreach (int i in SupportDataType) {
                if (address.DataType == i)
                    bAdd = true;
            }

            if (bAdd == false)
                return false;

            if (address.Address < Address_Min)
                return false;

            if (address.Address > Address_Max)
                return false;

            int iAdd = 0;
            switch (address.DataType & 0xF) {
                case 1:
                    iAdd = address.Length;
                    break;
                case 2:
                    iAdd = address.Length * 8;
                    break;
                case 3:
                    iAdd = address.Length * 16;
                    break;
                case 4: case 5:
                    iAdd = address.Length * 32;
                    break;
            }

            // Converts the bit span to the offset of the last unit. For example WORD, length 3, 16
            // bits per unit, Step 1 gives (48 - 1) / 16 * 1 = 2, so Address + 2 must not exceed
            // Address_Max.
            iAdd = (iAdd - 1) / NumberOfBits * Step;
            if (address.Address + iAdd > Address_Max)
                return false;
            return true;
        }

        /// <summary>
        /// Reads the number after the device symbol in the base set by AddressFormat. For example
        /// in hexadecimal mode "1F" gives 31. Sub-address is always 0, and output is written only
        /// on success.
        /// </summary>
        public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output) {
            string symb = symbol.Trim().ToUpper();
            int addr = 0;

            // Data type 0 is only a placeholder. The requested type is set before validation, and
            // CheckMemoryDevice rejects bit arrays.
            PlcAddress add = new PlcAddress(DeviceID, 0, 0, 0, length);

            if (!symb.StartsWith(DeviceSymbol))
                return false;

            if (add.Length <= 0)
                return false;

            if (add.Length > 1 && !SupportArray)
                return false;

            symb = symb.Substring(DeviceSymbol.Length);
            switch (AddressFormat) {
                case AddressFormats.Decimal:
                    if (NumericConvert.IsNumeric(symb, NumericConvert.NumericType.Decimal))
                        addr = System.Convert.ToInt32(symb);
                    else
                        return false;
                    break;
                case AddressFormats.Octal:
                    if (NumericConvert.IsNumeric(symb, NumericConvert.NumericType.Octal))
                        addr = System.Convert.ToInt32(symb, 8);
                    else
                        return false;
                    break;
                case AddressFormats.Hexadecimal:
                    if (NumericConvert.IsNumeric(symb, NumericConvert.NumericType.Hexadecimal))
                        addr = System.Convert.ToInt32(symb, 16);
                    else
                        return false;
                    break;
                default:
                    return false;
            }

            //Check                
            add.Address = addr;
            add.DataType = type;
            add.SubAddress = 0;
            if (!CheckMemoryDevice(add))
                return false;

            output.Address = add.Address;
            output.DataType = add.DataType;
            output.DeviceID = add.DeviceID;
            output.SubAddress = add.SubAddress;
            output.Length = add.Length;
            return true;
        }

        /// <summary>
        /// Unlike the S7 stepping, this matches the full DataType code, not its low four bits, so
        /// codes outside the listed ones add 0.
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address) {
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            int iAdd = 0;
            PlcAddress next = address;

            switch (address.DataType) {
                case 1:
                    iAdd = address.Length;
                    break;
                case 130: case 2:
                    iAdd = address.Length * 8;
                    break;
                case 3: case 131:
                    iAdd = address.Length * 16;
                    break;
                case 132: case 4: case 133:
                    iAdd = address.Length * 32;
                    break;
            }

            // No -1 here, so the step is the whole element. For example WORD, length 3, 16 bits
            // per unit, Step 1 advances by 3.
            iAdd = iAdd / NumberOfBits * Step;

            next.Address += iAdd;

            // When the next address fails validation, the original address comes back instead of
            // PlcAddress.Empty.
            if (!CheckMemoryDevice(next))
                return address;

            return next;
        }
    }

    /// <summary>
    /// Controller adapter for the S7-300. Construction values pass straight to AbstractController.
    /// </summary>
    public class Siemens_S7_300_Adapter : AbstractController {
        public Siemens_S7_300_Adapter(int id, string company, string modelName, string file)
            : base(id, company, modelName, file) {
        }

        /// <summary>
        /// Edits an address in Siemens_S7_300_Dialog. The caller's address is replaced only when
        /// the dialog returns OK.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address) {
            Siemens_S7_300_Dialog dlg = new Siemens_S7_300_Dialog(this, type);
            dlg.Address = address;
            DialogResult result = dlg.ShowDialog(owner);
            if (result == DialogResult.OK)
                address = dlg.Address;
            return result;
        }

        /// <summary>
        /// Hands the list and table to a new Communication_S7_300, which fills in the communication
        /// setup.
        /// </summary>
        public override void BuildBestCommunication(System.Collections.ArrayList list, System.Data.DataTable table) {
            Communication_S7_300 communication = new Communication_S7_300();
            communication.BuildBestCommunication(list, table);
        }
    }
}
