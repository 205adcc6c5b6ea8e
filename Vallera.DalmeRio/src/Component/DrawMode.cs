namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 繪畫模式
    /// </summary>
    public enum DrawMode
    {
        /// <summary>
        /// 設計階段
        /// </summary>
        Design = 0,

        /// <summary>
        /// 模擬
        /// </summary>
        Runtime = 1
    }
}
