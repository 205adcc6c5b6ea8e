/*
 * Compiles an SF_KeyboardLabel into a stream. Compiler first lets the base class write its data,
 * then wraps the same stream in a CompileWriter and appends these fields in order: version 1000,
 * style as an int, fore and back colors, transparency, alignment, shadow flag, shadow color and
 * X/Y offsets, then font name, size and style. Finally it registers the label's font in resData.
 * The cast to SF_KeyboardLabel is not checked, so c must be that type.
 */
using System;
using Vallera.DalmeRio.Component;
using System.Data;
using System.IO;
using System.Drawing;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// SF_KeyboardLabel的編譯
    /// </summary>
    public class SF_KeyboardLabelCompiler : SF_ComponentCompiler
    {
        /// <summary>
        /// 傳回版本舊資料不會被強制更新
        /// </summary>
        private const int Version = 1000;
        /// <summary>
        /// 同一種component的判定ID
        /// </summary>
        private const int ID = 84;

        public SF_KeyboardLabelCompiler()
            : base()
        {


        }

        /// <summary>
        /// 只要與DLL內的ID不同則進行編譯
        /// </summary>
        public override int GetObjectID(BaseComponent c)
        {
            // Returns the constant 84 whatever component is passed, so every keyboard label gets
            // the same object ID.
            return ID;
        }

        




        /// <summary>
        /// 編譯
        /// </summary>
        public override void Compiler(BaseComponent c,DataSet resData, System.IO.Stream stream)
        {
            // 基礎編譯
            base.Compiler(c,resData, stream);

            // 取得目前的物件
            SF_KeyboardLabel skl = c as SF_KeyboardLabel;

            // 產生Writer
            CompileWriter sw = new CompileWriter(stream);

            // 寫入控制項的Compiler的版本編號
            sw.Write(Version);


            
            
            

            // 寫入判斷
            sw.Write((int)skl.PropKeyboardLabel.Style);
           
            // 寫入前景顏色
            sw.Write(skl.PropKeyboardLabel.ForeColor);
            // 寫入背景顏色
            sw.Write(skl.PropKeyboardLabel.BackColor);


            // 寫入是否透明
            sw.Write(skl.PropKeyboardLabel.IsTransparent);			

            // 寫入文字的對齊價格 
            sw.WriteAlignment(skl.PropFont.Align);										
		

            // 寫入是否使用陰影
            sw.Write(skl.PropShadow.IsUse);

            // 陰影顏色
            sw.Write(skl.PropShadow.ShadowColor);
            // 陰影X位移
            sw.Write(skl.PropShadow.Offset_X);
            // 陰影Y位移
            sw.Write(skl.PropShadow.Offset_Y);

            // 寫入字型的名字
            sw.Write(skl.PropFont.Font.Name);
            // 寫入字型的大小
            sw.Write(skl.PropFont.Font.Size);
            // 寫入字型的樣式
            sw.WriteFontStyle(skl.PropFont.Font.Style);

            
            // 要進行字型的註冊
            CompilerHelper.RegisterFont(resData, skl.PropFont.Font);
        }

    }
}
