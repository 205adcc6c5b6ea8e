/*
 * Alignment and sizing commands for edited items. They align left, right or center edges
 * horizontally and top, bottom or center vertically, and make widths, heights or sizes equal.
 * HorizontalAverage and VerticalAverage act along each axis.
 */
namespace Vallera.DalmeRio
{
    /// <summary>
    /// Editor 的排序 Interface
    /// </summary>
    public interface IOrderEditing
    {
        void HorizontalLeanLeft();
        void HorizontalLeanRight();
        void HorizontalLeanCenter();
        void VerticalLeanTop();
        void VerticalLeanBottom();
        void VerticalLeanCenter();
        void SameWidth();
        void SameHeight();
        void SameSize();
        void HorizontalAverage();
        void VerticalAverage();
    }
}
