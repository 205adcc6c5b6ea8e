namespace Vallera.DalmeRio
{
    /// <summary>
    /// 搜尋的範圍
    /// </summary>
    public enum SearchRange
    {
        /// <summary>
        /// Values are distinct bits, so ranges can be combined.
        /// </summary>
        CurrentDocument=0x01,
        AllDocument=0x02,
        Project=0x04,
    }

    /// <summary>
    /// 搜尋的種類
    /// </summary>
    public enum SearchType
    {
        /// <summary>
        /// 找元件
        /// </summary>
        Component=0x01,
        /// <summary>
        /// 找變數
        /// </summary>
        Variable=0x02
    }
}
