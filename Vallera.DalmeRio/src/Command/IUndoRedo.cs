/*
 * Undo and redo, each paired with a bool query for whether it can run now.
 */
namespace Vallera.DalmeRio.Command
{
    /// <summary>
    /// 退還及恢復處理介面
    /// </summary>
    public interface IUndoRedo
    {
        void Undo();
        void Redo();

        bool CanUndo();
        bool CanRedo();
    }
}
