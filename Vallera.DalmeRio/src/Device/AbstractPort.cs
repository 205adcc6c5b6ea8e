/*
 * Base class for communication ports. Create builds a port from XML: it reads the Type attribute
 * of the current Port element, instantiates that type by reflection and lets the new instance read
 * its own settings through LoadFromXml. The base implementation reports an unknown port type, no
 * interfaces or speeds, an ID and index of 0 and an empty name. CreatePortSetting wraps the port
 * in a CommSetting.
 */
using System;
using System.Xml;

namespace Vallera.DalmeRio.Device
{
    /// <summary>
    /// 埠埠基底類別
    /// </summary>
    public abstract class AbstractPort
    {
        /// <summary>
        /// 埠型態
        /// </summary>
        public virtual PortType PortType
        {
            get
            {
                return PortType.Unknown;
            }
        }
        /// <summary>
        /// 依照XML設定建立Port
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static AbstractPort Create(XmlTextReader reader)
        {
            // The reader must already be positioned on a Port element; any other node throws
            // before the type is looked up.
            if (reader.Name !="Port")
                throw new Exception("讀取Xml格式錯誤!");
            //取得Type
            string type = reader["Type"];

            //反射處理
            Type t = Type.GetType(type);
            
            // Activator needs a public parameterless constructor on the named type.
            AbstractPort port = Activator.CreateInstance(t) as AbstractPort;

            port.LoadFromXml(reader);

            return port;
        }
        public AbstractPort()
        {
            
        }


        /// <summary>
        /// 取得支援的Hardware Interface
        /// </summary>
        public virtual string[] HardwareInterface
        {
            get
            {
                return new string[0];
            }
        }
        /// <summary>
        /// 取得支援的速度
        /// </summary>
        public virtual int[] Speeds
        {
            get
            {
                return new int[0];
            }
        }
        public virtual int TypeID
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// 取得名稱
        /// </summary>
        public virtual string Name
        {
            get
            {
                return "";
            }
        }
        /// <summary>
        /// 取得埠編號
        /// </summary>
        public virtual int Index
        {
            get
            {
                return 0;
            }
        }


        /// <summary>
        /// 依照XML設定讀取屬性資料
        /// </summary>
        /// <param name="reader"></param>
        protected virtual void LoadFromXml(XmlTextReader reader)
        {

        }
        /// <summary>
        /// 檢查是否有特殊資訊
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual bool SpecialExist(string key)
        {
            return false;
        }
        /// <summary>
        /// 建立設定物件
        /// </summary>
        /// <returns></returns>
        public virtual CommSetting CreatePortSetting()
        {
            CommSetting setting = new CommSetting(this);
            // Every setting created by this base method gets this same fixed PLC ID.
            setting.PortProperties.PLC_ID = 0xF000;
            return setting;
        }
    }
}
