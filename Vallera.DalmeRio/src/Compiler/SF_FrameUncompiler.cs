/*
 * Restores a frame component from its compiled binary record. The base class reads the shared part
 * first. The method then skips a fixed block of Int32 fields, keeping only the back color and
 * visibility. It then branches on the record id to read either a sub-screen frame tail or a dialog
 * frame tail. Every read advances the same stream, so fields must be consumed in exactly the order
 * the compiler wrote them, and version values decide which optional fields are present.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_FrameUncompiler : BaseComponentUncompiler
    {
        public SF_FrameUncompiler() : base(){}

        /// <summary>
        /// Starts every frame as a base screen. The id branch in OnUncompiler may switch it to a
        /// dialog, and ids other than 65 and 21 leave this default in place.
        /// </summary>
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_Frame(ScreenTypes.BaseScreen);
        }

        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // The base reader consumes the common component part first, so the stream sits at the
            // start of the frame-specific fields below.
            base.OnUncompiler(project, c, ds, stream, id);
            // com is used below without a null check, so c must be an SF_Frame.
            SF_Frame com = c as SF_Frame;
            // BinaryReader reads little-endian values from the current position; it is not
            // disposed here, because disposing it would also close the shared stream. The 25 Int32
            // reads that follow take 100 bytes, and only BackColor and Visible are kept, where any
            // nonzero value counts as visible.
            BinaryReader reader = new BinaryReader(stream);
            //RecordLength
            reader.ReadInt32();
            //AutoRefresh
            reader.ReadInt32();
            //TopOffset
            reader.ReadInt32();
            //LeftOffset
            reader.ReadInt32();
            //HorizontalScrollPosition
            reader.ReadInt32();
            //HorizontalScrollRange
            reader.ReadInt32();
            //HorizontalScrollPageSize
            reader.ReadInt32();
            //VerticalScrollPosition
            reader.ReadInt32();
            //VerticalScrollRange
            reader.ReadInt32();
            //VerticalScrollPageSize
            reader.ReadInt32();
            //HelpTipActive
            reader.ReadInt32();
            //Reserved1
            reader.ReadInt32();
            //IgnoreGroup
            reader.ReadInt32();
            //MakeGroup
            reader.ReadInt32();
            //ActionAllChildren
            reader.ReadInt32();
            //FrameType
            reader.ReadInt32();
            //VariableFrameX
            reader.ReadInt32();
            //TouchOnOffSwitch
            reader.ReadInt32();
            //DrawingMode
            reader.ReadInt32();
            //Reserved2
            reader.ReadInt32();
            //BackAlarmColor
            reader.ReadInt32();
            //BackColor
            com.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            //Visible
            com.Visible = Convert.ToBoolean(reader.ReadInt32());
            //BlinkMode
            reader.ReadInt32();
            //Reserved3
            reader.ReadInt32();

            // For any id other than 65 or 21 nothing further is read, so the frame keeps its
            // fixed-header values and creation defaults.
            if (id == 65) // sub-screen frame, the ID SF_FrameCompiler writes
            {
                com.ScreenType = ScreenTypes.BaseScreen;
                //Version
                Int32 version = reader.ReadInt32();
                //FrameID
                com.PageCode = reader.ReadInt32();
                // Enter and Leave macros are present only from version 1001 on, so a version 1000
                // record ends right after the FrameID.
                if (version >= 1001)
                {
                    //进入宏
                    com.PropEventTable.GetEvent("Enter").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
                    //离开宏
                    com.PropEventTable.GetEvent("Leave").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);
                }
            }
            else if (id == 21) // window frame (modal dialog), the ID SF_FrameCompiler writes
            {
                // Dialog records carry caption colors, texts, fonts, title settings and both
                // macros whatever the version.
                com.ScreenType = ScreenTypes.Dialog;
                //Version
                Int32 version = reader.ReadInt32();
                //FrameID
                com.PageCode = reader.ReadInt32();

                //标题背景颜色
                com.Captions.BackColor = DataConvert.IntToColor(reader.ReadInt32());
                //窗口背景色
                com.BackColor = DataConvert.IntToColor(reader.ReadInt32());
                //M,E,C键
                com.TitleButtons = reader.ReadInt32();
                //标题前景色
                com.Captions.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
                
                //Textout[pop,sub]
                UncompilerHelper.ReadMultiText(reader, com.Captions);

                //FontName[label,button,multicaption]
                UncompilerHelper.ReadMultiFont(reader, com.PropFonts);        

                //TitleHeight
                com.TitleHeight = reader.ReadInt32();

                //ShowTitleBar
                com.ShowTitle = Convert.ToBoolean(reader.ReadInt32());

                //EnterMacro[pop,sub]
                com.PropEventTable.GetEvent("Enter").MacroCode= UncompilerHelper.ReadMacroData(reader, ds);

                //LeaveMacro[pop,sub]
                com.PropEventTable.GetEvent("Leave").MacroCode = UncompilerHelper.ReadMacroData(reader, ds);

                // The start position mode exists only from version 1001 on, but the start point is
                // always read, so in a version 1000 record x and y follow the Leave macro
                // directly.
                if (version >= 1001)
                {
                    //起始位置模式                    
                    com.StartPositionMode = reader.ReadInt32();
                }

                //起始点
                int x = reader.ReadInt32();
                int y = reader.ReadInt32();
                com.StartPosition = new Point(x, y);
            }
        }
    }
}
