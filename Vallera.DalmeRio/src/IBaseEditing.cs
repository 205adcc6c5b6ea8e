/*
 * Copy, paste, delete and cut, each paired with an Is query; all of them return bool.
 */
namespace Vallera.DalmeRio
{
    public interface IBaseEditing
    {
        bool Copy();
        bool IsCopy();


        bool Paste();
        bool IsPaste();

        bool Delete();
        bool IsDelete();

        bool Cut();
        bool IsCut();
    }
}
