/*
 * Event data naming the project, the screen to show on a design surface and the component to make
 * active there. The constructor only copies its three arguments into public, writable fields.
 */
using System;

using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
namespace Vallera.DalmeRio.Command
{
    public class ShowDesignSurfaceArgs : EventArgs
    {
        public Vallera.DalmeRio.Component.BaseScreen Screen;
        public Vallera.DalmeRio.Component.BaseComponent ActiveComponent;
        public IProject Project;

        public ShowDesignSurfaceArgs(IProject project, BaseScreen screen, BaseComponent activeComponent)
        {
            this.Project=project;
            this.Screen = screen;
            this.ActiveComponent = activeComponent;
        }


    }
}
