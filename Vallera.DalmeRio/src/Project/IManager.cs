/*
 * A manager belonging to a project that saves and loads its state through a stream.
 */
namespace Vallera.DalmeRio.Project
{
    public interface IManager
    {
        IProject Project
        {
            get;
        }
 
        void SaveToStream(System.IO.Stream s);

        void LoadFromStream(System.IO.Stream s);
    }
}
