/*
 * The tests run recipe data through each of its file forms and back: the RP file of a whole list
 * collection, the CSV export of one list, the record .dat file, and the variable and formula table
 * files, which are written byte by byte here. NewList gives each round trip the same list of three
 * elements and two records. AssertSameRecords compares records by name and by the text of each
 * value. Some tests also call private methods of the editor's forms by reflection. They check how
 * a CSV import is fitted into a list, and when a panel's list is refused for download.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using Vallera.AnalyseRPFile;
using Vallera.AnalyseRPFile.Define;
using Xunit;

namespace Vallera.Tests.RecipeEditor
{
	/// <summary>
	/// Every file is written to and read from a MemoryStream, so no test here touches the disk.
	/// </summary>
	public class RecipeFileTests
	{
		/// <summary>
		/// Elements and record values line up by position: Speed is a Word with two decimals,
		/// Offset an Int with none, and Count a DWord with one. So record First reads 12.34, -17
		/// and 0.5 once the point is placed.
		/// </summary>
		private static ListStructure NewList(string name,string file)
		{
			ListStructure list = new ListStructure();
			list.Name = name;
			list.RecordFileName = file;
			list.RecordVersion = 1000;
			AddElement(list,"Speed",DataTypes.Word,2);
			AddElement(list,"Offset",DataTypes.Int,0);
			AddElement(list,"Count",DataTypes.DWord,1);
			// Values are boxed as uint for the Word and DWord elements and as int for the Int
			// element.
			AddRecord(list,"First",(uint)1234,-17,(uint)5);
			AddRecord(list,"Second",(uint)0,32767,(uint)4000000);
			return list;
		}

		private static void AddElement(ListStructure list,string name,DataTypes type,int dot)
		{
			ElementStructure e = new ElementStructure();
			e.ElementName = name;
			// TagIndex holds the DataTypes value as an int. DotPosition is the number of decimal
			// places, so 1234 with 2 reads as 12.34.
			e.TagIndex = (int)type;
			e.DotPosition = dot;
			list.Element.Add(e);
		}

		private static void AddRecord(ListStructure list,string name,params object[] values)
		{
			RecordStructure r = new RecordStructure();
			// Each record gets a new Guid, so two lists from NewList never share indexes.
			// AssertSameRecords never compares Index.
			r.Index = Guid.NewGuid();
			r.DataName = name;
			r.Values.AddRange(values);
			list.Record.Add(r);
		}

		private static void AssertSameRecords(RecordCollection expected,RecordCollection actual)
		{
			Assert.Equal(expected.Count,actual.Count);
			for(int i = 0;i < expected.Count;i++)
			{
				Assert.Equal(expected[i].DataName,actual[i].DataName);
				Assert.Equal(expected[i].Values.Count,actual[i].Values.Count);
				for(int j = 0;j < expected[i].Values.Count;j++)
				{
					// Values are compared by their text. A value read back as another numeric
					// type, or as a string from a CSV, still matches when its digits agree.
					Assert.Equal(expected[i].Values[j].ToString(),actual[i].Values[j].ToString());
				}
			}
		}

		[Fact]
		public void RPFileSavedThenLoadedIsEqual()
		{
			ListCollection lists = new ListCollection();
			lists.Add(NewList("Mixer","Recipe000.dat"));
			lists.Add(NewList("Oven","Recipe001.dat"));
			MemoryStream ms = new MemoryStream();
			// The load reads from a copy of the written bytes, which starts at position 0. The
			// writing stream itself is left positioned at its end.
			RPFileProcess.SaveToRPFile(ms,lists);

			ListCollection loaded = RPFileProcess.LoadFromRPFile(null,new MemoryStream(ms.ToArray()));

			Assert.Equal(2,loaded.Count);
			for(int i = 0;i < lists.Count;i++)
			{
				Assert.Equal(lists[i].Name,loaded[i].Name);
				Assert.Equal(lists[i].RecordFileName,loaded[i].RecordFileName);
				Assert.Equal(lists[i].RecordVersion,loaded[i].RecordVersion);
				Assert.Equal(lists[i].Element.Count,loaded[i].Element.Count);
				for(int j = 0;j < lists[i].Element.Count;j++)
				{
					Assert.Equal(lists[i].Element[j].ElementName,loaded[i].Element[j].ElementName);
					Assert.Equal(lists[i].Element[j].TagIndex,loaded[i].Element[j].TagIndex);
					Assert.Equal(lists[i].Element[j].DotPosition,loaded[i].Element[j].DotPosition);
				}
				AssertSameRecords(lists[i].Record,loaded[i].Record);
			}
		}

		[Fact]
		public void CSVExportThenImportGivesEqualRecords()
		{
			ListStructure list = NewList("Mixer","Recipe000.dat");
			MemoryStream ms = new MemoryStream();
			// For the elements, only their names come back from the CSV's header row, so the loop
			// checks names alone.
			CSVFileProcess.SaveToCSVFile(ms,list);

			ListStructure csv = CSVFileProcess.LoadFromCSVFile(new MemoryStream(ms.ToArray()));

			Assert.Equal(list.Element.Count,csv.Element.Count);
			for(int j = 0;j < list.Element.Count;j++)
			{
				Assert.Equal(list.Element[j].ElementName,csv.Element[j].ElementName);
			}
			// The file holds the values as shown, with the point placed.
			RecordCollection shown = new RecordCollection();
			foreach(RecordStructure r in list.Record)
			{
				RecordStructure s = new RecordStructure();
				s.DataName = r.DataName;
				for(int j = 0;j < r.Values.Count;j++)
				{
					// CheckDotPosition yields the same text the export writes. For example, 1234
					// with two decimals becomes 12.34 and 5 with one becomes 0.5, as the last two
					// checks confirm.
					s.Values.Add(CSVFileProcess.CheckDotPosition(r.Values[j],list.Element[j].DotPosition));
				}
				shown.Add(s);
			}
			AssertSameRecords(shown,csv.Record);
			Assert.Equal("12.34",csv.Record[0].Values[0]);
			Assert.Equal("0.5",csv.Record[0].Values[2]);
		}

		[Fact]
		public void CSVWithWrongHeaderIsRefused()
		{
			// The text is UTF-16 with a byte-order mark and tab-separated, and its first cell is
			// Title where the readable files start with Name. The loader returns null for it.
			byte[] text = Encoding.Unicode.GetBytes("\uFEFFTitle\t\"Speed\"\r\nFirst\t\"1\"\r\n");

			Assert.Null(CSVFileProcess.LoadFromCSVFile(new MemoryStream(text)));
		}

		[Fact]
		public void CSVWithoutQuotesIsRead()
		{
			// The file is plain ASCII, comma-separated and unquoted. The first header cell heads
			// the record names and the rest name elements, so Speed is element 0 and 12.34 its
			// first value.
			byte[] text = Encoding.ASCII.GetBytes("Name,Speed\r\nFirst,12.34\r\n");

			ListStructure csv = CSVFileProcess.LoadFromCSVFile(new MemoryStream(text));

			Assert.Equal("Speed",csv.Element[0].ElementName);
			Assert.Equal("12.34",csv.Record[0].Values[0]);
		}

		[Fact]
		public void CSVImportKeepsNegativeValues()
		{
			// The CSV gives back its values as text, such as -17. The target list is emptied, so
			// that LoadFromCSV alone fills it with records converted to its element types.
			MemoryStream ms = new MemoryStream();
			CSVFileProcess.SaveToCSVFile(ms,NewList("Mixer","Recipe000.dat"));
			ListStructure csv = CSVFileProcess.LoadFromCSVFile(new MemoryStream(ms.ToArray()));
			ListStructure list = NewList("Mixer","Recipe000.dat");
			list.Record.Clear();
			ListCollection lists = new ListCollection();
			lists.Add(list);

			// LoadFromCSV is private, so it is invoked by reflection with the target list, the CSV
			// list and a file name. Before the call, the form is given the collection that holds
			// the target list.
			using(DataDisplayForm form = new DataDisplayForm("ENG"))
			{
				form.RecipeListCollection = lists;
				typeof(DataDisplayForm).GetMethod("LoadFromCSV",BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form,new object[]{list,csv,"Mixer.csv"});
			}

			// Offset is an Int element, so the sign of -17 must come through the import.
			Assert.Equal("-17",list.Record[0].Values[1].ToString());
		}

		[Theory]
		[InlineData("500","32767")]
		[InlineData("-500","-32768")]
		public void CSVImportClampsToTheLimitOfTheStoredValue(string value,string stored)
		{
			// With two decimals an Int holds at most 327.67 (stored 32767).
			ListStructure csv = CSVFileProcess.LoadFromCSVFile(new MemoryStream(Encoding.ASCII.GetBytes("Name,Offset\r\nFirst,\"" + value + "\"\r\n")));
			// The target list has one Int element with two decimals, matching the CSV's only
			// column. The value 500 would be stored as 50000 and -500 as -50000, both outside an
			// Int, so they end as 32767 and -32768.
			ListStructure list = new ListStructure();
			AddElement(list,"Offset",DataTypes.Int,2);
			ListCollection lists = new ListCollection();
			lists.Add(list);

			using(DataDisplayForm form = new DataDisplayForm("ENG"))
			{
				form.RecipeListCollection = lists;
				typeof(DataDisplayForm).GetMethod("LoadFromCSV",BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form,new object[]{list,csv,"Mixer.csv"});
			}

			Assert.Equal(stored,list.Record[0].Values[0].ToString());
		}

		[Fact]
		public void DownloadRefusesAPanelListWithMoreElements()
		{
			ListCollection panel = new ListCollection();
			panel.Add(NewList("Mixer","Recipe000.dat"));
			ListCollection local = new ListCollection();
			local.Add(NewList("Mixer","Recipe000.dat"));
			// The local list loses its third element, Count, so the panel's list has three
			// elements against two.
			local[0].Element.RemoveAt(2);

			using(RecipeFileDisplayDialog dialog = new RecipeFileDisplayDialog())
			{
				MethodInfo check = typeof(RecipeFileDisplayDialog).GetMethod("CheckRecipe",BindingFlags.NonPublic | BindingFlags.Instance);
				// CheckRecipe is private, so it is called by reflection, with 0 as its first
				// argument. It must answer false for this pair.
				Assert.False((bool)check.Invoke(dialog,new object[]{0,panel,local}));
			}
		}

		[Fact]
		public void RecordFileReadsBackWhatWasWritten()
		{
			ListStructure list = NewList("Mixer","Recipe000.dat");
			MemoryStream ms = new MemoryStream();
			DATFileProcess.SaveToRecordFile(ms,list);

			// The load fills version through ref, and it must come back as 1000, the RecordVersion
			// that NewList sets.
			int version = 0;
			// The same element list used for the save is passed to the load beside the stream.
			RecordCollection records = DATFileProcess.LoadFromRecordFile(new MemoryStream(ms.ToArray()),list.Element,ref version);

			Assert.Equal(1000,version);
			AssertSameRecords(list.Record,records);
		}

		[Fact]
		public void RecordFileKeepsTheFractionOfAFloat()
		{
			ListStructure list = new ListStructure();
			AddElement(list,"Rate",DataTypes.Float,0);
			// 12.5f has a fraction, so the text compare fails if only 12 comes back.
			AddRecord(list,"First",12.5f);
			MemoryStream ms = new MemoryStream();
			DATFileProcess.SaveToRecordFile(ms,list);

			int version = 0;
			RecordCollection records = DATFileProcess.LoadFromRecordFile(new MemoryStream(ms.ToArray()),list.Element,ref version);

			AssertSameRecords(list.Record,records);
		}

		[Fact]
		public void FormulaTableReadsBackWhatWasWritten()
		{
			// Variable.dat, layout 1600: variable 7 is a Word, variable 9 a Long.
			MemoryStream var = new MemoryStream();
			BinaryWriter w = new BinaryWriter(var);
			// Variable.dat header: the layout number, then the count of variables that follow,
			// here two.
			w.Write(1600);
			w.Write(2);
			WriteVariable(w,7,DataTypes.Word,"Speed");
			WriteVariable(w,9,DataTypes.Long,"Offset");
			Hashtable table = DATFileProcess.LoadFromVariableFile(new MemoryStream(var.ToArray()));
			// The table is keyed by variable ID, and the formula columns below refer to their
			// variables only by these IDs.
			Assert.Equal(DataTypes.Long,((VariableStructure)table[9]).DataType);

			// FormulaTable.dat, layout 1200 (one recipe, two languages, two columns).
			MemoryStream formula = new MemoryStream();
			w = new BinaryWriter(formula);
			// Formula file header: layout 1200, then two values of 1 and an empty Guid before the
			// recipe name. After the name come the language count 2, one name per language, and
			// then the record file name.
			w.Write(1200);
			w.Write(1);
			w.Write(1);
			w.Write(Guid.Empty.ToByteArray());
			StringProcess.WriteString(w,"Mixer");
			w.Write(2);
			StringProcess.WriteString(w,"Mixer");
			StringProcess.WriteString(w,"攪拌機");
			StringProcess.WriteString(w,"Recipe000.dat");
			// Three ints follow: two zeros, then the column count 2, which matches the two
			// WriteColumn calls.
			w.Write(0);
			w.Write(0);
			w.Write(2);
			WriteColumn(w,"Speed",7,2);
			WriteColumn(w,"Offset",9,0);

			// The columns hold only variable IDs 7 and 9. Each element's TagIndex comes from the
			// type in table, so Offset must read as Long.
			ListCollection lists = DATFileProcess.LoadFromRecipeListFile(new MemoryStream(formula.ToArray()),table);

			Assert.Equal(1,lists.Count);
			Assert.Equal("Mixer",lists[0].Name);
			Assert.Equal("Recipe000.dat",lists[0].RecordFileName);
			Assert.Equal(2,lists[0].Element.Count);
			Assert.Equal("Speed",lists[0].Element[0].ElementName);
			Assert.Equal((int)DataTypes.Word,lists[0].Element[0].TagIndex);
			Assert.Equal(2,lists[0].Element[0].DotPosition);
			Assert.Equal("Offset",lists[0].Element[1].ElementName);
			Assert.Equal((int)DataTypes.Long,lists[0].Element[1].TagIndex);
			Assert.Equal(0,lists[0].Element[1].DotPosition);
		}

		private static void WriteVariable(BinaryWriter w,int id,DataTypes type,string name)
		{
			// Fields are written in the order that LoadFromVariableFile reads them. The ID comes
			// first, and the data type, as an int, follows the sub address.
			w.Write(id);
			w.Write(Guid.NewGuid().ToByteArray());
			w.Write(0);
			w.Write(0);		//connection
			w.Write(1);		//register
			w.Write(100);	//address
			w.Write(0);		//sub address
			w.Write((int)type);
			w.Write(1);		//length
			w.Write(0);
			// The name, and after it an empty string, go through StringProcess.WriteString, the
			// same string writer the formula file uses.
			StringProcess.WriteString(w,name);
			StringProcess.WriteString(w,"");
			w.Write(0);
			w.Write(Guid.Empty.ToByteArray());
			w.Write(0);
			StringProcess.WriteString(w,"D100");
			w.Write(0);
			w.Write(0f);
			w.Write(0);
			w.Write(0);		//global
		}

		private static void WriteColumn(BinaryWriter w,string name,int varID,int dot)
		{
			// The column name is written, then a count of 2 and two more names, then the variable
			// ID and the decimal places that become DotPosition.
			StringProcess.WriteString(w,name);
			w.Write(2);
			StringProcess.WriteString(w,name);
			StringProcess.WriteString(w,name);
			w.Write(varID);
			w.Write(dot);
			w.Write(0);		//initial value
			w.Write(0);		//use range
			w.Write(0);
			w.Write(100);	//maximum
			w.Write(0);
			w.Write(0);		//minimum
		}
	}
}
