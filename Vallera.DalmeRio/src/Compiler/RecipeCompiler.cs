/*
 * Serializes the project's recipes into an index written to the caller's stream, plus one
 * in-memory data file per recipe that Output returns for the caller to store. The index holds a
 * version and recipe count, then for each recipe its ID, name, captions in the dataset's language
 * order, data file name and column definitions. Each data file holds its own version and row
 * count, then every row's name followed by one value per column, in column order.
 */
namespace Vallera.DalmeRio.Compiler {
	using System;
	using System.IO;
	using System.Data;
	using System.CodeDom;
	using System.Windows.Forms;

	using Vallera.DalmeRio.Project;
	using Microsoft.CSharp;
	using Vallera.DalmeRio.Project.F7000;

	internal class RecipeCompiler {


		private RecipeCompiler() {

		}

		internal static SF_FileItem[] Output(DataSet dataset, IProject project, Stream stream) {
			int recipeCount;
			int langCount;
			int[] langNoOrder;
			int currentID;
			SF_FileItem[] files;

			BinaryWriter writer = new BinaryWriter(stream);
			RecipeManager recipeManager = (RecipeManager)project.GetManager("RecipeManager");
			int[] keys = recipeManager.GetKeys();
			// langNoOrder maps each output position to an index into the caption arrays, so every
			// caption list below is written in that order and with that count.
			langNoOrder = CompilerHelper.GetLangIndex(dataset);
			files = new SF_FileItem[keys.Length];
			//版本
			writer.Write(1200);
			//配方数量
			writer.Write( keys.Length );
			for( int i=0; i<keys.Length; i++ )
			{
				currentID = keys[i];
				RecipeTable recipe = recipeManager.GetRecipe(currentID);
				RecipeColumn[] columns = recipe.Columns;
				//写入ID
				writer.Write(currentID);
				writer.Write(Guid.Empty.ToByteArray());
				//写入名字
				CompilerHelper.WriteString(writer, recipe.Name);
				//写入语言数量
				writer.Write(langNoOrder.Length);
				//写入语言的名字
				for ( recipeCount = 0; recipeCount < langNoOrder.Length; ++recipeCount)
				{
					CompilerHelper.WriteString(writer, recipe.Caption[langNoOrder[recipeCount]]);
				}

				//写入二进制档名
				string dataFileName = "Recipe" + i.ToString("D3") + ".dat";
				// The file name comes from the recipe's position, not its ID: with i = 7 it is
				// Recipe007.dat, and files[i] gets the same name so the index entry and the data
				// file match.
				CompilerHelper.WriteString(writer, dataFileName);
				//写保留屬性
				writer.Write(0);

				writer.Write(0);

				//栏位
				writer.Write(columns.Length);

				foreach( RecipeColumn col in columns )
				{
					//写入Column名字
					CompilerHelper.WriteString(writer, col.Name);
					//写入Column标题
					writer.Write(langNoOrder.Length);
					for (langCount = 0; langCount < langNoOrder.Length; ++langCount)
					{
						CompilerHelper.WriteString(writer, col.Captions[langNoOrder[langCount]]);
					}
					//写入变量ID
					CompilerHelper.WriterVariableID(writer, dataset, col.Variable);
					//写入小位数
					writer.Write(col.Fractional);
					//写入初始值
					CompilerHelper.WriterConstant(writer, dataset, col.Variable, col.DefaultValue);
					//Use Range
					writer.Write(Convert.ToInt32(col.UseRange));
					//写入最大值
					writer.Write(0);
					CompilerHelper.WriterConstant(writer, dataset, col.Variable, col.MaxValue);
					//写入最小值
					writer.Write(0);
					CompilerHelper.WriterConstant(writer, dataset, col.Variable, col.MinValue);
				}

				RecipeRow[] rows = recipe.Rows;

				//二进档案
				files[i] = new SF_FileItem();
				files[i].FileName = dataFileName;
				files[i].stream = new MemoryStream();
				BinaryWriter dataWrite = new BinaryWriter(files[i].stream);

				//版本
				dataWrite.Write(1000);
				dataWrite.Write(rows.Length);

				foreach (RecipeRow row in rows)
				{
					//row名字
					CompilerHelper.WriteString(dataWrite, row.Name);

					//Column数值
					foreach (RecipeColumn col in columns)
					{
						DataTypes varType = CompilerHelper.GetVariableType(dataset, col.Variable);
						// Each cell must hold a boxed decimal, or the cast throws.
						decimal val = (decimal)row.Row[col.Column];

						if (varType != DataTypes.String)
						{
							// Non-string values are stored scaled to integers by 10 to the power
							// of Fractional: with Fractional 2, the value 12.34 becomes 1234.
							int power = Convert.ToInt32(Math.Pow(10, col.Fractional));
							val *= power;
						}
						CompilerHelper.WriterConstant(dataWrite, varType, val);
					}
				}
			}
			return files;
		}

	}
}
