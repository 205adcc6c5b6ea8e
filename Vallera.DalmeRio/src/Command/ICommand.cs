using System;

namespace Vallera.DalmeRio.Command
{
    /// <summary>
    /// 行動所需要繼承的Interface
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// 執行
        /// </summary>
        /// <param name="param">參數型別</param>
        void Run(object param);
    }

    /// <summary>
    /// 新的行動所需要繼承的Interface
    /// </summary>
    public interface ICommandEx : IDisposable
    {
        /// <summary>
        /// 執行
        /// </summary>        
        void Execute();
        
        /// <summary>
        /// 執行之後將結果退還
        /// </summary>        
        void Unexecuted();
        
        /// <summary>
        /// 動作的說明
        /// </summary>
        /// <returns></returns>
        string explain();
    }
}
