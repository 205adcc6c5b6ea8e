/*
 * Describes one PLC communication task: which connection, register, address, data type and count
 * to transfer, and where the data sits in local memory. Clone copies every field except Tag, which
 * stays null in the copy. CompareTo sorts tasks by ConnectID, then RegNo, then Address, then
 * SubAddress, so tasks on the same connection and register end up next to each other in address
 * order.
 */
using System;

namespace Vallera.DalmeRio.Device
{
    public class CommunicationTask : IComparable
    {
        public int Index;
        public int PortNo;
        public int ConnectID;
        /// <summary>
        /// 暫存器編號 0:M 1:X 2:Y 3:D 4:W
        /// </summary>
        public int RegNo;
        /// <summary>
        /// PLC 在通信時
        /// M...mitsubishi,水財 編號,可依據廠商不同而有所差別而有所差別,至於有些PLC是不分Bit暫存器與單字暫存器的
        /// ...也沒有關係,介接程式內部一律將PLC的暫存器編號分成兩大類(Bit,Word)
        /// M100   Address=100 SubAddress=0
        /// M0-7   Address=0   SubAddress=0
        /// M8X8   Address=64  SubAddress=8
        /// D200   Address=200 SubAddress=0
        /// D200.9 Address=200 SubAddress=10(PLC to PC圖控系統) ,這表示對某個暫存器的哪一個bit
        /// </summary>
        public int Address;
        /// <summary>
        /// Compared only when ConnectID, RegNo and Address are all equal.
        /// </summary>
        public int SubAddress;
       
      
        /// <summary>
        /// 表示資料型態
        /// 1 bit
        /// 130 Char
        /// 2 bye
        /// 131 Int
        /// 3 Word
        /// 132 Long
        /// 4 DWord
        /// 133 float
        /// 15 String
        /// </summary>
        public int DataType;  
        /// <summary>
        /// 若DataType=1 則此欄位無意義
        /// 單位為&字
        /// </summary>
        public int Count;
        /// <summary>
        /// 浏享與本地端memory的偏移量
        /// </summary>
        public int MemoryOffset;
      
        /// <summary>
        /// 此欄位保留給系統使用
        /// </summary>
        public long VirtualAddress;
     

        public int LengthOfByte;


        public int UpdateTimeValue;
        public object Tag;

        public CommunicationTask()
        {
        }

     

        public virtual CommunicationTask Clone()
        {
            CommunicationTask copy = new CommunicationTask();
            copy.PortNo = this.PortNo;
            copy.RegNo = this.RegNo;
            copy.Address = this.Address;
            copy.SubAddress = this.SubAddress;
            copy.DataType = this.DataType;
            copy.Count = this.Count;
            copy.MemoryOffset = this.MemoryOffset;
            copy.Index = this.Index;
            copy.VirtualAddress = this.VirtualAddress;
            copy.LengthOfByte = this.LengthOfByte;
            copy.ConnectID = this.ConnectID;
            copy.UpdateTimeValue = this.UpdateTimeValue;
            return copy;
        }

        #region IComparable Members

        public virtual int CompareTo(object obj)
        {
            // Throws InvalidCastException when obj is not a CommunicationTask. A null obj fails as
            // soon as its ConnectID is read.
            CommunicationTask lhs = (CommunicationTask)obj;

            if (this.ConnectID > lhs.ConnectID)
            {
                return 1;
            }
            if (this.ConnectID < lhs.ConnectID)
            {
                return -1;
            }
            // RegNo outranks Address. For example, (ConnectID 1, RegNo 0, Address 500) sorts
            // before (ConnectID 1, RegNo 3, Address 100).
            if (this.RegNo > lhs.RegNo)
            {
                return 1;
            }
            if (this.RegNo < lhs.RegNo)
            {
                return -1;
            }
            if (this.Address > lhs.Address)
            {
                return 1;
            }
            if (this.Address < lhs.Address)
            {
                return -1;
            }

            if (this.SubAddress > lhs.SubAddress)
            {
                return 1;
            }
            if (this.SubAddress < lhs.SubAddress)
            {
                return -1;
            }
            // DataType, Count and the other fields are not compared, so tasks that differ only in
            // those fields compare equal.
            return 0;
        }
        #endregion
    }
}
