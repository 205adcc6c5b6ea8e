using System;
using System.Drawing;
using System.IO;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project.Uncompiler;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Reads Project\LangData.dat (the layout LanguageCompiler writes) back into the language
	/// manager and fills LangTable with each compiled index and its language code.
	/// </summary>
	internal class LanguageUncompiler
	{
		private LanguageUncompiler()
		{
		}

		/// <summary>
		/// Files without LangData.dat keep the languages Setting.dat gave (versions before 1200).
		/// </summary>
		public static void Uncompiler(UncompilerDataset dataset, Project.IProject project, string sourceDataPath)
		{
			string path = sourceDataPath + @"Project\LangData.dat";
			if (!File.Exists(path))
				return;
			Stream s = new FileStream(path, FileMode.Open, FileAccess.Read);
			BinaryReader reader = new BinaryReader(s);
			LanguageManager lm = (LanguageManager)project.GetManager("LanguageManager");

			int version = reader.ReadInt32();
			int defaultIndex = reader.ReadInt32();
			int count = reader.ReadInt32();
			lm.Clear();
			dataset.LangTable.Rows.Clear();
			for (int i = 0; i < count; i++)
			{
				LngItem item = new LngItem(lm.PresetManager);
				item.ID = reader.ReadInt32();
				item.LngID = reader.ReadInt32();
				item.Name = StringProcess.ReadString(reader);
				string fontName = StringProcess.ReadString(reader);
				float size = reader.ReadSingle();
				FontStyle style = DataConvert.IntToFontStyle(reader.ReadInt32());
				item.LngFont = new Font(fontName, size, style);
				item.PointStyle = StringProcess.ReadString(reader);
				item.Enabled = reader.ReadInt32() != 0;
				// The preset name is shown from the preset list, so the stored copy is skipped.
				StringProcess.ReadString(reader);
				lm.AddLangage(item.ID, 0, item);

				UncompilerDataset.LangTableRow row = dataset.LangTable.NewLangTableRow();
				row.LangIndex = item.ID;
				row.LangCode = item.LngID;
				dataset.LangTable.AddLangTableRow(row);
			}
			lm.DefaultLng = defaultIndex;
			s.Close();
		}
	}
}
