/*
 * Restores an alarm view component from its compiled binary form. After the base class reads the
 * shared component data, OnUncompiler reads a version number and then the title, font, colour,
 * filter, format and column settings in a fixed order. Some fields are read only for certain
 * versions. The order of reads must match the writer byte for byte, because each value is taken at
 * the current stream position.
 */
using System.IO;
using System.Data;
using System.Drawing;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
        
namespace Vallera.DalmeRio.Compiler
{	
	public class SF_AlarmViewUncompiler : SF_ComponentUncompiler
	{
        private const int _ID = 53;

        public SF_AlarmViewUncompiler()
		{
		}

        /// <summary>
        /// Supplies the empty SF_AlarmView that OnUncompiler later fills; the c it receives is
        /// expected to be this type, since the cast result is used without a null check.
        /// </summary>
        override protected BaseComponent OnCreateComponent()
        {
            return new SF_AlarmView();
        }


        override protected void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // The base call consumes the common component data first, so the stream is positioned
            // at the alarm-view block when the reads below start.
            base.OnUncompiler(project, c, ds, stream, id);

            SF_AlarmView sv = c as SF_AlarmView;

            BinaryReader br = new BinaryReader(stream);

            // Format version of this block, which selects the branches below; for example 1001
            // reads the reserved int and the single font, 1002 takes the multi-font path, and 1004
            // or later also reads the group fields.
            int iver = br.ReadInt32();
            if (iver >= 1001)
                br.ReadInt32();		// reserved

            sv.PropTitleText._propBrush.FillStyle= br.ReadInt32();
            sv.PropTitleText._propBrush.ForeColor= DataConvert.IntToColor( br.ReadInt32());
            sv.PropTitleText._propBrush.BackColor= DataConvert.IntToColor( br.ReadInt32());

            sv.PropTitleText._foreColor= DataConvert.IntToColor( br.ReadInt32());

            // Version 1001 and older store one font (name, size, style) that is applied to every
            // font slot; newer versions store a per-slot font list.
            if (iver <= 1001)
            {
                string fontName = StringProcess.ReadString(br);
                float emSize = br.ReadSingle();
                FontStyle style = DataConvert.IntToFontStyle(br.ReadInt32());
                sv.PropViewContent.Fonts.SetAllFont(new Font(fontName, emSize, style));
            }
            else
                UncompilerHelper.ReadMultiFont(br, sv.PropViewContent.Fonts);

            sv.PropViewContent.TextBrush.FillStyle = br.ReadInt32();
            sv.PropViewContent.TextBrush.ForeColor = DataConvert.IntToColor(br.ReadInt32());
            sv.PropViewContent.TextBrush.BackColor = DataConvert.IntToColor(br.ReadInt32());
            sv.PropViewContent.SelectForeColor = DataConvert.IntToColor(br.ReadInt32());
            sv.PropViewContent.SelectBackColor= DataConvert.IntToColor(br.ReadInt32());
            for (int i=0;i<3;i++)
                sv.PropViewContent.ForeColor[i] = DataConvert.IntToColor(br.ReadInt32());
            // The value is read and discarded only to advance the stream past it so the following
            // fields stay aligned.
            br.ReadInt32();
            sv.PropViewContent.LineColor = DataConvert.IntToColor(br.ReadInt32());
            sv.PropViewContent.LineStyle = (LineStyle)br.ReadInt32();

            sv.PropViewContent.Filter = (AlarmDataFilter)br.ReadInt32();
            if (iver >= 1004)
            {
                sv.PropViewContent.GroupFilter = br.ReadInt32();
                sv.PropViewContent.GroupConstant = br.ReadUInt32();
                // The stored value is an integer reference, resolved to a tag Guid through the
                // DataSet passed in.
                sv.PropViewContent.GroupTag = GetTagGuid( br.ReadInt32(), ds);
            }
            sv.PropViewContent.DateFormat= br.ReadInt32();
            sv.PropViewContent.TimeFormat = br.ReadInt32();		

            // read fields
            int count = br.ReadInt32();
            // Existing fields are cleared so the loaded list replaces the defaults instead of
            // being appended to them.
            sv.PropFields.Clear();
            for (int i=0;i<count;i++)
            {
                Prop_Field pf = new Prop_Field();
                pf.Width = br.ReadInt32();
                pf.FieldType = (FieldType)br.ReadInt32();
                // Number of text strings stored for this field, each written into the next slot of
                // pf.Text.Text in order.
                int fc = br.ReadInt32();
                for (int j=0;j<fc;j++)
                    pf.Text.Text[j] = StringProcess.ReadString(br);
                sv.PropFields.Add(pf);
            }                    
        }
	}
}
