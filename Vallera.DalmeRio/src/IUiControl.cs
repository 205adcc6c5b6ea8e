using System.Windows.Forms;

namespace Vallera.DalmeRio
{
    /// <summary>
    /// EditValue holds the edited value; StoreValueToData and ReverseDataToFace move it between the
    /// control and its data.
    /// </summary>
    public interface IUiControl
    {
        /// <summary>
        /// UI
        /// </summary>
        Control Control { get;}

        /// <summary>
        /// 編輯的值
        /// </summary>
        object EditValue { get; set;}

        /// <summary>
        /// 將值存回egment中
        /// </summary>
        void StoreValueToData();

        /// <summary>
        /// 從某個DataSource中將值存回去
        /// </summary>
        void ReverseDataToFace();
    }
}
