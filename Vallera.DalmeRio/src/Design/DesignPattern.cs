/*
 * Holds the geometry and background image of a design view and turns it by quarter turns, and
 * reorders selected components in their parent's child list. DesignPattern keeps two pieces of
 * geometry: Size, the whole area that is painted, and DesignViewBound, the rectangle inside it
 * where components sit. Mouse and click coordinates are shifted by DesignViewBound's offset before
 * they reach the overridable handlers. LayerEditor sorts a selection by its index in the shared
 * parent, moves each item, and returns a Cmd_LayerChange that holds the child order before and
 * after the move, after redrawing the surface.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Design
{
    /// <summary>
    /// Base view pattern whose handlers all return false; subclasses override Paint and the On*
    /// methods to add drawing and interaction.
    /// </summary>
    public class DesignPattern : IDisposable
    {
        /// <summary>
        /// 实际设计器界面图像
        /// </summary>
        private Image _image;
        /// <summary>
        /// Holds the type from the last Rotation call that changed it; Rotation itself never reads
        /// it.
        /// </summary>
        private int _rotation;
        /// <summary>
        /// 实际设计器界面中背景图片属性
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
        /// <summary>
        /// 实际设计器界面
        /// </summary>
        public Rectangle DesignViewBound
        {
            get { return _designViewBound; }
            set { _designViewBound = value; }
        }
        /// <summary>
        /// Size属性设计器内视图的大小
        /// </summary>
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }
        private Size _size = Size.Empty;
        private Rectangle _designViewBound = Rectangle.Empty;
        public DesignPattern()
        {
        }

        /// <summary>
        /// 标准界面的旋转
        /// </summary>
        /// <param name="type">
        /// 0 正常
        /// 1 顺时针90度
        /// 2 顺时针180度
        /// 3 顺时针270度
        /// </param>
        public virtual void Rotation(int type)
        {
            // Each call turns the current bounds, so turns add up: two calls with type 1 give a
            // half turn. Types outside 0 to 3 return before anything changes, so _rotation keeps
            // its old value.
            int saved;
            switch (type)
            {
                // Clockwise quarter turn maps (x, y) to (H - y, x). Example: Size 100x50 and bound
                // (10,5,20,30) give X = 50 - 5 - 30 = 15 and Y = 10, then bound size 30x20 and
                // Size 50x100.
                case 1:
                    saved = _designViewBound.X;
                    _designViewBound.X = Size.Height - _designViewBound.Y - _designViewBound.Height;
                    _designViewBound.Y = saved;

                    // The width and height swap only after X and Y are set, because the new X above
                    // needs the old height.
                    _designViewBound.Size = new Size(_designViewBound.Height, _designViewBound.Width);
                    // Size swaps last, because the new X above reads the size from before the turn.
                    this.Size = new Size(Size.Height, this.Size.Width);
                    if (this.Image != null)
                        this.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                // A half turn mirrors both axes inside the same Size, so the bound's size and Size
                // stay the same. Example: Size 100x50 and bound (10,5,20,30) become (70,15,20,30).
                case 2:
                    saved = _designViewBound.X;
                    _designViewBound.X = Size.Width - _designViewBound.X - _designViewBound.Width;
                    _designViewBound.Y = Size.Height - _designViewBound.Y - _designViewBound.Height;

                    if (this.Image != null)
                        this.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                // A 270-degree clockwise turn maps (x, y) to (y, W - x). The new Y is found from
                // the old X before X is overwritten, and then X takes the saved old Y.
                case 3:
                    saved = _designViewBound.Y;
                    _designViewBound.Y = Size.Width - _designViewBound.X - _designViewBound.Width;
                    _designViewBound.X = saved;

                    _designViewBound.Size = new Size(_designViewBound.Height, _designViewBound.Width);
                    this.Size = new Size(Size.Height, this.Size.Width);

                    if (this.Image != null)
                        this.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                // Type 0 changes nothing but still records 0 in _rotation below.
                case 0:
                    break;
                default:
                    return;
            }
            _rotation = type;
        }

        public virtual void Paint(DesignSurface surface, Graphics g)
        {
            // The bound is filled white first, so a background image painted next covers it
            // wherever it overlaps.
            g.FillRectangle(new System.Drawing.SolidBrush(Color.White), DesignViewBound.Left, DesignViewBound.Top, DesignViewBound.Width, DesignViewBound.Height);

            if (this.Image != null)
            {
                // The image is stretched from its own pixel size to fill the whole Size area from
                // the origin, not only DesignViewBound.
                g.DrawImage(Image,
                    new Rectangle(0, 0, Size.Width, Size.Height),
                    0, 0,
                    Image.Width, Image.Height,
                    GraphicsUnit.Pixel);
            }
        }

        #region 事件分发
        /// <summary>
        /// Adds the bound's offset, turning a point relative to the design view into pattern
        /// coordinates. Example: bound at (10,10) and a click at (5,5) give (15,15).
        /// </summary>
        public bool CanClick(int x, int y)
        {
            x += DesignViewBound.X;
            y += DesignViewBound.Y;
            return this.OnCanClick(x, y);
        }
        public bool MouseDown(DesignSurface surface, MouseEventArgs e)
        {
            Point pos = new Point(e.X, e.Y);
            pos.Offset(this.DesignViewBound.X, this.DesignViewBound.Y);
            // MouseEventArgs exposes X and Y as read-only, so a new instance carries the shifted
            // position along with the original button, clicks and delta.
            e = new MouseEventArgs(e.Button, e.Clicks, pos.X, pos.Y, e.Delta);
            return this.OnMouseDown(surface, e);
        }
        public bool MouseMove(DesignSurface surface, MouseEventArgs e)
        {
            Point pos = new Point(e.X, e.Y);
            pos.Offset(this.DesignViewBound.X, this.DesignViewBound.Y);
            e = new MouseEventArgs(e.Button, e.Clicks, pos.X, pos.Y, e.Delta);
            return this.OnMouseMove(surface, e);
        }
        public bool MouseUp(DesignSurface surface, MouseEventArgs e)
        {
            Point pos = new Point(e.X, e.Y);
            pos.Offset(this.DesignViewBound.X, this.DesignViewBound.Y);
            e = new MouseEventArgs(e.Button, e.Clicks, pos.X, pos.Y, e.Delta);
            return this.OnMouseUp(surface, e);
        }

        /// <summary>
        /// The default handlers report the event as not handled.
        /// </summary>
        protected virtual bool OnMouseDown(DesignSurface surface, MouseEventArgs e)
        {
            return false;
        }
        protected virtual bool OnMouseMove(DesignSurface surface, MouseEventArgs e)
        {
            return false;
        }
        protected virtual bool OnMouseUp(DesignSurface surface, MouseEventArgs e)
        {
            return false;
        }
        protected virtual bool OnCanClick(int x, int y)
        {
            return false;
        }
        /// <summary>
        /// Setting the field to null after disposing means a second Dispose call does not dispose
        /// the image again.
        /// </summary>
        public virtual void Dispose()
        {
            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }
        }
        #endregion
    }
    /// <summary>
    /// 缺省的设计器界面，用于只显示组件的方式，既没有额外信息
    /// </summary>
    public class DefaultDesignPattern : DesignPattern
    {
        /// <summary>
        /// Leaves a 10-pixel margin on every side of the given rectangle. Example: rect
        /// (0,0,200,100) gives bound (10,10,200,100) and Size 220x120.
        /// </summary>
        public DefaultDesignPattern(System.Drawing.Rectangle rect)
        {
            this.DesignViewBound = new Rectangle(rect.Left + 10, rect.Top + 10, rect.Width, rect.Height);
            this.Size = new Size(rect.Width + 20, rect.Height + 20);
        }
        public override void Paint(DesignSurface surface, System.Drawing.Graphics g)
        {
            base.Paint(surface, g);
            g.FillRectangle(new System.Drawing.SolidBrush(Color.White), DesignViewBound.Left, DesignViewBound.Top, DesignViewBound.Width, DesignViewBound.Height);
            // Six one-pixel rings form a border around the frame. They run from 6 pixels outside
            // down to 1 pixel outside, each one pixel further in than the last. Their size comes
            // from surface.Frame, not from the bound.
            if (surface.Frame != null)
            {
                Rectangle r = this.DesignViewBound;
                // DrawRectangle covers width + 1 pixels, so x - 6 with width + 11 reaches 6 pixels
                // past the frame's last column, matching the left side.
                g.DrawRectangle(System.Drawing.Pens.Black, r.X - 6, r.Y - 6, surface.Frame.Width + 11, surface.Frame.Height + 11);
                g.DrawRectangle(System.Drawing.Pens.Gray, r.X - 5, r.Y - 5, surface.Frame.Width + 9, surface.Frame.Height + 9);
                g.DrawRectangle(System.Drawing.Pens.Silver, r.X - 4, r.Y - 4, surface.Frame.Width + 7, surface.Frame.Height + 7);
                g.DrawRectangle(System.Drawing.Pens.White, r.X - 3, r.Y - 3, surface.Frame.Width + 5, surface.Frame.Height + 5);
                g.DrawRectangle(System.Drawing.Pens.Silver, r.X - 2, r.Y - 2, surface.Frame.Width + 3, surface.Frame.Height + 3);
                g.DrawRectangle(System.Drawing.Pens.Gray, r.X - 1, r.Y - 1, surface.Frame.Width + 1, surface.Frame.Height + 1);
            }


        }
    }
    //***********************************************************************************
    /// <summary>
    /// 层次编辑类
    /// 放下一层、抬升一层、移到最前、移到最后 
    /// </summary>
    public class LayerEditor
    {
        public LayerEditor()
        {
        }
        #region 排序方法
        /// <summary>
        /// Orders items by their index in Owner's child list, lowest first. An item not in the list
        /// gets index -1 and sorts before the rest.
        /// </summary>
        class LayerComparerRise : System.Collections.IComparer
        {
            public BaseComponent Owner;
            public int Compare(Object x, Object y)
            {
                if (x == y)
                    return 0;

                int indexX = Owner.Components.IndexOf(x);
                int indexY = Owner.Components.IndexOf(y);
                if (indexX > indexY)
                    return 1;
                else if (indexX < indexY)
                    return -1;
                else
                    return 0;
            }
        }
        /// <summary>
        /// The same index comparison reversed, so the highest index, the topmost item, comes first.
        /// </summary>
        class LayerComparerFall : System.Collections.IComparer
        {
            public BaseComponent Owner;
            public int Compare(Object x, Object y)
            {
                if (x == y)
                    return 0;

                int indexX = Owner.Components.IndexOf(x);
                int indexY = Owner.Components.IndexOf(y);
                if (indexX > indexY)
                    return -1;
                else if (indexX < indexY)
                    return 1;
                else
                    return 0;
            }
        }
        private void Sort_Rise(Vallera.DalmeRio.Design.SelectionCollection list)
        {
            if (list.Count == 0)
                return;
            // The owner is taken from the first item's parent, so the comparison expects every
            // item in the selection to share that parent.
            BaseComponent parent = list[0].Parent;
            LayerComparerRise comparer = new LayerComparerRise();
            comparer.Owner = parent;
            list.Sort(comparer);
        }

        private void Sort_Fall(Vallera.DalmeRio.Design.SelectionCollection list)
        {
            if (list.Count == 0)
                return;
            BaseComponent parent = list[0].Parent;
            LayerComparerFall comparer = new LayerComparerFall();
            comparer.Owner = parent;
            list.Sort(comparer);
        }
        #endregion

        /// <summary>
        /// 把选中的组件移到最底层
        /// </summary>
        /// <param name="source">组件的父容器组件</param>
        /// <param name="list">要处理的组件</param>
        /// <returns></returns>
        public Command.ICommandEx CmdSendToBack(Vallera.DalmeRio.DesignSurface source, Vallera.DalmeRio.Design.SelectionCollection list)
        {
            // Items are handled top to bottom and each is inserted at index 0, so the selection
            // keeps its relative order at the bottom. Example: [A,B,C,D] with B and D selected
            // gives [D,A,B,C], then [B,D,A,C].
            this.Sort_Fall(list);
            if (list.Count == 0)
            {
                return null;
            }
            BaseComponent component = list[0].Parent;
            // Snapshots of the child order from before and after the move are handed to the
            // command so that it can restore either order.
            BaseComponent[] beforeCommandStates = (BaseComponent[])component.Components.ToArray(typeof(BaseComponent));
            foreach (BaseComponent item in list)
            {
                component.Components.Remove(item);
                component.Components.Insert(0, item);
            }
            BaseComponent[] afterCommandState = (BaseComponent[])component.Components.ToArray(typeof(BaseComponent));
            Command.Cmd_LayerChange oCmdEx = new Command.Cmd_LayerChange(component, beforeCommandStates, afterCommandState);
            source.RedrawContent(true);
            return oCmdEx;
        }
        /// <summary>
        /// 把选中的组件移到最顶层
        /// </summary>
        /// <param name="source">组件的父容器组件</param>
        /// <param name="list">要处理的组件</param>
        /// <returns></returns>
        public Command.ICommandEx CmdBringToFront(Vallera.DalmeRio.DesignSurface source, Vallera.DalmeRio.Design.SelectionCollection list)
        {
            // Items are handled bottom to top and each is appended, so the selection keeps its
            // relative order at the top. Example: [A,B,C,D] with B and D selected gives [A,C,B,D].
            this.Sort_Rise(list);
            if (list.Count == 0)
            {
                return null;
            }
            BaseComponent component = list[0].Parent;
            BaseComponent[] beforeCommandStates = (BaseComponent[])component.Components.ToArray(typeof(BaseComponent));
            foreach (BaseComponent item in list)
            {
                component.Components.Remove(item);
                component.Components.Add(item);
            }

            BaseComponent[] afterCommandState = (BaseComponent[])component.Components.ToArray(typeof(BaseComponent));
            Command.Cmd_LayerChange oCmdEx = new Command.Cmd_LayerChange(component, beforeCommandStates, afterCommandState);
            source.RedrawContent(true);
            return oCmdEx;
        }
        /// <summary>
        /// 把选中的组件往上层移动一级
        /// </summary>
        /// <param name="source">组件的父容器组件</param>
        /// <param name="list">要处理的组件</param>
        /// <returns></returns>
        public Command.ICommandEx CmdMoveToUpLayer(Vallera.DalmeRio.DesignSurface source,Vallera.DalmeRio.Design.SelectionCollection list)
        {
            // Topmost items go first so that each one moves into a free slot above it before the
            // item below it is handled.
            this.Sort_Fall(list);
            if (list.Count == 0)
            {
                return null;
            }
					
            BaseComponent component = list[0].Parent;
            BaseComponent[] beforeCommandStates = (BaseComponent[])component.Components.ToArray(typeof(BaseComponent));
            int index;
            foreach (BaseComponent item in list)
            {
                index = component.Components.IndexOf(item);
                if (index < component.Components.Count - 1)
                {
                    // A selected neighbour above blocks the move, so a selected block touching the
                    // top stays put. Example: [A,B,C,D] with C and D selected does not change.
                    if(!list.Contains((BaseComponent)component.Components[index + 1]))
                    {
                        component.Components.Remove(item);
                        // After Remove the later items shift down by one, so inserting at index +
                        // 1 places the item just above its former upper neighbour. Example:
                        // [A,B,C,D] moving B gives [A,C,B,D].
                        component.Components.Insert(index + 1, item);
                    }
                }
            }
            BaseComponent[] afterCommandState = (BaseComponent[])component.Components.ToArray(typeof(BaseComponent));
            Command.Cmd_LayerChange oCmdEx = new Command.Cmd_LayerChange(component, beforeCommandStates, afterCommandState);
            source.RedrawContent(true);
            return oCmdEx;
        }
        /// <summary>
        /// 把选中的组件往下层移动一级
        /// </summary>
        /// <param name="source">组件的父容器组件</param>
        /// <param name="list">要处理的组件</param>
        /// <returns></returns>
        public Command.ICommandEx CmdMoveToDownLayer(Vallera.DalmeRio.DesignSurface source, Vallera.DalmeRio.Design.SelectionCollection list)
        {
            // Bottommost items go first, mirroring CmdMoveToUpLayer. An item already at index 0
            // stays in place.
            this.Sort_Rise(list);
            if (list.Count == 0)
            {
                return null;
            }
            BaseComponent parent= list[0].Parent;
            BaseComponent[] beforeCommandStates = (BaseComponent[])parent.Components.ToArray(typeof(BaseComponent));
            int index;
            foreach (BaseComponent item in list)
            {
                index = parent.Components.IndexOf(item);
                if (index > 0)
                {
                    // Inserting at index - 1 after Remove places the item just below its former
                    // lower neighbour. A selected neighbour below blocks the move. Example:
                    // [A,B,C,D] moving C gives [A,C,B,D].
                    if(!list.Contains((BaseComponent)parent.Components[index - 1]))
                    {
                        parent.Components.Remove(item);
                        parent.Components.Insert(index - 1, item);
                    }
                }
            }
            BaseComponent[] afterCommandState = (BaseComponent[])parent.Components.ToArray(typeof(BaseComponent));
            Command.Cmd_LayerChange oCmdEx = new Command.Cmd_LayerChange(parent, beforeCommandStates, afterCommandState);
            source.RedrawContent(true);
            return oCmdEx;
        }
    }
}
