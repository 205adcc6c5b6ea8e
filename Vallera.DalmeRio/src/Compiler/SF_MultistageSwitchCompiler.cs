/*
 * Compiles a multistate switch. It first writes the shared component fields, then its own version,
 * surface colors, read variable, a text record for each state and an image record for each state.
 * After those come fonts, shadow, authority, a parameter block, and four macro slots. The
 * parameter block holds the write and read variables, the switch mode, the state count, the state
 * order and cycling. The macro slots are MouseDown, MouseUp, and two empty ones. The state list is
 * walked twice, each time in list order with the same min and max values. A reader can therefore
 * pair the text and image entries by position.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;


namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_MultistageSwitchCompiler 的摘要说明。
	/// </summary>
	public class SF_MultistageSwitchCompiler:SF_ComponentCompiler
	{
		/// <summary>
		/// Written into the output right after the shared fields, to mark the layout of this
		/// record.
		/// </summary>
		private const int _Version = 1010;
		private const int _ID = 51;//多状态开关


		public SF_MultistageSwitchCompiler()
		{

		}
	
		/// <summary>
		/// 获得组件的ID
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override int GetObjectID(BaseComponent c)
		{
			// The same ID is returned whatever component is passed in.
			return _ID;
		}

		/// <summary>
		/// 编译组件对象
		/// </summary>
		/// <param name="c">图素对象</param>
		/// <param name="stream">导出流</param>
		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			// This is a direct cast, so a component of any other type throws InvalidCastException
			// before anything is written.
			SF_MultistageSwitch index = (SF_MultistageSwitch)c;

			//先编译基础组件
			base.Compiler(c, resData, stream);
			

			//编译自己
			BinaryWriter writer = new BinaryWriter(stream);
			// The version follows everything written by SF_ComponentCompiler.
			writer.Write(_Version);

			//Surface
			writer.Write(index.PropSurface.SurfaceType);
			// The count is fixed at 3, and both loops read entries 0 to 2. OffColor and OnColor
			// must each hold at least three colors.
			writer.Write(3);//ON COLOR 的数目
			for(int i = 0; i < 3; i ++)
			{
				writer.Write( DataConvert.ColorToInt( index.PropSurface.OffColor[i] ) );
			}
			for(int k = 0; k < 3; k ++)
			{
				writer.Write( DataConvert.ColorToInt( index.PropSurface.OnColor[k] ) );
			}
			writer.Write( DataConvert.AlignToInt(index.PropFonts.Align) );

			writer.Write( DataConvert.VarGuidToInt(index.PropReadTag.ID, resData) );
			
			//语言表
			DataTable langTable = resData.Tables["LanguageTable"];


			//编译部分属性
			writer.Write( (int)(index.PropState.StateFormat) );
			// Count prefix for the text records that follow, one for each state.
			writer.Write(index.PropState.States.Count);
			foreach(Vallera.DalmeRio.Property.Prop_StateItem_2 item in index.PropState.States)
			{
				writer.Write(item.MinValue);
				writer.Write(item.MaxValue);

				//处理
				CompilerHelper.WriterMultiText(writer, resData, item.Text);
				writer.Write( DataConvert.ColorToInt( item.Text.ForeColor ) );
				writer.Write( DataConvert.ColorToInt( item.Text.BackColor ) );
				writer.Write(Convert.ToInt32(item.Text.BackTransparent));

				writer.Write((int)(item.Speed));
				writer.Write( DataConvert.AlignToInt( item.TextAlign) );
			}
			
			//编译图片
			writer.Write((int)index.PropState.StateFormat );
			writer.Write( index.PropState.States.Count);
			foreach(Vallera.DalmeRio.Property.Prop_StateItem_2 item in index.PropState.States)
			{
				writer.Write( item.MinValue);
				writer.Write( item.MaxValue);

				// Only the first image ID of each state is compiled, so the count is always 1.
				writer.Write(1);//图片数目
				writer.Write( CompilerHelper.AddImage(index, item.Image.ImageID[0], resData));
				

				writer.Write( (int)item.Image.SizeMode  );
                writer.Write(Convert.ToInt32(item.Image.UseTransparent));
                Color c1;
                // The transparent color is converted for the component's ColorType before it is
                // packed into an int.
                c1=ImageProcess.ColorConvert(item.Image.TransparentColor,index.ColorType);
                writer.Write(DataConvert.ColorToInt(c1) );

				writer.Write( (int)item.Speed );
				writer.Write( DataConvert.AlignToInt( item.ImageAlign ) );
			}


            CompilerHelper.WriterMultiFont(writer, resData, index.PropFonts);

			writer.Write(Convert.ToInt32(index.PropShadow.IsUse));
			writer.Write(DataConvert.ColorToInt(index.PropShadow.ShadowColor));
			writer.Write(index.PropShadow.Offset_X);
			writer.Write(index.PropShadow.Offset_Y);

			writer.Write(2);
			writer.Write(index.PropAuthority);//权限，读写,写入属性。
			writer.Write(1);

			writer.Write(9);//_PARAM_COUNT

			writer.Write(1);// param [ 0 ]
			writer.Write(DataConvert.VarGuidToInt(index.PropWriteTag.ID, resData));
			
			// The read variable appears here a second time, as part of the parameter block.
			writer.Write(DataConvert.VarGuidToInt(index.PropReadTag.ID, resData));

			// Value mode is written as 1. Every other mode is written as 0.
			if(index.PropSwitchType == MultistageType.Value)
			{
				writer.Write(1);//值多态
			}
			else
			{
				writer.Write(0);//位多态
			}

			writer.Write(index.PropMultistage.StateCount);
			// Before is written as 1. Every other order is written as 2.
			if(index.PropMultistage.StateOrder == Vallera.DalmeRio.Property.StateOrder.Before)
			{
				writer.Write(1);//状态顺序-->正序
			}
			else
			{
				writer.Write(2);//状态顺序 -->倒序
			}
			writer.Write( Convert.ToInt32( index.PropMultistage.UseCyclle ) );

			//然后是事件
			CompilerHelper.WriterMacroData(index.PropEventTable.GetEvent("MouseDown").MacroCode, writer,resData);
			CompilerHelper.WriterMacroData(index.PropEventTable.GetEvent("MouseUp").MacroCode, writer,resData);

			// Two empty macros fill the last two event slots, so there are always four macro
			// records.
			CompilerHelper.WriterMacroData("",writer,resData);
			CompilerHelper.WriterMacroData("",writer,resData);
		}
	}
}
