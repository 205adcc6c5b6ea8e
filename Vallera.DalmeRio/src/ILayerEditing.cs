/*
 * Moves items in the layer order: to the back, to the front, up or down.
 */
namespace Vallera.DalmeRio
{
    /// <summary>
    /// 圖層設定
    /// </summary>
    public interface ILayerEditing
    {
        void MoveToBack();
        void MoveToFront();
        void MoveToUp();
        void MoveToDown();
    }
}
