namespace Vallera.DalmeRio.Compiler
{
    #region Using

    using System;
    using System.Data;
    using System.IO;

    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Project;

    #endregion

    /// <summary>
    /// Rebuilds a recipe numeric component from its compiled binary record.
    /// </summary>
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

            SF_RecipeNumeric _c = c as SF_RecipeNumeric;

            BinaryReader reader = new BinaryReader(stream);

            int Ver = reader.ReadInt32();

            // Every field is read in the exact order the compiler wrote it; inserting, dropping or
            // reordering a read shifts all later values.
            _c.PropAuthority = reader.ReadInt32();

            //ModeType
            _c.PropRecipeDataSource.TableType = reader.ReadInt32();

            // The table index is stored either as a constant or as a tag, so the mode read just
            // before decides what follows.
            ReaderIndex(
                reader,
                _c.PropRecipeDataSource.TableType,
                ref _c.PropRecipeDataSource.TableID,
                ref _c.PropRecipeDataSource.TableVarID,
                ds);

            _c.PropRecipeDataSource.RecordType = reader.ReadInt32();

            ReaderIndex(
                reader,
                _c.PropRecipeDataSource.RecordType,
                ref _c.PropRecipeDataSource.RecordID,
                ref _c.PropRecipeDataSource.RecordVarID,
                ds);
            _c.PropRecipeDataSource.ElementID = reader.ReadInt32();

            _c.PropRecipeNumeric.ReadOnly = Convert.ToBoolean(reader.ReadInt32());

            _c.PropRange.IsUse = Convert.ToBoolean(reader.ReadInt32());
            _c.PropRange.MaxColorSet.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            _c.PropRange.MaxColorSet.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            _c.PropRange.MaxColorSet.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
            _c.PropRange.MinColoSet.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            _c.PropRange.MinColoSet.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            _c.PropRange.MinColoSet.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

            _c.PropRecipeNumeric.DataFormat = (NumericDisplayType)reader.ReadInt32();
            _c.PropRecipeNumeric.FillZeroFlage = Convert.ToBoolean(reader.ReadInt32());
            _c.PropRecipeNumeric.NumericLength = reader.ReadInt32();

            //Color
            _c.PropTextColor.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            _c.PropTextColor.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            _c.PropTextColor.BackTransparent = Convert.ToBoolean(reader.ReadInt32());

            //Font
            _c.PropFont.Align = DataConvert.IntToAlign(reader.ReadInt32());

            //shadow
            _c.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
            _c.PropShadow.ShadowColor = DataConvert.IntToColor(reader.ReadInt32());
            _c.PropShadow.Offset_X = reader.ReadInt32();
            _c.PropShadow.Offset_Y = reader.ReadInt32();

            // The font name, size and style are stored after the shadow, not with the alignment
            // above.
            string FontName = StringProcess.ReadString(reader);
            float fFontSize = reader.ReadSingle();
            System.Drawing.FontStyle fFontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());
            _c.PropFont.Font = new System.Drawing.Font(FontName, fFontSize, fFontStyle);

            // The keyboard fields exist only in data of version 1001 or later; older data ends at
            // the font, so reading them there would run past the record.
            if (Ver >= 1001)
            {
                _c.PropKeyboard.Action = (Vallera.DalmeRio.Property.KeyboardAction)reader.ReadInt32();
                _c.PropKeyboard.ScreenNo = reader.ReadInt32();
            }
        }

        /// <summary>
        /// Mode 0 means a constant: the next int is the index and the tag is cleared. Any other
        /// mode reads a tag number, resolves it to its Guid through the data set and zeroes the
        /// constant.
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
