/*
 * Captures state as an opaque object and later restores it from one.
 */
namespace Vallera.DalmeRio
{
    public interface IMemento
    {
        object CreateMemento();
        void SetMemento(object memento);
    }
}
