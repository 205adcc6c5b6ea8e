/*
 * Compiles a fill-polygon component into a binary stream. After the base compiler's output, it
 * writes a version number, then the pen (colors, style, width) and the brush (colors, fill style).
 * Next come the point count and each point's X and Y. Last are the horizontal and vertical
 * size-offset flags, each followed by its variable index resolved through resData.
 */
using System;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Component;
using System.Data;

namespace Vallera.DalmeRio.Compiler 
{
	public class SF_FillPolygonCompiler : SF_ComponentCompiler 
	{
		#region==Variablee&Consts==================================

		const int _Version = 1101;	
		/// <summary>
		/// Returned by GetObjectID for every component, whatever is passed in.
		/// </summary>
		const int _ID = 0x26;//38

		#endregion

		public SF_FillPolygonCompiler() {}


		#region==Override Method===================================

		public override int GetObjectID(BaseComponent c)
		{
			return _ID;
		}
		/// <summary>
		/// 編譯
		/// </summary>
		/// <param name="c"></param>
		public override void Compiler(BaseComponent c, System.Data.DataSet resData, System.IO.Stream stream)
		{
			SF_FillPolygon sfPath = (SF_FillPolygon)c;
			// Runs first, so the base record comes before the version field in the stream.
			base.Compiler(c, resData, stream);

			BinaryWriter writer = new BinaryWriter(stream);

			//pen
			writer.Write(_Version);  // 版本
			writer.Write(DataConvert.ColorToInt(sfPath.PropPen.ForeColor));
			writer.Write(DataConvert.ColorToInt(sfPath.PropPen.BackColor));
			writer.Write((int)sfPath.PropPen.Style);
			writer.Write(sfPath.PropPen.Width);

			//brush
			writer.Write(DataConvert.ColorToInt(sfPath.PropBrush.ForeColor));
			writer.Write(DataConvert.ColorToInt(sfPath.PropBrush.BackColor));
			writer.Write(sfPath.PropBrush.FillStyle);

			//path
			writer.Write(sfPath.Points.Count);
			// The count is written first so a reader knows how many X/Y int pairs follow.
			foreach(Point p in sfPath.Points)
			{
				writer.Write(p.X);
				writer.Write(p.Y);
			}
			//Size For offsets

			writer.Write(Convert.ToInt32(sfPath.PropSizeOffset.H_IsUse));
			// The variable's Guid is stored as an int looked up in resData.
			writer.Write(DataConvert.VarGuidToInt(sfPath.PropSizeOffset.H_VarTag.ID,resData));
			writer.Write(Convert.ToInt32(sfPath.PropSizeOffset.V_IsUse));
			writer.Write(DataConvert.VarGuidToInt(sfPath.PropSizeOffset.V_VarTag.ID,resData));						
			
		}
		#endregion

	}
}
