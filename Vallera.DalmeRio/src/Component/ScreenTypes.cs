/*
 * Screen kinds numbered from 1, so default(ScreenTypes), which is 0, matches no member.
 */
namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 繪畫類型
    /// </summary>
    public enum ScreenTypes
    {
        BaseScreen = 1,

        Window = 2,

        Dialog = 3
    }
}
