/*
 * Rebuilds a recipe numeric component from a compiled binary stream. OnCreateComponent supplies a
 * fresh SF_RecipeNumeric, and OnUncompiler, after calling the base class, reads a fixed sequence
 * of values into its properties. Every field is positional with no markers between them, so the
 * reads must stay in exactly the order the stream was written. ReaderIndex decodes the two
 * constant-or-variable indexes, turning a variable's numeric id into a Guid through the DataSet. A
 * leading version number decides whether the trailing keyboard fields are present.
 */
namespace Vallera.DalmeRio.Compiler
{
    #region Using

    using System;
    using System.Data;
    using System.IO;

    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Project;

    #endregion

    public class SF_RecipeNumericUncompiler : SF_ComponentUncompiler
    {
        public SF_RecipeNumericUncompiler() : base() { }

        protected override BaseComponent OnCreateComponent()
        {
            return new SF_RecipeNumeric();
        }

        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            base.OnUncompiler(project, c, ds, stream, id);

            SF_RecipeNumeric recipeNumeric = c as SF_RecipeNumeric;

            BinaryReader reader = new BinaryReader(stream);

            // Record version; it is checked only at the end, to decide whether keyboard fields
            // follow the font.
            int Ver = reader.ReadInt32();

            recipeNumeric.PropAuthority = reader.ReadInt32();

            //ModeType
            recipeNumeric.PropRecipeDataSource.TableType = reader.ReadInt32();

            // The table index is read after its mode because its encoding depends on that mode;
            // ReaderIndex consumes exactly one int whatever the mode.
            ReaderIndex(
                reader,
                recipeNumeric.PropRecipeDataSource.TableType,
                ref recipeNumeric.PropRecipeDataSource.TableID,
                ref recipeNumeric.PropRecipeDataSource.TableVarID,
                ds);

            recipeNumeric.PropRecipeDataSource.RecordType = reader.ReadInt32();

            ReaderIndex(
                reader,
                recipeNumeric.PropRecipeDataSource.RecordType,
                ref recipeNumeric.PropRecipeDataSource.RecordID,
                ref recipeNumeric.PropRecipeDataSource.RecordVarID,
                ds);
            recipeNumeric.PropRecipeDataSource.ElementID = reader.ReadInt32();

            // Flags are stored as ints and decoded with Convert.ToBoolean, so any nonzero value
            // becomes true.
            recipeNumeric.PropRecipeNumeric.ReadOnly = Convert.ToBoolean(reader.ReadInt32());

            recipeNumeric.PropRange.IsUse = Convert.ToBoolean(reader.ReadInt32());
            recipeNumeric.PropRange.MaxColorSet.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            recipeNumeric.PropRange.MaxColorSet.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            recipeNumeric.PropRange.MaxColorSet.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
            recipeNumeric.PropRange.MinColoSet.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            recipeNumeric.PropRange.MinColoSet.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            recipeNumeric.PropRange.MinColoSet.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

            recipeNumeric.PropRecipeNumeric.DataFormat = (NumericDisplayType)reader.ReadInt32();
            recipeNumeric.PropRecipeNumeric.FillZeroFlage = Convert.ToBoolean(reader.ReadInt32());
            recipeNumeric.PropRecipeNumeric.NumericLength = reader.ReadInt32();

            //Color
            recipeNumeric.PropTextColor.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            recipeNumeric.PropTextColor.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            recipeNumeric.PropTextColor.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

            //Font
            recipeNumeric.PropFont.Align = DataConvert.IntToAlign(reader.ReadInt32());

            //shadow
            recipeNumeric.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
            recipeNumeric.PropShadow.ShadowColor = DataConvert.IntToColor(reader.ReadInt32());
            recipeNumeric.PropShadow.Offset_X = reader.ReadInt32();
            recipeNumeric.PropShadow.Offset_Y = reader.ReadInt32();

            // The font is stored as a name, then a 4-byte float size, then an int style, and the
            // Font is built only after all three are read.
            string FontName = StringProcess.ReadString(reader);
            float fFontSize = reader.ReadSingle();
            System.Drawing.FontStyle fFontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());
            recipeNumeric.PropFont.Font = new System.Drawing.Font(FontName, fFontSize, fFontStyle);

            // Streams below version 1001 carry no keyboard fields, so these two ints are read only
            // from 1001 upward.
            if (Ver >= 1001)
            {
                recipeNumeric.PropKeyboard.Action = (Vallera.DalmeRio.Property.KeyboardAction)reader.ReadInt32();
                recipeNumeric.PropKeyboard.ScreenNo = reader.ReadInt32();
            }
        }

        /// <summary>
        /// Decodes one index from a single int. With mode 0 the int is the constant itself and the
        /// variable is cleared to Guid.Empty. With any other mode the constant is zeroed and the
        /// int is resolved to a tag Guid through GetTagGuid and ds. For example, mode 0 with 5
        /// gives Contant 5 and Guid.Empty, while mode 1 with 5 gives Contant 0 and GetTagGuid(5,
        /// ds).
        /// </summary>
        private void ReaderIndex(BinaryReader reader, int ModeType, ref int Contant, ref Guid Variable, DataSet ds)
        {
            if (ModeType == 0)
            {
                Contant = reader.ReadInt32();
                Variable = Guid.Empty;
            }
            else
            {
                Contant = 0;
                Variable = GetTagGuid(reader.ReadInt32(), ds);
            }
        }

    }
}
