/*
 * Objects that save to a PersistentWriter and load from a PersistentReader, each call taking
 * PersistentArgs. The action codes Load, Save, Paster and Copy are numbered from 1.
 */
namespace Vallera.DalmeRio 
{
   /// <summary>
   /// 持久物件
   /// </summary>
    public enum PersistentAction
    {
        Load=1,
        Save=2,
        Paster=3,
        Copy=4,
    }

    public interface IPersistentObject
    {

        void SaveToStream(PersistentWriter writer, PersistentArgs args);
        void LoadFromStream(PersistentReader reader, PersistentArgs args);
    }
}
