using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Design
{
    /// <summary>
    /// Nudges every selected component by a fixed offset, either all of them or none.
    /// </summary>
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
                // Each component must stay within its parent's edges after the move; if any would
                // leave, the whole move is dropped.
                if(c.Left+offset_x < c.Parent.Left || c.Right + offset_x > c.Parent.Right )
                {
                    return false;
                }
                if(c.Top + offset_y<c.Parent.Top || c.Bottom + offset_y > c.Parent.Bottom)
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
