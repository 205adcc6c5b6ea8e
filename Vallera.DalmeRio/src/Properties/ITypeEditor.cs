/*
 * Edits one PropertyItem: supplies its control and is notified when editing starts and ends.
 */
namespace Vallera.DalmeRio.Properties
{
    public interface ITypeEditor
    {
        object GetControl();
        void OnEditing();
        void OnEdited();
        void SetProperty(PropertyItem item);
    }
}
