/*
 * Looks up device controllers by integer id, through either the indexer or GetController, and
 * loads controller data from an XML file.
 */
namespace Vallera.DalmeRio.Service
{
    public interface IControllerManagers
    {
        IControllerManagers Controller { get; }

        Vallera.DalmeRio.Device.IControllers this[int id] { get; }
        void LoadFromXml(string file);
        Vallera.DalmeRio.Device.IControllers GetController(int id);       
    }
}
