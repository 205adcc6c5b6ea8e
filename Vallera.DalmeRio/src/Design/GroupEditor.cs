/*
 * Groups a selection of several components under one new container, or breaks a container apart,
 * and returns an undo command for each. Group sorts the items by their order in the first item's
 * parent and records each item's index there. It then asks the designer host to build the group
 * and wraps all of this in a Cmd_Group. Ungroup takes the container's children before the host
 * dissolves it.
 */
using System;
using System.Collections.Generic;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Design
{
    public class GroupEditor
    {
        public GroupEditor()
        {
        }

        public ICommandEx Group(DesignSurface source,SelectionCollection list,ref BaseComponent group)
        {
            group=null;
            // With fewer than two items there is nothing to group, so group stays null and no
            // command is returned.
            if(list.Count<=1) return null;
            BaseComponent parent = list[0].Parent;
            LayerComparer lc=new LayerComparer();
            lc.Owner =parent;

            // Every item is taken to share list[0]'s parent. Sorting by that parent's child order
            // makes the recorded indexes ascending, e.g. items at 5 and 2 become [2,5], and
            // componentList follows the same order.
            list.Sort(lc);
            int [] indexes=new int[list.Count];
            BaseComponent []    componentList=list.ToArray();
            for(int i=0;i<indexes.Length;i++)
            {
                indexes[i]=parent.Components.IndexOf(list[i]);
            }
            group=source.DesignerHost.Group(parent,componentList);

            //建立group的命令
            Cmd_Group g=new Cmd_Group(source.DesignerHost,parent,group,componentList,indexes);

            return g;
        }

        public ICommandEx Ungroup(DesignSurface source,BaseComponent c,ref BaseComponent [] list)
        {
            GroupContainer g=c as GroupContainer;
            if( g==null) return null;

            // The children are copied before the host's Ungroup call, so the array reflects the
            // group as it was.
            list=(BaseComponent[])c.Components.ToArray(typeof(BaseComponent));

            ICommandEx cmd=new Cmd_Ungroup(source.DesignerHost, g.Parent,g);
            source.DesignerHost.Ungroup(g);
            return cmd;
        }


        private class LayerComparer:System.Collections.IComparer
        {
            public BaseComponent Owner;
            public int Compare(object x, object y) 
            {
                if(x==y)return 0;
                int xx=Owner.Components.IndexOf(x);
                int yy=Owner.Components.IndexOf(y);
                if(xx>yy) return 1;
                else if(xx<yy) return -1;
                return 0;
            }

        }
    }
}
