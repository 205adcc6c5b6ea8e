/*
 * Reads a recipe view's binary settings back into a new SF_RecipeView, continuing the stream right
 * after the base uncompiler has read its part. A leading version number decides which blocks
 * follow. The read-only flag and data source appear from 1200, one shared font up to 1200,
 * per-language fonts and text entries above 1200, and keyboard settings from 1202. Tag references
 * are stored as ints and turned back into GUIDs through GetTagGuid with the DataSet.
 */
using System;
using System.IO;

using Vallera.DalmeRio.Component;
using System.Data;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_RecipeViewUncompiler 的摘要描述。
	/// </summary>
	public class SF_RecipeViewUncompiler : SF_ComponentUncompiler
	{
		public SF_RecipeViewUncompiler()
		{
		}

		/// <summary>
		/// Supplies the empty recipe view that this uncompiler fills.
		/// </summary>
		protected override Vallera.DalmeRio.Component.BaseComponent OnCreateComponent()
		{
			return new SF_RecipeView();
		}

		private const int _ID=55;

		protected override void OnUncompiler(
			Vallera.DalmeRio.Project.IProject project,
			Vallera.DalmeRio.Component.BaseComponent c,
			System.Data.DataSet ds,
			System.IO.Stream stream,
			int id)
		{
			// The base fields sit first in the stream, so this call must come before the reader
			// below starts; otherwise every later field would be read out of step.
			base.OnUncompiler (project, c, ds, stream, id);

			SF_RecipeView crv=c as SF_RecipeView;

			BinaryReader reader=new BinaryReader(stream);

			// Each read is a fixed-width value taken in stream order, so moving or dropping any
			// read shifts every field after it.
			int Version=reader.ReadInt32();
			crv.PropAuthority=reader.ReadInt32();
			crv.PropRecipeView.RowHeigth=reader.ReadInt32();
			crv.PropRecipeView.ColumnTitleWidth=reader.ReadInt32();
			crv.PropRecipeView.ColumnValueWidth=reader.ReadInt32();
			crv.PropRecipeView.TextColor.BackColor=DataConvert.IntToColor(reader.ReadInt32());
			crv.PropRecipeView.TextColor.ForeColor=DataConvert.IntToColor(reader.ReadInt32());
			// Each source is stored as a kind followed by one int. Kind 0 means the int is a
			// direct table or record ID and the GUID is cleared. Any other kind means the int is a
			// tag index, resolved to a GUID, and the ID is set to 0.
			if (Version >= 1200) 
			{
				crv.IsReadOnly = System.Convert.ToBoolean(reader.ReadInt32());
				crv.PropRecipeDataSource.TableType = reader.ReadInt32();
				//compile dtable or tagname's guid
				if (crv.PropRecipeDataSource.TableType == 0) 
				{
					crv.PropRecipeDataSource.TableID = reader.ReadInt32();
					crv.PropRecipeDataSource.TableVarID = Guid.Empty;
				}
				else
				{
					crv.PropRecipeDataSource.TableID = 0;
					crv.PropRecipeDataSource.TableVarID = GetTagGuid(reader.ReadInt32(),ds);
				}
				crv.PropRecipeDataSource.RecordType = reader.ReadInt32();
				if (crv.PropRecipeDataSource.RecordType == 0)
				{
					crv.PropRecipeDataSource.RecordID = reader.ReadInt32();
					crv.PropRecipeDataSource.RecordVarID = Guid.Empty;
				}
				else
				{
					crv.PropRecipeDataSource.RecordID = 0;
					crv.PropRecipeDataSource.RecordVarID = GetTagGuid(reader.ReadInt32(),ds);
				}
			}
			crv.PropRecipeView.SelectColor.BackColor=DataConvert.IntToColor(reader.ReadInt32());
			crv.PropRecipeView.SelectColor.ForeColor=DataConvert.IntToColor(reader.ReadInt32());
			// At exactly 1200 both the source block above and this single-font layout apply. Above
			// 1200 the multi-font block and a counted list of text entries come instead.
			if (Version <= 1200)
			{
				string Face=StringProcess.ReadString(reader);
				float Size=reader.ReadSingle();
				System.Drawing.FontStyle Style=DataConvert.IntToFontStyle(reader.ReadInt32());
				crv.PropFonts.SetAllFont(new System.Drawing.Font(Face,Size,Style));
			}
			else
			{
				UncompilerHelper.ReadMultiFont(reader,crv.PropFonts);
				// Count text entries follow. Each is read into the same local object so the stream
				// moves past all of them.
				int Count=reader.ReadInt32();
				Vallera.DalmeRio.Property.Prop_Text T=new Vallera.DalmeRio.Property.Prop_Text();
				for(int i=0;i<Count;i++)
				{
					UncompilerHelper.ReadMultiText(reader,T);
				}

			}

			// Keyboard action and target screen exist only from 1202; older streams end after the
			// font data.
			if (Version >= 1202) 
			{
				crv.PropKeyboard.Action=(Vallera.DalmeRio.Property.KeyboardAction)reader.ReadInt32();
				crv.PropKeyboard.ScreenNo=reader.ReadInt32();
			}
		}
	}
}
