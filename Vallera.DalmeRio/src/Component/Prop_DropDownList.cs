/*
 * Holds drop-down list display settings, a row count and three colors with defaults. It persists
 * them as a 2000 marker followed by the count and the colors.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;


namespace Vallera.DalmeRio.Component
{
    [Serializable]
    public class Prop_DropDownList : IPersistentObject 
    {
        public int ListCount = 5;                                        //串行模式列表行数
        public Color ListBackColor = Color.Black;                       //列表框背景色
        public Color SelectBackColor = Color.Black;                     //选择框背景色
        public Color SelectForeColor = Color.White;                     //选择框前景色

        #region IPersistentObject 成员

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The marker is read and discarded without a check, so loading depends only on the
            // field order matching SaveToStream.
            reader.ReadInt32();
            ListCount = reader.ReadInt32();
            ListBackColor = reader.ReadColor();
            SelectBackColor = reader.ReadColor();
            SelectForeColor = reader.ReadColor();
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Writes the marker first, then the fields in the exact order LoadFromStream reads
            // them.
            writer.Write(2000);
            writer.Write(ListCount);
            writer.Write(ListBackColor);
            writer.Write(SelectBackColor);
            writer.Write(SelectForeColor);
        }

        #endregion
    }
}
