/*
 * Lets callers read a PropertyItem's value, set it from an object or a string, and test whether a
 * candidate value is valid.
 */
namespace Vallera.DalmeRio.Properties
{
    public interface IPropertyOperation
    {
        void SetProperty(PropertyItem item, object newValue);
        void SetPropertyString(PropertyItem item, string value);

        object GetProperty(PropertyItem item);        
        
        bool ValidValue(PropertyItem item, object newValue);
    }
}
