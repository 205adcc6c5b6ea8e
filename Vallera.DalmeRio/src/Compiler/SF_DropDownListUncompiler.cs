/*
 * Rebuilds a drop-down list component from its binary record. OnCreateComponent supplies an empty
 * SF_DropDownList, and OnUncompiler lets the base class read the shared part first. It then reads
 * a version, three tag indices resolved through the data set, the list colors, the fonts and a
 * state table. The version decides the layout: 1000 stores one font for all parts while later
 * versions store a multi-font block, and from 1001 on each state item carries two extra integers.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
namespace Vallera.DalmeRio.Compiler
{
    public class SF_DropDownListUncompiler:SF_ComponentUncompiler
    {
    public SF_DropDownListUncompiler()
		{
		}

        protected override BaseComponent OnCreateComponent()
        {
            return new SF_DropDownList();
        }

        protected override void OnUncompiler(IProject project,BaseComponent c,DataSet ds, Stream stream,int id)
        {
            base.OnUncompiler(project,c, ds, stream,id);
            SF_DropDownList daClass = c as SF_DropDownList;
            BinaryReader r=new BinaryReader(stream);
            int version=r.ReadInt32();
            // Each tag is stored as an index, and GetTagGuid and GetTagName look it up in ds to
            // restore both the ID and the name. The write, read and notice tags come in that fixed
            // order.
            int nTag = r.ReadInt32();
            daClass.PropWriteTag.ID = GetTagGuid(nTag, ds);
            daClass.PropWriteTag.Name = GetTagName(nTag, ds);
            nTag = r.ReadInt32();
            daClass.PropReadTag.ID = GetTagGuid(nTag, ds);
            daClass.PropReadTag.Name = GetTagName(nTag, ds);
            nTag = r.ReadInt32();
            daClass.PropNoticeTag.ID = GetTagGuid(nTag, ds);
            daClass.PropNoticeTag.Name = GetTagName(nTag, ds);
            daClass.PropDropDownList.ListCount = r.ReadInt32();
            daClass.PropDropDownList.ListBackColor =DataConvert.IntToColor( r.ReadInt32());
            daClass.PropDropDownList.SelectBackColor =DataConvert.IntToColor( r.ReadInt32());
            daClass.PropDropDownList.SelectForeColor =DataConvert.IntToColor( r.ReadInt32());
            if (version == 1000)
            {
                string sFont = StringProcess.ReadString(r);
                float size=r.ReadSingle();
                System.Drawing.FontStyle fontStyle =
                    DataConvert.IntToFontStyle(r.ReadInt32());
                daClass.PropFonts.SetAllFont(new System.Drawing.Font(sFont, size, fontStyle));
            }
            else
            {
                UncompilerHelper.ReadMultiFont(r, daClass.PropFonts);
                
            }

            daClass.PropState.StateFormat = (Vallera.DalmeRio.Property.
                StateFormats)r.ReadInt32();
            // States are cleared first, so the list holds only what the record contains; a count
            // of zero leaves it empty.
            daClass.PropState.States.Clear();
            int nCount = r.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 si =
                    new Vallera.DalmeRio.Property.Prop_StateItem_2();
                si.MinValue = r.ReadUInt32();
                si.MaxValue = r.ReadUInt32();
                // Each string is stored at index j of si.Text.Text, so the text count in the
                // record must fit that array.
                int nTextCount = r.ReadInt32();
                for (int j = 0; j < nTextCount; j++)
                {
                    si.Text.Text[j] = StringProcess.ReadString(r);
                }
                si.Text.ForeColor =DataConvert.IntToColor( r.ReadInt32());
                si.Text.BackColor = DataConvert.IntToColor(r.ReadInt32());
                si.Text.BackTransparent = System.Convert.
                        ToBoolean(r.ReadInt32());
                if (version >= 1001)
                {
                    // These two values are read only to keep the stream position in step with the
                    // next item, and they are discarded.
                    r.ReadInt32();
                    r.ReadInt32();
                }
                daClass.PropState.States.Add(si);
            }
        }
    }
}
