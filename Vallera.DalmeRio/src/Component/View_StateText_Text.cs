/*
 * Specializes the state text attribute panel by turning on glisten and alignment editing. When the
 * state text changes, it redraws the design surface and marks the project unsaved.
 */
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
    public class View_StateText_Text : View_StateText
    {
        public View_StateText_Text()
        {
            UseGlisten = true;
        }
        public override void TextChanged()
        {
            SF_StateText c = this.Component as SF_StateText;
            // Only SF_StateText components trigger a redraw.
            if (c == null)
            {
                return;
            }
            this.ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
            {
                this.Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void InitializeComponent()
        {
            //
            // View_StateText_Text
            //
            this.Name = "View_StateText_Text";
            this.Size = new System.Drawing.Size(624, 352);
        }
    }
}
