using System.Collections;

namespace Vallera.DalmeRio
{
    /// <summary>
    /// 列舉警報器
    /// </summary>
    public interface IEnumerateTag
    {
        /// <summary>
        /// 列舉Tag
        /// </summary>
        /// <param name="type">由EnumerateTagType決定是要列舉使用Tag的類型</param>
        void EnumerateTag(EnumerateTagType type, ArrayList output);
    }
}
