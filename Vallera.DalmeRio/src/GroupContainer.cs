/*
 * A component that holds child components as a group. Its hit test shifts the point into the
 * group's own coordinates and asks each child in turn. CalculateBounds sizes the group to the
 * union of its children's bounds, recalculating nested groups first. It offers an empty property
 * view and adds no draggers.
 */
using System;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using System.Collections;

namespace Vallera.DalmeRio
{
    /// <summary>
    /// Group 物件
    /// </summary>
    [Serializable]
    public class GroupContainer : BaseComponent
    {
        #region 建構子
        public GroupContainer()
        {
        }


        public override string GetDefaultName()
        {
            return "Group";
        }

        #endregion

        #region 共用通訊
        public override bool IsRegion(System.Drawing.Point pos)
        {
            // With Left 10 and Top 20, the point (50,30) is tested against the children as
            // (40,10). With no children the loop never runs and the result is false.
            pos = new System.Drawing.Point(pos.X - Left, pos.Y - Top); //將pos做修正
            foreach (BaseComponent c in Components)
            {
                if (c.IsRegion(pos))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 依照 Components 計算
        /// </summary>
        public void CalculateBounds()
        {
            System.Drawing.Rectangle r = System.Drawing.Rectangle.Empty;

            foreach (BaseComponent c in Components)
            {
                // Nested groups are recalculated first, so their Bounds are current before they
                // join the union.
                if (c is GroupContainer)
                {
                    ((GroupContainer)c).CalculateBounds();
                }

                // The first child seeds r. An empty group leaves r as Rectangle.Empty, giving
                // location (0,0) and size 0×0.
                if (r.IsEmpty)
                    r = c.Bounds;
                else
                {
                    r = System.Drawing.Rectangle.Union(r, c.Bounds);
                }
            }
            // The backing fields are written directly; the vector values below are then derived
            // from them, so these writes must come first.
            _Location.X = r.Location.X;
            _Location.Y = r.Location.Y;
            _Size.Width = r.Width;
            _Size.Height = r.Height;


            CalculateVectorLocation();
            CalculateVectorSize();
        }


        #endregion

        public override IAttributeView GetPropertyPanel()
        {
            return new EmptyAttributeView();
        }

        public override void GetDragger(ArrayList list)
        {
        }
    }
}
