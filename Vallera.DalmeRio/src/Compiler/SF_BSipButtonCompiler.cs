/*
 * Serializes an SF_BSipButton into the stream as a fixed sequence of untagged values, written
 * after the base component data. The sequence is: version, surface colors for three states, the
 * Off and On text entries, the Off and On picture entries, fonts, shadow, trigger mode, authority
 * and one macro. Because no value carries a tag, the order and count of the Write calls are the
 * format itself, and anything reading the stream must take the values in the same order. The macro
 * step first sets the component's MouseDown macro text to a fixed command chosen by
 * PropSipButton.comm and then writes it, so compiling also changes the component.
 */
using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_BSipButtonCompiler : SF_ComponentCompiler
	{
        /// <summary>
        /// Written as the first value after the base component data, so it marks which layout of
        /// the values below follows.
        /// </summary>
        private const int _Version = 1010;                 // 版本編號 3.4.0
		private const int _ID = 97;

		/// <summary>
		/// Returns 97 for any component passed in; the argument is not examined.
		/// </summary>
		public override int GetObjectID(BaseComponent c)
		{
			return _ID;
		}

		/// <summary>
		/// c must be an SF_BSipButton, since the direct cast throws InvalidCastException for any
		/// other type; the writer appends to the caller's stream and does not close it.
		/// </summary>
		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			SF_BSipButton component = (SF_BSipButton) c;	// typecast 成想要的元件, 讀取 Property 較方便
       // Base data must come first, because everything below is appended right after whatever the
       // base compiler wrote to the same stream.
       base.Compiler(c, resData, stream);
            // BinaryWriter writes each int as four little-endian bytes at the stream's current
            // position.
            BinaryWriter cw = new BinaryWriter(stream);					// SF Binary 檔檔寫入器

            // Write 版本
            cw.Write(_Version);													

			// Write 表面
            cw.Write(component.PropSurface.SurfaceType);
            // This count must match the two loops below, each writing indexes 0 to 2, so OffColor
            // and OnColor each need at least three entries.
            cw.Write(3);  // 狀態有 3 個 (Off, On, Disable)
            for (int i = 0; i < 3; i++)
                cw.Write(Vallera.DalmeRio.DataConvert.ColorToInt(component.PropSurface.OffColor[i]));
            for (int i = 0; i < 3; i++)
                cw.Write(Vallera.DalmeRio.DataConvert.ColorToInt(component.PropSurface.OnColor[i]));
            // The same PropFonts.Align value is written again at the end of each text entry below.
            cw.Write(Vallera.DalmeRio.DataConvert.AlignToInt(component.PropFonts.Align));

            // 寫入文字資訊
            DataTable table = resData.Tables["LanguageTable"];

            // The Off entry and then the On entry written below are the two texts declared by
            // these header values.
            cw.Write(1);                // 1個訊號(On/Off)
            cw.Write(2);                // 每個訊號2種文字(多語系文字內容)
            cw.Write(0);               // 使用第0個文字池(Static)
            cw.Write(0);                // 每個訊號的起始文字ID

            //---------------------------------
            // 關閉時文字
            //---------------------------------
            // Write多語文字
            CompilerHelper.WriterMultiText(cw, resData, component.PropOffText);

            // Write 前景和背景顏色
            cw.Write(Vallera.DalmeRio.DataConvert.ColorToInt(component.PropOffText.ForeColor));
            cw.Write(Vallera.DalmeRio.DataConvert.ColorToInt(component.PropOffText.BackColor));
            // The boolean is stored as a full int, 1 for true and 0 for false, as are the other
            // flags in this method.
            cw.Write(Convert.ToInt32(component.PropOffText.BackTransparent));
            cw.Write(0);
            cw.Write(Vallera.DalmeRio.DataConvert.AlignToInt(component.PropFonts.Align));     // 對齊

            //---------------------------------
            // 開啟時文字
            //---------------------------------
            cw.Write(1);
            // This value and the 1 before it come before the On text entry only, not the Off one;
            // the picture section repeats the same pattern.
            cw.Write(1);

            // Write多語文字
            CompilerHelper.WriterMultiText(cw, resData, component.PropOnText);
            // Write 前景和背景顏色
            cw.Write(Vallera.DalmeRio.DataConvert.ColorToInt(component.PropOnText.ForeColor));
            cw.Write(Vallera.DalmeRio.DataConvert.ColorToInt(component.PropOnText.BackColor));
            cw.Write(Convert.ToInt32(component.PropOnText.BackTransparent));
            cw.Write(0);
            cw.Write(Vallera.DalmeRio.DataConvert.AlignToInt(component.PropFonts.Align));     // 對齊



            //-------------------------------------
            // Write 圖片資訊
            // --------------------------------------
            cw.Write(1);                // 1個訊號(On/Off)
            // Declares the two picture entries that follow, Off first and then On.
            cw.Write(2);                // 每個訊號2張圖(的結構與多語系文字類同)
            cw.Write(0);                // 使用第0個影像池(Static)
            cw.Write(0);                // 每個訊號的起始影像ID
            cw.Write(1);               // 1張圖
            // What gets stored is whatever int AddImage returns for the component, the Off ImageID
            // and the resource data, not necessarily the ImageID itself.
            cw.Write(CompilerHelper.AddImage(component, component.PropOffPicture.ImageID, resData));
            cw.Write((int)component.PropOffPicture.SizeMode);
            cw.Write(Convert.ToInt32(component.PropOffPicture.UseTransparent));
            // The transparent color passes through ColorConvert with the component's ColorType
            // before it is packed, so the stored value can differ from the color set in the
            // designer.
            Color color = Vallera.DalmeRio.ImageProcess.ColorConvert(component.PropOffPicture.TransparentColor, component.ColorType );
            cw.Write(Vallera.DalmeRio.DataConvert.ColorToInt(color));
            cw.Write(0);
            // Picture alignment is fixed at MiddleCenter, independent of the PropFonts.Align used
            // for the text.
            cw.Write(Vallera.DalmeRio.DataConvert.AlignToInt(ContentAlignment.MiddleCenter));  //圖片綁定開關元件的位置

            // These are the same two leading 1 values that precede the On text entry, followed by
            // the image count 1.
            cw.Write(1);
            cw.Write(1);
            cw.Write(1);               // 1張圖
            // The On picture entry mirrors the Off one field for field, including the ColorType
            // conversion of its transparent color.
            cw.Write(CompilerHelper.AddImage(component, component.PropOnPicture.ImageID, resData));
            cw.Write((int)component.PropOnPicture.SizeMode);
            cw.Write(Convert.ToInt32(component.PropOnPicture.UseTransparent));
            color = Vallera.DalmeRio.ImageProcess.ColorConvert(component.PropOnPicture.TransparentColor, component.ColorType);
            cw.Write(Vallera.DalmeRio.DataConvert.ColorToInt(color));
            cw.Write(0);
            cw.Write(Vallera.DalmeRio.DataConvert.AlignToInt(ContentAlignment.MiddleCenter));  //圖片綁定開關元件的位置


            // Write 多語言字型資訊
            CompilerHelper.WriterMultiFont(cw, resData, component.PropFonts);
            // 陰影屬性
            cw.Write(Convert.ToInt32(component.PropShadow.IsUse));
            // The shadow enable flag goes first as 0 or 1, then its packed color and the X and Y
            // offsets.
            cw.Write(Vallera.DalmeRio.DataConvert.ColorToInt(component.PropShadow.ShadowColor));
            cw.Write(component.PropShadow.Offset_X);
            cw.Write(component.PropShadow.Offset_Y);

            // Write 輔助資訊
            cw.Write(3);                      // 觸發模式

            // 訊號所屬權限
            cw.Write(component.PropAuthority);    // 儲存元件權限值

            //------------------------------------
            // 編譯元件的巨集
            //------------------------------------
            cw.Write(1);                      // 巨集個數

            // SF_BSipButton
            cw.Write(component.PropSipButton.comm);
            // After comm is written, it selects one fixed macro string: 0 to 9 press the digit
            // keys, 10 answers, 11 rejects, 12 calls the call center, and 13 and 14 press
            // KEY_CLEAR and KEY_RETURN. For any other value no case runs, so the MouseDown macro
            // is neither changed nor written.
            switch (component.PropSipButton.comm)
            {
                // 0
                case 0:
                    // Assigning MacroCode changes the component itself, so after compiling, its
                    // MouseDown macro shows this command. The next line reads the text back and
                    // passes it to WriterMacroData with resData. GetEvent("MouseDown") must return
                    // an event here.
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_0)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 1
                case 1:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_1)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 2
                case 2:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_2)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 3
                case 3:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_3)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 4
                case 4:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_4)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 5
                case 5:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_5)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 6
                case 6:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_6)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 7
                case 7:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_7)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 8
                case 8:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_8)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 9
                case 9:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_9)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 對方接聽
                case 10:
                    // Cases 10 to 12 use CALL in capitals and call Answer, Reject and CallCenter
                    // rather than PressButton; the text is written exactly as it is set.
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "CALL Command.SIP.Answer()";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 對方掛機
                case 11:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "CALL Command.SIP.Reject()";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 撥號客服人員
                case 12:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "CALL Command.SIP.CallCenter()";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 告级
                case 13:
                    // Cases 13 and 14 go through PressButton like the digits, with KEY_CLEAR and
                    // KEY_RETURN as the keys.
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_CLEAR)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;

                // 重播
                case 14:
                    component.PropEventTable.GetEvent("MouseDown").MacroCode = "Call Command.SIP.PressButton(KEY_RETURN)";
                    CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, cw, resData);
                    break;
            }
        }
	}
}
