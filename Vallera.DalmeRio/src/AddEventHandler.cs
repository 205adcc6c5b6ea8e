/*
 * Delegates for notifications from the design surface and the project: added or removed components
 * arrive as one array per call, and property changes carry a key and a value.
 */
using Vallera.DalmeRio.Component;
namespace Vallera.DalmeRio
{
/// <summary>
/// 在DesignSurface中，Add一個物件時，會發送一個通知給Project Frame
/// </summary>
    public delegate void AddEventHandler(object sender,BaseComponent[] list);
    public delegate void PropertyChangingEventHandler(object sender, string key, object value);

    public delegate void RemoveEventHandler(object sender, BaseComponent[] list);
    public delegate void NameChangedEventHandler(object sender, BaseComponent component);
    public delegate void PageCodeChangedEventHandler(object sender, BaseScreen screen);
}
