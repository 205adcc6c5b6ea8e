/*
 * Rebuilds a filled-polygon component from compiled binary data and checks such components in a
 * project. The uncompiler reads pen and brush settings, then the point list. It turns each point
 * into a fraction of the component size and back into pixels, and reads size-offset tag settings
 * only for newer data. The checker finds the output pad through the workbench service and reports
 * a type mismatch there before handing off to the base check.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Compiler
{
	#region SF_FillPolygonUncompiler
	/// <summary>
	/// 多邊形填滿動作元件反編譯專案使用。
	/// </summary>
	public class SF_FillPolygonUncompiler : SF_ComponentUncompiler
	{
		private const int _Version = 1100;
		private const int _ID = 38;

		/// <summary>
		/// 多邊形填滿動作元件專屬反編譯器，負責處理 SF_FillPolygonUncompiler 資料。
		/// </summary>
		public SF_FillPolygonUncompiler() {}

		/// <summary>
		/// 輸出多邊形填滿動作元件。
		/// </summary>
		/// <returns>一個 BaseComponent 繼承物件</returns>
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_FillPolygon();
		}

		/// <summary>
		/// 執行 SF_FillPolygonUncompiler 反編譯。
		/// </summary>
		/// <param name="project">執行編譯的專案。</param>
		/// <param name="c">待反編譯的物件來源。</param>
		/// <param name="ds">資源集合。</param>
		/// <param name="stream">資料串流。</param>
		/// <param name="id">元件識別碼。</param>
		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler(project, c, ds, stream, id);
			// c must be an SF_FillPolygon; otherwise the as-cast yields null and the first
			// property assignment throws NullReferenceException.
			SF_FillPolygon fillPolygon = c as SF_FillPolygon;
			BinaryReader reader = new BinaryReader(stream);
			//讀取版本。
			int _componentversion = reader.ReadInt32();
			//將「筆的顏色」反編譯出來
			fillPolygon.PropPen.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			//將「筆的背景色」反編譯出來
			fillPolygon.PropPen.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			//將「筆的樣式」反編譯出來
			fillPolygon.PropPen.Style = (PenStyle)reader.ReadInt32();
			//將「筆的寬度」反編譯出來
			fillPolygon.PropPen.Width = reader.ReadInt32();
			//將「填滿的前景色」反編譯出來
			fillPolygon.PropBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			//將「填滿的背景色」反編譯出來
			fillPolygon.PropBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			//將「填滿樣式」反編譯出來
			fillPolygon.PropBrush.FillStyle = reader.ReadInt32();
			// The point count comes next; each point then takes two ints, X then Y.
			int _cnt = reader.ReadInt32();
			// Both lists are cleared so that the points read here replace any existing ones
			// instead of being appended.
			fillPolygon.Points.Clear();
			fillPolygon.VectorPoints.Clear();
			for (int i = 0; i < _cnt; i++)
			{
				Point p = new Point(0);
				p.X = reader.ReadInt32();
				p.Y = reader.ReadInt32();

				PointF vectorPoint = new PointF();
				if ( _componentversion == 1000)
				{
					vectorPoint.X = ( p.X - c.Left ) / (float) c.Width;
					vectorPoint.Y = ( p.Y - c.Top ) / (float) c.Height;
				}
				else
				{
					// In other versions the points are already relative to the component, so only
					// the division by size applies.
					vectorPoint.X = p.X / (float) c.Width;
					vectorPoint.Y = p.Y / (float) c.Height;
				}
				
				// The pixel point is rebuilt from the fraction and truncated toward zero, which
				// keeps Points and VectorPoints in step.
				p.X = (int) ( c.Width * vectorPoint.X);
				p.Y = (int) ( c.Height * vectorPoint.Y);
				fillPolygon.VectorPoints.Add(vectorPoint);
				fillPolygon.Points.Add(p);
			}
			// Size-offset data is read only from version 1101 on; for older data these properties
			// keep their current values.
			if ( _componentversion >= 1101)
			{
				fillPolygon.PropSizeOffset.H_IsUse = Convert.ToBoolean(reader.ReadInt32());
				int guidIndex = reader.ReadInt32();
				// The stored integer index is mapped back to a tag GUID through ds.
				fillPolygon.PropSizeOffset.H_VarTag.ID = GetTagGuid(guidIndex, ds);
				fillPolygon.PropSizeOffset.V_IsUse = Convert.ToBoolean(reader.ReadInt32());
				guidIndex = reader.ReadInt32();
				fillPolygon.PropSizeOffset.V_VarTag.ID = GetTagGuid(guidIndex, ds);
			}

		}
	}
	#endregion

	#region SF_FillPolygonChecked
	/// <summary>
	/// 多邊形填滿動作元件專案檢查程式使用。
	/// </summary>
	public class SF_FillPolygonChecked : SF_ComponentChecked
	{
		private Service.WorkbenchService _ws;
		private UI.IOutputPad _outputPad;
		private SF_FillPolygon _component;

		/// <summary>
		/// 多邊形填滿動作元件專屬專案檢查程式，負責處理 SF_FillPolygonChecked 資料。
		/// </summary>
		public SF_FillPolygonChecked() {}

		/// <summary>
		/// 執行專案檢查自動化作業。
		/// </summary>
		/// <param name="project">要執行檢查的專案。</param>
		/// <param name="source">該檢查的來源物件。</param>
		/// <returns>若為 true 表示專案檢查通過。</returns>
		public override bool Checked(IProject project, BaseComponent source)
		{
			bool bSuccess = true;
			// The output pad is looked up again on every call and kept in fields.
			_ws = (Service.WorkbenchService) Service.ServiceManager.GetService("WorkbenchService");
			_outputPad = ( IOutputPad ) _ws.PadViewManager.FindViewByID("OutputPad");

			//檢查來源物件
			_component = source as SF_FillPolygon;
			// A wrong type is reported and returns false at once, without running the base checks.
			if(_component == null)
			{
				_outputPad.Message(new ComponentErrorMessage("物件型態不符!", project, source.GetScreen(), source));
				return false;
			}

			//檢查物件設定
			if(!base.Checked(project, source))
				bSuccess = false;

			return bSuccess;
		}
	}
	#endregion
}
