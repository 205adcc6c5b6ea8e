/*
 * Rebuilds recipe tables from the compiled FormulaTable.dat and the per-table data files it names.
 * Uncompiler reads the leading version and passes the same reader to one of two format readers.
 * Each reader reads a table header, creates columns through RecipeManager and maps each column's
 * variable index to a tag GUID and type via the dataset's VarTable. It then opens the table's data
 * file and fills its rows. The column types gathered from the header decide how every cell in the
 * data file is read and scaled, so the whole header must be read before the data file.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Unconvert compiled recipe data to project file.
	/// </summary>
	
	class RecipeUncompiler
	{
		private RecipeUncompiler()
		{
		}

		private static
		string GetProjectFilePath(string sourceDataPath, string fileName)
		{
			string baseDir = Path.GetFullPath(sourceDataPath + "Project\\");
			string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
			
			if ( !fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) )
			{
				throw new InvalidDataException("File name is outside the project folder: " + fileName);
			}
			
			return fullPath;
		}

		/// <summary>
		/// Looks up a variable by its compiled index in VarTable; an index with no row yields
		/// Guid.Empty, otherwise the first match's Guid string is parsed.
		/// </summary>
		private static
		Guid GetTag(int index, DataSet ds)
		{
			DataTable dt = ds.Tables["VarTable"];
			
			DataRow[] dr = dt.Select("Index=" + index.ToString());
			
			if ( dr.Length==0 )
			{
				return System.Guid.Empty;
			}
			
			return new Guid( (string) dr[0]["Guid"] );
		}
		
		/// <summary>
		/// Returns the Type column of the first VarTable row with this index, or 0 when none
		/// matches; 0 has bit 128 clear, so the older reader then reads values as unsigned.
		/// </summary>
		private static
		int GetTagType(int index, DataSet ds)
		{
			DataTable dt = ds.Tables["VarTable"];
			
			DataRow[] dr = dt.Select("Index=" + index.ToString());
			
			if ( dr.Length==0 )
			{
				return 0;
			}
			
			return (int) dr[0]["Type"];
		}

		/// <summary>
		/// Reads formats below 1200, which store no per-table ID and no column range fields.
		/// </summary>
		private static
		void Uncompiler_1000_1100v(int version, DataSet ds, IProject project, BinaryReader reader, string sourceDataPath)
		{
			RecipeManager man = (RecipeManager) project.GetManager("RecipeManager");
			
			int iRecipeTableNum = reader.ReadInt32();
			
			int k;
			int iCount;
		    int i;
			string tableFileName;
			
			for ( i=0; i<iRecipeTableNum; ++i )
			{
				// Tables in this format are numbered by their position in the file; the stored 16
				// bytes that follow are skipped.
				RecipeTable rt = man.NewRecipeTable(i);
				
				reader.ReadBytes(16);	// Drop ID
				
				rt.Name = StringProcess.ReadString(reader);
				
				iCount = reader.ReadInt32();
				
				for ( k=0; k<iCount; ++k )
				{
					rt.Caption[k] = StringProcess.ReadString(reader);
				}
				
				tableFileName = StringProcess.ReadString(reader);
				
				int iColNum = reader.ReadInt32();
				
				int[] TagType = new int[iColNum];
				int[] Fractional = new int[iColNum];
				
				for ( k=0; k<iColNum; ++k )
				{
					RecipeColumn rc = rt.NewColumn();
					
					rc.Name = StringProcess.ReadString(reader);
					
					iCount = reader.ReadInt32();
					
					for ( int j=0; j<iCount; ++j )
					{
						rc.Captions[j] = StringProcess.ReadString(reader);
					}
					
					int index = reader.ReadInt32();
					rc.Variable = GetTag(index, ds);
					
					// Only version 1100 and later store a decimal-places count per column; earlier
					// columns get 0, so their cells are divided by 1, i.e. left unscaled.
					if ( version>=1100 )
					{
						rc.Fractional = reader.ReadInt32();
					}
					else
					{
						rc.Fractional = 0;
					}
					
					int type = GetTagType(index, ds);
					
					// Type 133 is read as a 32-bit float, other types with bit 128 set as a signed
					// Int32, and the rest as a UInt32; the default value itself is not divided by
					// Fractional.
					if ( type==133 )
					{
						rc.DefaultValue = Convert.ToDecimal( reader.ReadSingle() );
					}
					else
					{
						if ( (type&128)!=0 )
						{
							rc.DefaultValue = Convert.ToDecimal( reader.ReadInt32() );
						}
						else
						{
							rc.DefaultValue = Convert.ToDecimal( reader.ReadUInt32() );
						}
					}
					
					// Type and Fractional are kept per column so the data-file loop below reads
					// each cell with the same rule.
					TagType[k] = type;
					Fractional[k] = rc.Fractional;
				}
				
				// Read table file
				Stream stream = new FileStream( GetProjectFilePath(sourceDataPath, tableFileName), FileMode.Open, FileAccess.Read );
				BinaryReader tableRead = new BinaryReader(stream);
				
				tableRead.ReadInt32();	// Unknown

				int iItemNum = tableRead.ReadInt32();
				
				for ( int j=0; j<iItemNum; ++j )
				{
					RecipeRow rr = rt.NewRow();
					
					rr.Name = StringProcess.ReadString(tableRead);
					
					for ( k=0; k<iColNum; ++k )
					{
						if ( TagType[k]==133 )
						{
							rr.Row[k] = Convert.ToDecimal(tableRead.ReadSingle());
						}
						else
						{
							if ( (TagType[k]&128)!=0 )
							{
								// Integer cells are divided by 10 to the power Fractional: a
								// stored 12345 with Fractional 2 becomes 123.45.
								rr.Row[k] = Convert.ToDecimal(tableRead.ReadInt32()) / Convert.ToDecimal( Math.Pow(10,Fractional[k]) );
							}
							else
							{							
								rr.Row[k] = Convert.ToDecimal(tableRead.ReadUInt32()) / Convert.ToDecimal( Math.Pow(10,Fractional[k]) );
							}
						}
					}
				}
				
				tableRead.Close();
			}
		}
		
		/// <summary>
		/// Reads version 1200 and later: each table starts with its own integer ID, has two size
		/// fields to skip, and each column adds a range flag with max and min bounds, all values
		/// decoded through UncompilerHelper.ReadConstant by tag type.
		/// </summary>
		private static
		void Uncompiler_1200v(int version, DataSet ds, IProject project, BinaryReader reader, string sourceDataPath)
		{
			RecipeManager man = (RecipeManager) project.GetManager("RecipeManager");
			
			int iRecipeTableNum = reader.ReadInt32();
			
			int k;
			int iCount;
		    int i;
			string tableFileName;

			for ( i=0; i<iRecipeTableNum; ++i )
			{
				int ID = reader.ReadInt32();
				
				reader.ReadBytes(16);	// Drop ID
				
				RecipeTable rt = man.NewRecipeTable(ID);
				
				rt.Name = StringProcess.ReadString(reader);
				
				iCount = reader.ReadInt32();
				
				for ( k=0; k<iCount; ++k )
				{
					rt.Caption[k] = StringProcess.ReadString(reader);
				}
				
				tableFileName = StringProcess.ReadString(reader);

				reader.ReadInt32();	// Drop size of table types
				reader.ReadInt32();	// Drop size of table data
									
				int iColNum = reader.ReadInt32();
				
				int[] TagType = new int[iColNum];
				int[] Fractional = new int[iColNum];

				for ( k=0; k<iColNum; ++k )
				{
					RecipeColumn rc = rt.NewColumn();
					
					rc.Name = StringProcess.ReadString(reader);
					
					iCount = reader.ReadInt32();
					
					for ( int j=0; j<iCount; ++j )
					{
						rc.Captions[j] = StringProcess.ReadString(reader);
					}
					
					int index = reader.ReadInt32();
					rc.Variable = GetTag(index, ds);
					
					rc.Fractional = reader.ReadInt32();
										
					int type = GetTagType(index, ds);
					
					rc.DefaultValue = UncompilerHelper.ReadConstant( reader, type );

					TagType[k] = type;
					Fractional[k] = rc.Fractional;

					// Any nonzero Int32 here turns the range on.
					rc.UseRange = Convert.ToBoolean(reader.ReadInt32());
					
					reader.ReadInt32(); // (Length of source max value)
					rc.MaxValue = UncompilerHelper.ReadConstant( reader, type );
					
					reader.ReadInt32();	// (Length of source min value)
					rc.MinValue = UncompilerHelper.ReadConstant( reader, type );
				}
				
				// Read table file
				Stream stream = new FileStream( GetProjectFilePath(sourceDataPath, tableFileName), FileMode.Open, FileAccess.Read );
				BinaryReader tableRead = new BinaryReader(stream);
				
				tableRead.ReadInt32();	// Unknown

				int iItemNum = tableRead.ReadInt32();
				
				for ( int j=0; j<iItemNum; ++j )
				{
					RecipeRow rr = rt.NewRow();
					
					rr.Name = StringProcess.ReadString(tableRead);
					
					for ( k=0; k<iColNum; ++k )
					{
						decimal val;
					    val = UncompilerHelper.ReadConstant(tableRead, TagType[k]);
						// Float columns (type 133) are stored unscaled; every other type is
						// divided by 10 to the power Fractional.
						if ( TagType[k]!=133 )
						{
							rr.Row[k] = val / Convert.ToDecimal( Math.Pow(10, Fractional[k]) );
						}
						else
						{
							rr.Row[k] = val;
						}
					}
				}
				
				tableRead.Close();
			}
		}

		/// <summary>
		/// When FormulaTable.dat is absent the project simply gets no recipes.
		/// </summary>
		public static
		void Uncompiler(DataSet dataset, IProject project, string sourceDataPath)
		{
			// parse recipe
			if ( !File.Exists(sourceDataPath+"Project\\FormulaTable.dat") )
			{
				// No recipe
				return;
			}

			Stream stream = new FileStream( sourceDataPath+"Project\\FormulaTable.dat", FileMode.Open, FileAccess.Read );
			BinaryReader reader = new BinaryReader(stream);

			int version = reader.ReadInt32();
			
			// The chosen reader continues from just after the version field, so neither reader
			// reads it again.
			if ( version>=1200 )
			{
				Uncompiler_1200v(version, dataset, project,reader, sourceDataPath);
			}
			else
			{
				Uncompiler_1000_1100v(version, dataset, project,reader, sourceDataPath);
			}
			
			stream.Close();
		}
	}
}
