/*
 * Serializes a recipe view component by appending fields after the base header in a fixed order: a
 * version marker, authority, row and column sizes, colors, the read-only flag, the table and
 * record sources, selection colors, fonts, two column captions and the keyboard action. Each
 * source is written as its mode followed by either the constant ID (mode 0) or the variable index
 * resolved through resData. This is the same layout SF_RecipeNumericCompiler produces through its
 * WriterIndex helper.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Summary description for SF_RecipeViewCompiler.
	/// </summary>
    public class SF_RecipeViewCompiler : SF_ComponentCompiler
    {
        private const int _Version = 1202;
        private const int _ID = 55;

        public SF_RecipeViewCompiler()
        {
        }


        public override int GetObjectID(BaseComponent c)
        {
            return SF_RecipeViewCompiler._ID;
        }


        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            SF_RecipeView component = (SF_RecipeView)c;
            // The cast happens before the base call, so a component of another type fails here
            // before anything reaches the stream.
            base.Compiler(c, resData, stream);
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(_Version);
            writer.Write(component.PropAuthority);
            writer.Write(component.PropRecipeView.RowHeigth);
            writer.Write(component.PropRecipeView.ColumnTitleWidth);
            writer.Write(component.PropRecipeView.ColumnValueWidth);
            writer.Write(DataConvert.ColorToInt(component.PropRecipeView.TextColor.BackColor));
            writer.Write(DataConvert.ColorToInt(component.PropRecipeView.TextColor.ForeColor));
            writer.Write(Convert.ToInt32(component.IsReadOnly));
            writer.Write(component.PropRecipeDataSource.TableType);
            if (component.PropRecipeDataSource.TableType == 0)
            {
                writer.Write(component.PropRecipeDataSource.TableID);
            }
            else
            {
                writer.Write(DataConvert.VarGuidToInt(component.PropRecipeDataSource.TableVarID, resData));
            }

            writer.Write(component.PropRecipeDataSource.RecordType);
            if (component.PropRecipeDataSource.RecordType == 0)
            {
                writer.Write(component.PropRecipeDataSource.RecordID);
            }
            else
            {
                writer.Write(DataConvert.VarGuidToInt(component.PropRecipeDataSource.RecordVarID, resData));
            }
            writer.Write(DataConvert.ColorToInt(component.PropRecipeView.SelectColor.BackColor));
            writer.Write(DataConvert.ColorToInt(component.PropRecipeView.SelectColor.ForeColor));

            CompilerHelper.WriterMultiFont(writer, resData, component.PropFonts);

            // Count of caption sets that follow: one for the title column and one for the value
            // column.
            writer.Write(2);
            Property.Prop_Text prop = new Vallera.DalmeRio.Property.Prop_Text();
            // Every entry of the text array gets the same caption before it is written.
            for (int i = 0; i < prop.Text.Length; i++)
            {
                prop.Text[i] = "Element";
            }
            CompilerHelper.WriterMultiText(writer, resData, prop);
            // The same Prop_Text is reused, and overwriting every entry leaves nothing of the
            // first caption behind.
            for (int i = 0; i < prop.Text.Length; i++)
            {
                prop.Text[i] = "Value";
            }
            CompilerHelper.WriterMultiText(writer, resData, prop);

            writer.Write((int)component.PropKeyboard.Action);
            writer.Write(component.PropKeyboard.ScreenNo);
        }
    }
}
