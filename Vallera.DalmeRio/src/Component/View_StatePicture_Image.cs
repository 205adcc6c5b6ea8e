/*
 * Attribute panel for the state images of an SF_StatePicture, with glisten turned on at
 * construction. When its data changes, it refreshes the picture, redraws the design surface and
 * marks the project as unsaved.
 */
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;

using System.Resources;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
    public class View_StatePicture_Image : View_StateImage
    {
        public View_StatePicture_Image()
        {
            this.UseGlisten = true;
        }

        public override void DataChanged()
        {
            SF_StatePicture c = this.Component as SF_StatePicture;
            if (c == null)
                return;

            c.Refresh();

            ds.RedrawContent(true);
            // Only Project is null-checked here. DesignerHost is used without a check.
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void InitializeComponent()
        {
            // 
            // View_StatePicture_Image
            // 
            this.Name = "View_StatePicture_Image";
            this.Size = new System.Drawing.Size(552, 280);

        }
    }
}
