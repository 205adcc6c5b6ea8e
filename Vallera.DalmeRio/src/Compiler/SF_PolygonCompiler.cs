/*
 * Serializes an SF_Polygon component into a binary stream, appending its own fields after the base
 * compiler's output. The fields are written as ints in a fixed order: version, pen colors, style
 * and width, point count with X/Y pairs, then two offset blocks. Each offset block is a use flag
 * and a variable index resolved through resData, and changing any write order changes the layout
 * of the output.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;


namespace Vallera.DalmeRio.Compiler 
{
	/// <summary>
	/// SF_Polygon 的編譯器
	/// </summary>
	public class SF_PolygonCompiler : SF_ComponentCompiler
	{
		/// <summary>
		/// Written as the first int after the base component data.
		/// </summary>
		const int _Version = 1101;
		const int _ID = 37;

		#region Constructors
		public SF_PolygonCompiler()
		{
		}
		#endregion

		#region 取得物件ID
		/// <summary>
		/// 取得物件ID
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override int GetObjectID(BaseComponent c)
		{
			return _ID;
		}
		#endregion

		#region 編譯函式
		/// <summary>
		/// SF_Polygon 的編譯函式
		/// </summary>
		/// <param name="c"> 物件 </param>
		/// <param name="resData"></param>
		/// <param name="stream"></param>
		public override void Compiler(BaseComponent c, DataSet resData, System.IO.Stream stream)
		{
			SF_Polygon cmp = (SF_Polygon)c;

			// Base data is written before any polygon field, so everything below follows it in the
			// stream.
			base.Compiler(c, resData, stream);

			// The writer is neither flushed nor disposed here; disposing a BinaryWriter would also
			// close the caller's stream.
			BinaryWriter w = new BinaryWriter(stream);


			w.Write(_Version);

			//外觀屬性
			w.Write(DataConvert.ColorToInt(cmp.PropPen.ForeColor));
			w.Write(DataConvert.ColorToInt(cmp.PropPen.BackColor));
			w.Write((int)cmp.PropPen.Style);
			w.Write(cmp.PropPen.Width);
			
			//位置設定
			w.Write(cmp.Points.Count);
			// Each point adds two ints, X then Y; three points add 24 bytes after the 4-byte
			// count, 28 in all.
			foreach (Point item in cmp.Points)
			{
				w.Write(item.X);
				w.Write(item.Y);
			}
            
			//寬度 Offset 設定
			w.Write(Convert.ToInt32(cmp.PropSizeOffset.H_IsUse));
			w.Write(DataConvert.VarGuidToInt(cmp.PropSizeOffset.H_VarTag.ID, resData));

			w.Write(Convert.ToInt32(cmp.PropSizeOffset.V_IsUse));
			w.Write(DataConvert.VarGuidToInt(cmp.PropSizeOffset.V_VarTag.ID, resData));

		}
		#endregion
	}
}
