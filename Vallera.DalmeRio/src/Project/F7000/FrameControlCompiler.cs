/*
 * Writes the frame-control section of the compiled output. It writes the sheet type, the monitor
 * enable flag, the read tag, the clear flag as an Int32, the notify enable flag and the write tag,
 * in that order. This order defines the section's layout, and the tags are written through
 * WriteVarID using the dataset.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project.F7000;
namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// FrameControlCompiler 的摘要描述。
    /// </summary>
    internal class FrameControlCompiler
    {
		private FrameControlCompiler()
		{
			
		}
        public static void Output(DataSet dataset,IProject project, Stream stream)
        {
            FrameControlManager fcm = (FrameControlManager)project.GetManager("FrameControlManager");

			// 步驟10產生莊框監控
			int sheetType =(int) FunctionSheetEnum.FrameControl;
			
			// The writer wraps the stream the caller passed in, so the section is appended
			// wherever that stream is positioned.
			CompileWriter writer = new CompileWriter(stream);

			writer.Write(sheetType);

			// 啟動監控功能
			writer.Write(fcm.FrameStructure.Enable_Monitor);

			// 監控標籤
			writer.WriteVarID(fcm.FrameStructure.ReadTag,dataset);
			
			// 清除旗標
			writer.Write(Convert.ToInt32(fcm.FrameStructure.ClearFlag));

			// 啟動功能
			writer.Write(fcm.FrameStructure.Enable_Notify);

			// 觸發標籤
			writer.WriteVarID(fcm.FrameStructure.WriteTag,dataset);

        }
    }
}
