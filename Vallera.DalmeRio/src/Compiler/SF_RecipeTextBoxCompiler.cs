/*
 * Serializes a recipe text box component into a binary stream by first writing the shared base
 * data and then this component's own fields in a fixed order. The order of the writes below is the
 * record layout, so adding, removing or reordering a write changes the stream format.
 * Variable-bound table and record references are resolved to ints through resData at write time.
 */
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

	    /// <summary>
	    /// Returns the same constant for every component passed in.
	    /// </summary>
	    public override int GetObjectID(BaseComponent c)
	    {
		    return _ID;
	    }

	    public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
	    {
		    base.Compiler(c, resData, stream);			// 將Base的內容先寫進去

		    SF_RecipeTextBox recipeTextBox = (SF_RecipeTextBox)c;
    	

		    BinaryWriter bw = new BinaryWriter(stream);

		    // The version is the first value after the base data in this component's own section.
		    bw.Write(_Version);
		    bw.Write((int)recipeTextBox.PropStyle);					// 最多16種Type

		    // PropRecipe 的處理
		    bw.Write(recipeTextBox.PropRecipe.TableType);			// 固定
		    // TableType 0 writes the fixed TableID. Any other value writes the table variable's
		    // GUID mapped to an int through resData. Either way exactly one value follows the
		    // type.
		    if (recipeTextBox.PropRecipe.TableType == 0)
		    {
			    bw.Write(recipeTextBox.PropRecipe.TableID);
		    }
		    else
		    {
			    bw.Write(DataConvert.VarGuidToInt(recipeTextBox.PropRecipe.TableVarID, resData));
		    }
		    bw.Write(recipeTextBox.PropRecipe.RecordType);			// 固定
		    // Same rule as the table reference: RecordType 0 writes RecordID, anything else writes
		    // the resolved record variable.
		    if (recipeTextBox.PropRecipe.RecordType == 0)
		    {
			    bw.Write(recipeTextBox.PropRecipe.RecordID);
		    }
		    else
		    {
			    bw.Write(DataConvert.VarGuidToInt(recipeTextBox.PropRecipe.RecordVarID, resData));
		    }
		    bw.Write(recipeTextBox.PropRecipe.ElementID);			// 固定
    		
		    // Booleans are stored as ints through Convert.ToInt32, true as 1 and false as 0.
		    bw.Write(System.Convert.ToInt32(recipeTextBox.PropReadOnly));

		    //PropTextColor
			    bw.Write(DataConvert.ColorToInt(recipeTextBox.PropTextColor.ForeColor));
			    bw.Write(DataConvert.ColorToInt(recipeTextBox.PropTextColor.BackColor));
			    bw.Write(System.Convert.ToInt32(recipeTextBox.PropTextColor.BackTransparent));
		    // PropFonts
			    bw.Write(DataConvert.AlignToInt(recipeTextBox.PropFonts.Align));
		    // PropShadow
			    bw.Write(System.Convert.ToInt32(recipeTextBox.PropShadow.IsUse));
			    bw.Write(DataConvert.ColorToInt(recipeTextBox.PropShadow.ShadowColor));
			    bw.Write(recipeTextBox.PropShadow.Offset_X);
			    bw.Write(recipeTextBox.PropShadow.Offset_Y);
    		
		    // Font data goes after the shadow block and before the keyboard settings, so it must
		    // stay at this position in the sequence.
		    CompilerHelper.WriterMultiFont(bw, resData, recipeTextBox.PropFonts);
    		
		    //Keyboard
			    bw.Write((int)recipeTextBox.PropKeyboard.Action);
			    bw.Write(recipeTextBox.PropKeyboard.ScreenNo);

    	
    	
	    }
    }
    #endregion
}
