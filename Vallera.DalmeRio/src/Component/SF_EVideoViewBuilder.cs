/*
 * Factory for the SF_EVideoView component: it hands out a new component, checker, compiler and
 * uncompiler, plus a toolbox image. Every Create method ignores classID and returns the same kind
 * of object.
 */
using System.Drawing;
using System.IO;
using System.ComponentModel;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	public class SF_EVideoViewBuilder : ComponentBuilder
	{
		public SF_EVideoViewBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
            return new SF_EVideoView();
		}

        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_EVideoViewChecked();
        }

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
            return new SF_EVideoViewCompiler();
		}

        public override Image CreateImage(string classID)
        {
            // The name must match the embedded resource exactly, or no stream is found and the
            // image load fails.
            Stream myStream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_EVideoView.EVideoView.bmp");
            return System.Drawing.Image.FromStream(myStream);
        }

        public override BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new SF_EVideoViewUncompiler();
        }

        /// <summary>
        /// Adds nothing beyond the base setup.
        /// </summary>
        public override void InitialComponent(BaseComponent component, IProject project)
        {
            base.InitialComponent(component, project);
        }
	}
}
