namespace Vallera.DalmeRio.Component
{
	using System;
	using System.IO;
	using System.Data;
	using Vallera.DalmeRio;
	using Vallera.DalmeRio.Compiler;

	/// <summary>
	/// Reads a recipe table view in the order SF_RecipeTableViewCompiler writes it. The written
	/// row height (at least what the fonts need) comes back as RowHeight.
	/// </summary>
	public class SF_RecipeTableViewUncompiler : SF_ComponentUncompiler
	{
		public SF_RecipeTableViewUncompiler()
		{
		}

		protected override BaseComponent OnCreateComponent()
		{
			return new SF_RecipeTableView();
		}

		protected override void OnUncompiler(Vallera.DalmeRio.Project.IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler(project, c, ds, stream, id);
			SF_RecipeTableView view = (SF_RecipeTableView)c;
			BinaryReader reader = new BinaryReader(stream);
			int version = reader.ReadInt32();
			view.RowHeight = reader.ReadInt32();
			view.TitleWidth = reader.ReadInt32();
			view.ValueWidth = reader.ReadInt32();
			view.TextColors.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			view.TextColors.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			view.RecipeDataSource.TableType = reader.ReadInt32();
			// Type 0 holds the table ID, any other type the index of the table variable.
			if (view.RecipeDataSource.TableType == 0)
				view.RecipeDataSource.TableID = reader.ReadInt32();
			else
				view.RecipeDataSource.TableVarID = GetTagGuid(reader.ReadInt32(), ds);
			view.GroupID = GetTagGuid(reader.ReadInt32(), ds);
			view.DataFormat = reader.ReadUInt32();
			view.SelectionColors.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			view.SelectionColors.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			UncompilerHelper.ReadMultiFont(reader, view.Fonts);
			view.SerialNumber = reader.ReadInt32();
		}
	}
}
