/*
 * Declares two int enums: EditorMode with New and Edit, and MessageResult with Cover, Add and
 * Pass.
 */
namespace Vallera.DalmeRio
{
    public enum EditorMode : int
    {
        New = 0,
        Edit = 1,
    }

    public enum MessageResult : int
    {
        Cover = 0,
        Add = 1,
        Pass = 2,
    }
}
