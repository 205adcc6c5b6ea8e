/*
 * Color types whose low byte matches the bit count in the member name (Color_16 is 0x2010, and
 * 0x10 is 16). The high byte separates mono, gray and color.
 */
namespace Vallera.DalmeRio
{
    public enum HmiColorType
    {
        Mono  = 0x0000,
        Mono_1 = 0x0001,
        Gray  = 0x1000,
        Gray_4 = 0x1004,
        Gray_8 = 0x1008,
        Color = 0x2000,
        Color_4  = 0x2004,
        Color_8  = 0x2008,
        Color_16 = 0x2010,
        Color_24 = 0x2018,
        Color_32 = 0x2020,
    }

}
