/*
 * A property panel for one component. DataSource binds it to a project, that component and a
 * design surface, which Component and ds then expose. UpdateData is a separate call for its data.
 */
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
namespace Vallera.DalmeRio.Component
{
    public interface IAttributePanel
    {
        BaseComponent Component
        {
            get;
        }
        IDesignSurface ds
        {
            get;
        }

        void UpdateData();
        void DataSource(IProject project, BaseComponent source, IDesignSurface ds);
    }
}
