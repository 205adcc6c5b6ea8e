/*
 * Default design-surface tool that reports the standard arrow cursor and gives every mouse, key,
 * paint and initialization callback an empty body. Subclasses override only the events they
 * handle, so any callback they leave alone does nothing. The IDesignSurface argument is the
 * surface that raised the event.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.Design 
{
    /// <summary>
    /// 滑鼠Event
    /// </summary>
    public class Tool:IDesignAction 
    {
        #region IDesignerAction 成員
        public Tool()
        {
        }

        public virtual Cursor Cursor
        {
            // Subclasses change the pointer by overriding this property, as BuildTool does with a
            // cross.
            get { return Cursors.Default ;}
        }

        public virtual void KeyDown(IDesignSurface doc, System.Windows.Forms.KeyEventArgs e)
        {
            
        }

        public virtual void DesignTimeUninitial(IDesignSurface doc)
        {
        }

        public virtual void DesignTimeInitial(IDesignSurface doc)
        {
        }

        public virtual void MouseDown(IDesignSurface doc, System.Windows.Forms.MouseEventArgs e)
        {
        }

        public virtual void MouseMove(IDesignSurface doc, System.Windows.Forms.MouseEventArgs e)
        {
        }

        public virtual void MouseClick(IDesignSurface doc)
        {
        }

        public virtual void Paint(IDesignSurface doc, System.Windows.Forms.PaintEventArgs e)
        {
        }

        public virtual void KeyUp(IDesignSurface doc, System.Windows.Forms.KeyEventArgs e)
        {
            
        }

        public virtual void MouseUp(IDesignSurface doc, System.Windows.Forms.MouseEventArgs e)
        {
        }

        public virtual void MouseDoubleClick(IDesignSurface doc)
        {
        }

        public virtual void KeyPress(IDesignSurface doc, KeyPressEventArgs e)
        {
        }

        public virtual void PaintTo(System.Drawing.Point pos, System.Drawing.Graphics g)
        {
        }
        #endregion
    }
}
