namespace Vallera.DalmeRio
{
    /// <summary>
    /// 搜尋結果的面板
    /// </summary>
    public interface ISearchPad
    {
        /// <summary>
        /// 加入一個群組
        /// </summary>
        /// <param name="groupName"></param>
        void AddGroup(string groupName);

        /// <summary>
        /// 加入一個搜尋後的結果
        /// </summary>
        /// <param name="groupName">群組名稱</param>
        /// <param name="item">找到的結果</param>
        void AddItem(string groupName, SearchResultItem item);

        /// <summary>
        /// 清除所有的項目
        /// </summary>
        void Clear();

        /// <summary>
        /// 設定結果標題
        /// </summary>
        /// <param name="text"></param>
        void SetCaption(string text);
    }
}
