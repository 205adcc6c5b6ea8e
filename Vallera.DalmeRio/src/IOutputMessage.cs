using System;


namespace Vallera.DalmeRio
{
    /// <summary>
    /// 訊息的類型
    /// </summary>
    public enum MessageType
    {
        General,
        Warning,
        Error,
        MACROERROR
    }

    /// <summary>
    /// Run performs the action linked to the message, for example jumping to its source.
    /// </summary>
    public interface IOutputMessage
    {
        /// <summary>
        /// 文字內容
        /// </summary>
        string Text { get;}

        /// <summary>
        /// 類別
        /// </summary>
        MessageType MessageType { get;}

        /// <summary>
        /// 時間
        /// </summary>
        DateTime DateTime { get; }

        /// <summary>
        /// 直接執行
        /// </summary>
        void Run();
    }

}
