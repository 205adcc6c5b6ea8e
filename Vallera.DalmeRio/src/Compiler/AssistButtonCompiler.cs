/*
 * Writes the assist button setup as binary records, one per device button: the button ID, a
 * length-prefixed block with the virtual key, the global action set and one action set per screen.
 * WriteAction writes the enable flag as 0 or 1, the MouseDown and MouseUp macros, then each
 * function's ID followed by that function's own compiled output. Each block's length is written
 * into a zero placeholder afterwards, so the stream must support seeking.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// 辅助按钮编译控制类
    /// </summary>
    static class AssistButtonCompiler
    {
        /// <summary>
        /// 编译数据写入
        /// </summary>
        private static void WriteAction(DataSet dataset, IProject project, CompileWriter writer, AssistButton button)
        {
            writer.Write(1000);
            writer.Write(Convert.ToInt32(button.Enable));
            string code = button.Events.GetEvent("MouseDown").MacroCode;
            writer.WriteMacro(dataset, code);
            code = button.Events.GetEvent("MouseUp").MacroCode;
            writer.WriteMacro(dataset, code);
            writer.Write(button.Functions.Count);
            foreach (FunctionBase function in button.Functions)
            {
                writer.Write(function.ID);
                // The function writes straight to the underlying stream, so its output directly
                // follows its ID.
                function.Compiler(project, dataset, writer.BaseStream);
            }
        }

        /// <summary>
        /// 输出数据
        /// </summary>
        public static void Output(DataSet dataset, IProject project, Stream stream)
        {
            int length = 0;
            long pos = 0;
            CompileWriter writer = new CompileWriter(stream);
            HmiDevice device = project.HmiDevice;
            AssistButtonManager buttonManager = (AssistButtonManager)(object)project.GetManager("AssistButtonManager");
            HmiButton[] buttons = device.Buttons;
            AssistButton button = null;

            writer.Write(1000);
            writer.Write(buttons.Length);

            foreach (HmiButton hmiButton in buttons)
            {
                writer.Write(hmiButton.ID);
                // Remembers where the zero length placeholder goes so it can be overwritten once
                // the block size is known.
                pos = writer.BaseStream.Position;
                writer.Write(0);
                writer.Write(1000);
                writer.Write(1000);
                writer.Write(hmiButton.VirtualKey);
                button = buttonManager.GetGlobalButton(hmiButton.ID);

                //写入总控配置
                WriteAction(dataset, project, writer, button);

                //写入编辑中的配置
                writer.Write(((CollectionBase)project.Screens).Count);
                foreach (BaseScreen screen in (CollectionBase)project.Screens)
                {
                    AssistButton screenButton = buttonManager.GetButton(screen.PageCode, hmiButton.ID);
                    writer.Write(screen.PageCode);
                    WriteAction(dataset, project, writer, screenButton);
                }

                // The 4-byte placeholder is not counted: with pos 100 and the end at 144, the
                // length is 40.
                length = (int)(writer.BaseStream.Position - pos - 4);
                writer.BaseStream.Position = pos;
                writer.Write(length);
                // Returns to the end so the next button's record is appended rather than
                // overwriting this block.
                writer.Seek(0, SeekOrigin.End);
            }
        }
    }
}
