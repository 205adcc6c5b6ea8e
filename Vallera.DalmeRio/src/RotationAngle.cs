/*
 * Rotation steps as ordinal codes 0 to 3, not as degree values.
 */
namespace Vallera.DalmeRio
{
    /// <summary>
    /// 旋轉角度
    /// </summary>
    public enum RotationAngle
    {
        Angle0 = 0,
        Angle90 = 1,
        Angle180 = 2,
        Angle240 = 3
    }
}
