/*
 * Tag kinds to enumerate. ReadWrite has its own value 4, not Read | Write, which would be 3.
 */
namespace Vallera.DalmeRio
{
    /// <summary>
    /// 列舉Tag時使用的類型
    /// </summary>
    public enum EnumerateTagType
    {
        None = 0,
        Read = 1,
        Write = 2,
        ReadWrite = 4,
    }
}
