/*
 * Immutable description of an HMI trigger button: an ID, an output name and a virtual key code.
 * All three are fixed by the constructor and exposed read-only, and the field defaults of 0 and an
 * empty name are overwritten there.
 */
namespace Vallera.DalmeRio.Device
{
    /// <summary>
    /// Hmi的觸發按鈕設定
    /// </summary>
    public class HmiButton
    {
        public int ID
        {
            get
            {
                return _id;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
        }
        public int VirtualKey
        {
            get
            {
                return _virtualKey;
            }
        }

        /// <summary>
        /// 虛擬鍵
        /// </summary>
        private int _virtualKey = 0;
        /// <summary>
        /// 編號
        /// </summary>
        private int _id = 0;
        /// <summary>
        /// 輸出名稱
        /// </summary>
        private string _name = "";
        
        public HmiButton(int id, string name, int virtualKey)
        {
            _id = id;
            _name = name;
            _virtualKey = virtualKey;
        }
    }
}
