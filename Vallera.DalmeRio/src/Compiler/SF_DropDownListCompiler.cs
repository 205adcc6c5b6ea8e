/*
 * Serializes a drop-down list component into the compiled binary stream. The base compiler writes
 * the common component data first, then this component's fields follow in a fixed order that a
 * reader must consume in the same sequence. The per-state block repeats once for each state item,
 * so its length depends on the number of states and their text lines.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Compiler
{
	#region SF_DropDownListCompiler
	/// <summary>
	/// 下拉選單編譯器。
	/// </summary>
	public class SF_DropDownListCompiler : SF_ComponentCompiler
	{
		private const int _Version = 1001;
		private const int _ID = 71;

		/// <summary>
		/// 下拉選單編譯器。
		/// </summary>
		public SF_DropDownListCompiler()
		{
		}

		/// <summary>
		/// 指定編譯物件類別代號。
		/// </summary>
		/// <param name="c">BaseComponent 的物件</param>
		/// <returns>類別代號</returns>
		public override int GetObjectID(BaseComponent c)
		{
			// Every drop-down list gets the same type code, 71, whatever its settings.
			return _ID;
		}

		/// <summary>
		/// 執行「下拉選單」編譯設計。
		/// </summary>
		/// <param name="c">繪圖物件</param>
		/// <param name="resData">Resource 資料來源</param>
		/// <param name="stream">編譯資料流</param>
		public override void Compiler(BaseComponent c, DataSet resData , Stream stream)
		{
			base.Compiler(c, resData , stream);
			// The cast throws InvalidCastException if c is not an SF_DropDownList, so only that
			// type may be passed here.
			SF_DropDownList dropDownList = (SF_DropDownList) c;
			BinaryWriter br = new BinaryWriter(stream);
			br.Write(_Version);										//13：版本號
			// Tag GUIDs are turned into integer indices through resData, so the compiled form
			// refers to tags by number.
			br.Write(DataConvert.VarGuidToInt(dropDownList.PropWriteTag.ID , resData));	//7：寫入物件
			br.Write(DataConvert.VarGuidToInt(dropDownList.PropReadTag.ID , resData));		//8：讀取物件
			br.Write(DataConvert.VarGuidToInt(dropDownList.PropNoticeTag.ID , resData));	//9：通知物件
			br.Write(dropDownList.PropDropDownList.ListCount);					//15：列表數量
			br.Write(DataConvert.ColorToInt(dropDownList.PropDropDownList.ListBackColor));//16：列表背景色
			br.Write(DataConvert.ColorToInt(dropDownList.PropDropDownList.SelectBackColor));//17：選取的背景色
			br.Write(DataConvert.ColorToInt(dropDownList.PropDropDownList.SelectForeColor));//18：選取的文字色
			CompilerHelper.WriterMultiFont(br , resData , dropDownList.PropFonts); //2~5：字型輸出
			br.Write((int)dropDownList.PropState.StateFormat);					//6：狀態設定
			br.Write(dropDownList.PropState.States.Count);						//11：有幾個狀態
			// Each state writes 8 ints plus one string per text line: min, max, line count, the
			// lines, two colors, a transparency flag and two zeros. For example, a two-line state
			// writes 8 ints and 2 strings.
			foreach(Prop_StateItem_2 item in dropDownList.PropState.States)
			{
				br.Write(item.MinValue);							//12：狀態最小值
				br.Write(item.MaxValue);							//12：狀態最大值
				br.Write(item.Text.Text.Length);					//14：文字行數
				foreach(string str in item.Text.Text)				//21：顯示文字
				{
					StringProcess.WriteString( br , str );
				}
				br.Write(DataConvert.ColorToInt(item.Text.ForeColor));//17：文字色
				br.Write(DataConvert.ColorToInt(item.Text.BackColor));//17：背景色
				// Convert.ToInt32 on a bool gives 1 for true and 0 for false.
				br.Write(Convert.ToInt32(item.Text.BackTransparent));//19：背景是否透明
				br.Write(0);										//5：固定字型(不用)
				br.Write(0);										//8：字型編號(不用)
			}

		}
	}
	#endregion
}
