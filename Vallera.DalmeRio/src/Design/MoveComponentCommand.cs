/*
 * Moves every selected component by a fixed offset, but only if all of them stay inside their
 * parent; otherwise nothing moves. Run checks first, then shifts and recalculates each component,
 * then redraws.
 */
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Design
{
    public class MoveComponentCommand:IDesignSurfaceCommand
    {
        int _offsetX;
        int _offsetY;
        public MoveComponentCommand(int offsetX, int offsetY)
        {
            _offsetX=offsetX;
            _offsetY=offsetY;
        }

        //檢查移動步長是否可用
        bool CheckMoveLocation(BaseComponent[] list, int offset_x, int offset_y)
        {
            foreach(BaseComponent c in list)
            {
                // Each edge is tested against the parent's area. For example, Left 5 with offset
                // -10 gives -5, which rejects the whole move. Every component needs a non-null
                // parent here.
                if(c.Left+offset_x < 0 || c.Right + offset_x > c.Parent.Width )
                {
                    return false;
                }
                if(c.Top + offset_y<0 || c.Bottom + offset_y > c.Parent.Height)
                {
                    return false;
                }
            }
            return true;
        }

        public void Run(DesignSurface ds)
        {
            //判断操作是否有效
            BaseComponent [] list=ds.Selections.ToArray();
            if(!CheckMoveLocation(list, this._offsetX, this._offsetY))
            {
               return;
            }
            //移动选定对象
            foreach(BaseComponent c in list)
            {
                c.Left+=_offsetX;
                c.Top+=_offsetY;
                c.CalculateVectorLocation();
            }
            ds.RedrawContent(true);
        }
    }
}
