using System;
using System.Data;
using System.IO;

using Vallera.DalmeRio.Component;


namespace Vallera.DalmeRio.Compiler
{
    #region SF_RecipeTextBoxCompiler
    /// <summary>
    /// SF_RecipeTextBoxCompiler 的摘要描述。
    /// </summary>
    public class SF_RecipeTextBoxCompiler : SF_ComponentCompiler
    {
	    const int _Version = 1002;
	    const int _ID = 80;
    	
	    public SF_RecipeTextBoxCompiler() : base()
	    {
	    }

	    public override int GetObjectID(BaseComponent c)
	    {
		    return _ID;
	    }

	    public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
	    {
		    // The base record comes first and this block follows right after it, so the reader
		    // depends on this exact field order.
		    base.Compiler(c, resData, stream);			// 將Base的內容先寫進去

		    SF_RecipeTextBox o = (SF_RecipeTextBox)c;
    	

		    // Left undisposed, since disposing a BinaryWriter also closes the stream passed in.
		    BinaryWriter bw = new BinaryWriter(stream);

		    bw.Write(_Version);
		    bw.Write((int)o.PropStyle);					// 最多16種Type

		    // PropRecipe 的處理
		    bw.Write(o.PropRecipe.TableType);			// 固定
		    // Type 0 writes the fixed ID. Any other type resolves the variable's GUID to an int
		    // through resData, and records follow the same rule.
		    if (o.PropRecipe.TableType == 0)
		    {
			    bw.Write(o.PropRecipe.TableID);
		    }
		    else
		    {
			    bw.Write(DataConvert.VarGuidToInt(o.PropRecipe.TableVarID, resData));
		    }
		    bw.Write(o.PropRecipe.RecordType);			// 固定
		    if (o.PropRecipe.RecordType == 0)
		    {
			    bw.Write(o.PropRecipe.RecordID);
		    }
		    else
		    {
			    bw.Write(DataConvert.VarGuidToInt(o.PropRecipe.RecordVarID, resData));
		    }
		    bw.Write(o.PropRecipe.ElementID);			// 固定
    		
		    // Booleans go out as four-byte ints, 1 or 0.
		    bw.Write(System.Convert.ToInt32(o.PropReadOnly));

		    //PropTextColor
			    bw.Write(DataConvert.ColorToInt(o.PropTextColor.ForeColor));
			    bw.Write(DataConvert.ColorToInt(o.PropTextColor.BackColor));
			    bw.Write(System.Convert.ToInt32(o.PropTextColor.BackTransparent));
		    // PropFonts
			    bw.Write(DataConvert.AlignToInt(o.PropFonts.Align));
		    // PropShadow
			    bw.Write(System.Convert.ToInt32(o.PropShadow.IsUse));
			    bw.Write(DataConvert.ColorToInt(o.PropShadow.ShadowColor));
			    bw.Write(o.PropShadow.Offset_X);
			    bw.Write(o.PropShadow.Offset_Y);
    		
		    CompilerHelper.WriterMultiFont(bw, resData, o.PropFonts);
    		
		    //Keyboard
			    bw.Write((int)o.PropKeyboard.Action);
			    bw.Write(o.PropKeyboard.ScreenNo);

    	
    	
	    }
    }
    #endregion
}
