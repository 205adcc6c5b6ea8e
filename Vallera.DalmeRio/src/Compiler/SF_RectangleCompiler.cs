/*
 * Writes a rectangle component's settings to a binary stream after the base component data. The
 * order is a version number, then the pen, brush, rectangle shape and size, and finally two
 * size-offset flags, each followed by the index of its variable. Variable references are turned
 * into integers by looking their IDs up in resData.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio;


namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_RectangleCompiler 的摘要描述。
	/// </summary>
	public class SF_RectangleCompiler : SF_ComponentCompiler
	{
		/// <summary>
		/// Version number written first in this component's block, right after the base data.
		/// </summary>
		const int _Version = 1001;
		/// <summary>
		/// Object ID returned for every rectangle, whatever component is passed.
		/// </summary>
		const int _ID = 32;
		public SF_RectangleCompiler()
		{
		}
		public override int GetObjectID(Vallera.DalmeRio.Component.BaseComponent c)
		{
			return _ID;
		}
		public override void Compiler(Vallera.DalmeRio.Component.BaseComponent c , DataSet resData , Stream stream)
		{
			// The base data goes to the stream first, so the rectangle fields follow it, and a
			// reader must read them in exactly this order.
			base.Compiler(c, resData, stream);
			Vallera.DalmeRio.Component.SF_Rectangle rectangle = (Component.SF_Rectangle)c;
			BinaryWriter bw = new BinaryWriter(stream);
			bw.Write(_Version);//版本
			//輸出Print屬性資料
			bw.Write(DataConvert.ColorToInt(rectangle.PropPen.ForeColor));
			bw.Write(DataConvert.ColorToInt(rectangle.PropPen.BackColor));
			bw.Write((int)rectangle.PropPen.Style);
			bw.Write(rectangle.PropPen.Width);
			bw.Write(DataConvert.ColorToInt(rectangle.PropBrush.ForeColor));
			bw.Write(DataConvert.ColorToInt(rectangle.PropBrush.BackColor));
			bw.Write(rectangle.PropBrush.FillStyle);
			bw.Write(rectangle.PropRectangle.RectangleType);
			bw.Write(rectangle.PropRectangle.Width);
			bw.Write(rectangle.PropRectangle.Height);
			// The bool flag is written as an Int32, 1 for true and 0 for false, followed by the
			// index of the horizontal variable.
			bw.Write(Convert.ToInt32(rectangle.PropSizeOffset.H_IsUse));
			bw.Write(DataConvert.VarGuidToInt(rectangle.PropSizeOffset.H_VarTag.ID , resData));
			// Same pair of flag and variable index as above, for the vertical offset.
			bw.Write(Convert.ToInt32(rectangle.PropSizeOffset.V_IsUse));
			bw.Write(DataConvert.VarGuidToInt(rectangle.PropSizeOffset.V_VarTag.ID , resData));
		}
	}
}
