/*
 * Serializes a recipe numeric component into a compiled binary stream. The base compiler writes
 * its shared header, then Compiler appends a version marker and every setting as fixed-width
 * values in a set order, while GetObjectID supplies the type number that tags the record. Booleans
 * are written as Int32 1 or 0, and colors, alignment and font style go through DataConvert, so a
 * reader must consume them in exactly this sequence. WriterIndex chooses between a constant and a
 * variable reference for the table and record sources. The font is also registered in the resource
 * data set as a side effect.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Summary description for SF_RecipeNumericCompiler.
	/// </summary>
    public class SF_RecipeNumericCompiler : SF_ComponentCompiler
    {
        /// <summary>
        /// Written right after the base header; the field layout that follows is tied to this
        /// value.
        /// </summary>
        private const int _Version = 1001;
        private const int _ID = 73;

        public SF_RecipeNumericCompiler()
        {
        }

        public override int GetObjectID(BaseComponent c)
        {
            return SF_RecipeNumericCompiler._ID;
        }
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            // The base header must come first, since the component-specific fields are appended to
            // the same stream after it.
            base.Compiler(c, resData, stream);
            SF_RecipeNumeric component = (SF_RecipeNumeric)c;
            // The writer is left undisposed, so the shared stream stays open for whatever the
            // caller writes next.
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(_Version);
            writer.Write(component.PropAuthority);

            // Each source is a mode Int32 followed by one index; for TableType 0 and TableID 5 the
            // bytes are 0 then 5.
            writer.Write(component.PropRecipeDataSource.TableType);
            this.WriterIndex(writer, component.PropRecipeDataSource.TableType, component.PropRecipeDataSource.TableID, component.PropRecipeDataSource.TableVarID, resData);
            writer.Write(component.PropRecipeDataSource.RecordType);
            this.WriterIndex(writer, component.PropRecipeDataSource.RecordType, component.PropRecipeDataSource.RecordID, component.PropRecipeDataSource.RecordVarID, resData);
            writer.Write(component.PropRecipeDataSource.ElementID);
            writer.Write(Convert.ToInt32(component.PropRecipeNumeric.ReadOnly));
            writer.Write(Convert.ToInt32(component.PropRange.IsUse));
            writer.Write(DataConvert.ColorToInt(component.PropRange.MaxColorSet.ForeColor));
            writer.Write(DataConvert.ColorToInt(component.PropRange.MaxColorSet.BackColor));
            writer.Write(Convert.ToInt32(component.PropRange.MaxColorSet.BackTransparent));
            writer.Write(DataConvert.ColorToInt(component.PropRange.MinColoSet.ForeColor));
            writer.Write(DataConvert.ColorToInt(component.PropRange.MinColoSet.BackColor));
            writer.Write(Convert.ToInt32(component.PropRange.MinColoSet.BackTransparent));
            writer.Write((int)component.PropRecipeNumeric.DataFormat);
            writer.Write(Convert.ToInt32(component.PropRecipeNumeric.FillZeroFlage));
            writer.Write(component.PropRecipeNumeric.NumericLength);
            writer.Write(DataConvert.ColorToInt(component.PropTextColor.ForeColor));
            writer.Write(DataConvert.ColorToInt(component.PropTextColor.BackColor));
            writer.Write(Convert.ToInt32(component.PropTextColor.BackTransparent));
            writer.Write(DataConvert.AlignToInt(component.PropFont.Align));
            writer.Write(Convert.ToInt32(component.PropShadow.IsUse));
            writer.Write(DataConvert.ColorToInt(component.PropShadow.ShadowColor));
            writer.Write(component.PropShadow.Offset_X);
            writer.Write(component.PropShadow.Offset_Y);
            StringProcess.WriteString(writer, component.PropFont.Font.Name);
            writer.Write(component.PropFont.Font.Size);
            writer.Write(DataConvert.FontStyleToInt(component.PropFont.Font.Style));
            // Adds this font to resData in addition to the name, size and style written into the
            // record just above.
            CompilerHelper.RegisterFont(resData, component.PropFont.Font);
            writer.Write((int)component.PropKeyboard.Action);
            writer.Write(component.PropKeyboard.ScreenNo);

        }
        /// <summary>
        /// Mode 0 writes the constant as is; any other mode writes the Int32 that DataConvert maps
        /// the variable Guid to through ds.
        /// </summary>
        private void WriterIndex(BinaryWriter writer, int ModeType, int Contant, Guid Variable, DataSet ds)
        {
            if (ModeType == 0)
            {
                writer.Write(Contant);
            }
            else
            {
                writer.Write(DataConvert.VarGuidToInt(Variable, ds));
            }
        }
    }
}
