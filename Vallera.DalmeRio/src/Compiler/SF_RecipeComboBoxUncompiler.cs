/*
 * Rebuilds an SF_RecipeComboBox from a compiled binary record by reading its fields in a fixed
 * order after the base uncompiler has read the shared part. A leading format number decides which
 * optional blocks are present: the read-only flag, the recipe data source, single versus
 * multi-language fonts, and keyboard settings. Each read must match the compiled layout exactly,
 * because a skipped or extra read shifts every value after it.
 */
using System;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using System.Data;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Supplies the recipe combo box instance through OnCreateComponent and fills it in
	/// OnUncompiler.
	/// </summary>
	public class SF_RecipeComboBoxUncompiler : SF_ComponentUncompiler
	{	
        private const int _ID = 54;
		public SF_RecipeComboBoxUncompiler()
		{
			
		}
        protected override Vallera.DalmeRio.Component.BaseComponent OnCreateComponent()
		{
			return new SF_RecipeComboBox();
		}
        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // The base call reads the common component data first, so this method's reads start
            // where it stopped.
            base.OnUncompiler(project, c, ds, stream, id);

            SF_RecipeComboBox cbx = c as SF_RecipeComboBox;
            BinaryReader reader = new BinaryReader(stream);

            // Format number of the record. For example, 1200 reads the read-only flag, the data
            // source and a single font but no keyboard block; 1201 reads a multi-font block
            // instead; 1202 and above also reads the keyboard.
            int recordStart = reader.ReadInt32();
            cbx.PropAuthority = reader.ReadInt32();
            cbx.PropRecipeComboBox.OperateMode = (ComOperateMode)reader.ReadInt32();
            cbx.PropComboBox.ListCount = reader.ReadInt32();
            cbx.PropComboBox.Text.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            cbx.PropComboBox.Text.ForeColor = DataConvert.IntToColor(reader.ReadInt32());

            if (recordStart >= 1001)
            {
                // Any nonzero integer becomes true.
                cbx.PropReadOnly = Convert.ToBoolean(reader.ReadInt32());
            }
            if (recordStart >= 1200)
            {
                cbx.PropRecipeDataSource.TableType = reader.ReadInt32();
                // A table type of 0 stores a fixed table number and clears the table variable; any
                // other type stores a tag number resolved to a variable Guid through the data set
                // instead.
                if (cbx.PropRecipeDataSource.TableType == 0)
                {
                    cbx.PropRecipeDataSource.TableID = reader.ReadInt32();
                    cbx.PropRecipeDataSource.TableVarID = Guid.Empty;
                }
                else
                {
                    cbx.PropRecipeDataSource.TableID = 0;
                    cbx.PropRecipeDataSource.TableVarID = GetTagGuid(reader.ReadInt32(), ds);
                }
                cbx.PropRecipeDataSource.RecordVarID = GetTagGuid(reader.ReadInt32(), ds);
            }
            cbx.PropComboBox.ChoiceText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            cbx.PropComboBox.ChoiceText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            // Records up to 1200 hold one font, which is applied to every language; later records
            // hold one font per language.
            if (recordStart <= 1200)
            {
                string fontName = StringProcess.ReadString(reader);
                float fontSize = reader.ReadSingle();
                FontStyle fontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());
                cbx.PropFonts.SetAllFont(new Font(fontName, fontSize, fontStyle));
            }
            else
            {
                UncompilerHelper.ReadMultiFont(reader, cbx.PropFonts);
            }

            if (recordStart >= 1202)
            {
                cbx.PropKeyboard.Action = (Vallera.DalmeRio.Property.KeyboardAction)reader.ReadInt32();
                cbx.PropKeyboard.ScreenNo = reader.ReadInt32();
            }
        }
    }
}
