using System.Collections;

namespace Vallera.DalmeRio
{
    /// <summary>
    /// 表示，這個物件是可以被搜尋的
    /// </summary>
    public interface ISearching
    {
        /// <summary>
        /// 以SearchArgument的條件去搜尋
        /// </summary>
        /// <param name="e">搜尋條件</param>
        /// <param name="outputList">如果 此Object可以搜尋，則把結果SearchResultItem放到outputList中</param>
        void Search(SearchArgument e, ArrayList outputList);
    }
}
