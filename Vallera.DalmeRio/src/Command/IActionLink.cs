namespace Vallera.DalmeRio.Command
{
    /// <summary>
    /// 畫面連接到行動上的介面
    /// </summary>
    public interface IActionLink
    {
        /// <summary>
        /// 目前關聯的component
        /// </summary>
        object Component
        {
            // The UI element this link drives.
            get;
        }
        
        /// <summary>
        /// 畫面啟動功能改變時
        /// </summary>
        /// <param name="value">啟動或關閉</param>
        void OnEnabledChanged(bool value);
        
        /// <summary>
        /// 畫面核選改變時
        /// </summary>
        /// <param name="value"></param>
        void OnCheckedChanged(bool value);
        
        /// <summary>
        /// 畫面群組核選改變時
        /// </summary>
        /// <param name="value"></param>
        void OnRadioCheckChanged(bool value);
        
        /// <summary>
        /// 畫面可視改變時
        /// </summary>
        /// <param name="value"></param>
        void OnVisibleChanged(bool value);
        
        /// <summary>
        /// 畫面標題改變時
        /// </summary>
        /// <param name="value"></param>
        void OnCaptionChanged(string value);

        /// <summary>
        /// 畫面說明文字改變時
        /// </summary>
        /// <param name="value"></param>
        void OnHintChanged(string value);

        /// <summary>
        /// 畫面圖示改變時
        /// </summary>
        /// <param name="value"></param>
        void OnImageIndexChanged(int value);

        /// <summary>
        /// 畫面初始改變時（函示有push時）
        /// </summary>
        /// <param name="action"></param>
        void OnInitial(IAction action);

        /// <summary>
        /// 畫面與行動的相關資料改變時
        /// </summary>
        /// <param name="value"></param>
        void OnEditValueChanged(object value);
    }
}
