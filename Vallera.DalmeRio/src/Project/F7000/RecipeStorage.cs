/*
 * Captures a set of recipe columns or rows by serializing them into an in-memory stream when the
 * storage is constructed, and rebuilds fresh objects from that stream with Create. Type is 0 for
 * columns and 1 for rows. Create reads without consulting Type, so callers must use the overload
 * that matches how the storage was built.
 */
using System;
using System.IO;
using System.Data;
using System.Text;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// 用來存放一整組欄位資料
	/// </summary>
	[Serializable()]
	public class RecipeStorage
	{
		private MemoryStream _stream;
		int _type;
		int _count;

		public int Type { get { return _type ;} }
		public int Count { get { return _count; } }

		public RecipeStorage(RecipeColumn[] columns)
		{
			// Count is fixed here and tells Create how many items to read back.
			_count = columns.Length;
			_type = 0;
			_stream = new MemoryStream();

			PersistentArgs args = new PersistentArgs(PersistentAction.Save);
			PersistentWriter writer = new PersistentWriter(_stream, System.Text.Encoding.Unicode);
			for(int i=0;i<columns.Length;i++)
				columns[i].SaveToStream(writer, args);
		}

		public RecipeStorage(RecipeRow[] rows)
		{
			_count = rows.Length;
			_type = 1;
			_stream = new MemoryStream();

			PersistentArgs args = new PersistentArgs(PersistentAction.Save);
			PersistentWriter writer = new PersistentWriter(_stream, System.Text.Encoding.Unicode);
			for(int i=0;i<rows.Length;i++)
				rows[i].SaveToStream(writer, args);
		}

		public RecipeColumn[] Create(DataColumn[] columns)
		{
			RecipeColumn[]recipeColumns = new RecipeColumn[_count];
			PersistentArgs args = new PersistentArgs(PersistentAction.Load);
			PersistentReader reader = new PersistentReader(_stream, System.Text.Encoding.Unicode);
			// Rewinding lets Create run any number of times, each run producing new objects from
			// the same bytes.
			_stream.Position = 0;
			for(int i=0;i<_count;i++)
			{
				// The given array is paired by index and must hold at least Count entries, or
				// indexing throws.
				recipeColumns[i] = new RecipeColumn(columns[i]);
				recipeColumns[i].LoadFromStream(reader, args);
			}
			return recipeColumns;
		}

		public RecipeRow[] Create(DataRow[] rows)
		{
			RecipeRow[] recipeRows = new RecipeRow[_count];
			PersistentArgs args = new PersistentArgs(PersistentAction.Load);
			PersistentReader reader = new PersistentReader(_stream, System.Text.Encoding.Unicode);
			_stream.Position = 0;
			for(int i=0;i<_count;i++)
			{
				recipeRows[i] = new RecipeRow(rows[i]);
				recipeRows[i].LoadFromStream(reader, args);
			}
			return recipeRows;
		}
	}
}
