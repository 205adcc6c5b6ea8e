/*
 * Rebuilds an SF_RecipeTextBox from its compiled form: the common SF fields come first, then a
 * version int, then the text box fields. The version decides how fonts are encoded and whether
 * keyboard settings follow. Table and record references are stored either as a literal ID or as a
 * variable index that is resolved to a tag Guid.
 */
using System;
using System.Data;
using System.IO;

using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_RecipeTextBoxUncompiler : SF_ComponentUncompiler
	{
		public SF_RecipeTextBoxUncompiler() : base()
		{
		}

		/// <summary>
		/// Creates the instance that the common uncompile step then fills.
		/// </summary>
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_RecipeTextBox();
		}

		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler (project, c, ds, stream, id);
			SF_RecipeTextBox theObject = (SF_RecipeTextBox)c;
			BinaryReader r = new BinaryReader(stream);

			// This version int sits right after the common block and belongs to the text box data
			// only.
			int version = r.ReadInt32();

			theObject.PropStyle = (RecipeTextBoxStyle)r.ReadInt32();

			theObject.PropRecipe.TableType = r.ReadInt32();
			// A TableType of 0 means the next int is a literal table ID, and the variable Guid is
			// cleared. Any other value means the next int is a VarTable index, and the ID is set
			// to 0.
			if (theObject.PropRecipe.TableType == 0)
			{
				theObject.PropRecipe.TableID = r.ReadInt32();
				theObject.PropRecipe.TableVarID = System.Guid.Empty;
			}
			else
			{
				theObject.PropRecipe.TableID = 0;
				theObject.PropRecipe.TableVarID = this.GetTagGuid(r.ReadInt32(), ds);
			}				

			theObject.PropRecipe.RecordType = r.ReadInt32();
			// Uses the same literal-or-variable rule as the table reference, applied to the
			// record.
			if (theObject.PropRecipe.RecordType == 0)
			{
				theObject.PropRecipe.RecordID = r.ReadInt32();
				theObject.PropRecipe.RecordVarID = System.Guid.Empty;
			}
			else
			{
				theObject.PropRecipe.RecordID = 0;
				theObject.PropRecipe.RecordVarID = this.GetTagGuid(r.ReadInt32(), ds);
			}

			theObject.PropRecipe.ElementID = r.ReadInt32();

			theObject.PropReadOnly = Convert.ToBoolean(r.ReadInt32());
		
			theObject.PropTextColor.ForeColor = DataConvert.IntToColor(r.ReadInt32());
			theObject.PropTextColor.BackColor = DataConvert.IntToColor(r.ReadInt32());
			theObject.PropTextColor.BackTransparent = Convert.ToBoolean(r.ReadInt32());

			theObject.PropFonts.Align = DataConvert.IntToAlign(r.ReadInt32());

			theObject.PropShadow.IsUse = Convert.ToBoolean(r.ReadInt32());
			theObject.PropShadow.ShadowColor = DataConvert.IntToColor(r.ReadInt32());
			theObject.PropShadow.Offset_X = r.ReadInt32();
			theObject.PropShadow.Offset_Y = r.ReadInt32();

			// At version 1000 one font is stored as name, size and style, and it is applied to
			// every font slot. At 1001 and above the multi-font format is read instead.
			if (version <= 1000)
			{
				string fontname = StringProcess.ReadString(r);
				float fontSize = r.ReadSingle();
				System.Drawing.FontStyle fontStyle = DataConvert.IntToFontStyle(r.ReadInt32());
				theObject.PropFonts.SetAllFont(new System.Drawing.Font(fontname, fontSize, fontStyle));
			}
			else
			{
				UncompilerHelper.ReadMultiFont(r, theObject.PropFonts);
			}

			// At version 1001 no keyboard fields follow, so Action and ScreenNo keep the values
			// the new component already had.
			if (version >= 1002)
			{
				theObject.PropKeyboard.Action = (Property.KeyboardAction)r.ReadInt32();
				theObject.PropKeyboard.ScreenNo = r.ReadInt32();
			}
		}
	}
}
