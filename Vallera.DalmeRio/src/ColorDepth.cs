/*
 * Color depth levels as ordinal codes, from Mono (0) to Color_32 (6).
 */
namespace Vallera.DalmeRio
{
    /// <summary>
    /// 顏色深度
    /// </summary>
    public enum ColorDepth
    {
        Mono=0,
        Gray_4=1,
        Color_4=2,
        Color_8=3,
        Color_16=4,
        Color_24=5,
        Color_32=6,
    }

}
