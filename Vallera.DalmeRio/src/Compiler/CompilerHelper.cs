/*
 * Static helpers that write binary resource records and fill the shared resource DataSet used
 * during compilation: LanguageTable, MacroSourceTable, FontTable, PictureTable and VarTable. Each
 * LanguageTable row maps a compact output Index to the project's OriginalIndex. The multi-language
 * writers read per-language values by OriginalIndex while walking these rows. The registration
 * helpers append rows whose ID is the row count plus one and return that ID for embedding in the
 * output. Those IDs stay unique and 1-based only while rows are appended and never removed.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Collections;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;

using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// Summary description for CompilerHelper.
    /// </summary>
    public class CompilerHelper
    {

        /// <summary>
        /// Only static members are used, so the constructor is private to prevent instances.
        /// </summary>
        private CompilerHelper()
        {

        }

        /// <summary>
        /// Builds an array indexed by output Index whose values are OriginalIndex. For example,
        /// rows (Index 0, Orig 2) and (Index 1, Orig 0) give [2, 0]. Index values must cover
        /// 0..Count-1 exactly once. A larger Index throws IndexOutOfRangeException, and a gap
        /// leaves a zero entry.
        /// </summary>
        public static int[] GetLangIndex(DataSet resData)
        {
            DataTable languageTable = resData.Tables["LanguageTable"];
            int[] langId = new int[languageTable.Rows.Count];
            int newIndex;
            int oldIndex;

            foreach (DataRow r in languageTable.Rows)
            {
                oldIndex = (int)r["OriginalIndex"];
                newIndex = (int)r["Index"];
                langId[newIndex] = oldIndex;
            }

            return langId;
        }


        /// <summary>
        /// Size of a UTF-16 string plus a 2-byte terminator, rounded up to a multiple of 4. For
        /// example, "ab" gives 6 → 8, "abc" gives 8 → 8, and null or "" gives 2 → 4.
        /// </summary>
        private static int NumOfBytes(string s)
        {
            if (s == null) s = "";

            int nBytes = s.Length * 2 + 2;
            if (nBytes % 4 != 0) nBytes += 4 - (nBytes % 4);

            return nBytes;
        }

        /// <summary>
        /// Layout is an int byte count from NumOfBytes, then one UInt16 per char, then zero bytes
        /// up to that count. The padding also supplies the terminator. "ab" writes 8, four char
        /// bytes and four zero bytes, 12 bytes in all.
        /// </summary>
        public static void WriteString(BinaryWriter w, string value)
        {
            if (value == null) value = "";

            int nBytes = NumOfBytes(value);
            w.Write(nBytes);

            for (int i = 0; i < value.Length; i++)
            {
                // Writing each char as a UInt16 always emits exactly 2 little-endian bytes.
                // Write(char) would instead go through the writer's text encoding.
                char[] c = value.ToCharArray(i, 1);
                w.Write(Convert.ToUInt16(c[0]));
            }

            for (int i = value.Length * 2; i < nBytes; i++)
            {
                w.Write((Byte)0);
            }
        }




        /// <summary>
        /// Duplicate macros are not merged. The same text added twice gets two IDs.
        /// </summary>
        public static int AddMacroSource(DataSet ds, string macro)
        {
            DataTable table = ds.Tables["MacroSourceTable"];
            int id = table.Rows.Count + 1;
            DataRow row = table.NewRow();
            row["ID"] = id;
            row["Macro"] = macro;
            table.Rows.Add(row);

            return id;
        }

        /// <summary>
        /// Writes an int source ID, a uint byte length and the translated bytes. The ID is 0 and no
        /// source row is added when translation yields nothing. The bytes are copied straight to
        /// writer.BaseStream, after the two header values written through the writer.
        /// </summary>
        public static void WriterMacroData(string macro, BinaryWriter writer, DataSet resData)
        {
            MemoryStream bin = new MemoryStream();
            MacroManager.GetMacroManager.MacroMacroTranslate(0, macro, new ArrayList(), bin);
            if (bin.Length > 0)
            {
                writer.Write(AddMacroSource(resData, macro));
            }
            else
            {
                writer.Write(0);
            }

            writer.Write(Convert.ToUInt32(bin.Length));
            bin.WriteTo(writer.BaseStream);
            bin.Close();

        }

        /// <summary>
        /// Adds at most one FontTable row per font name, so different sizes and styles of one face
        /// share a row. Quotes are doubled so the name is valid inside the Select filter string.
        /// When the font service gives no file, or the file is missing, nothing is recorded.
        /// </summary>
        public static void RegisterFont(DataSet ds, Font font)
        {
            DataTable fontTable = ds.Tables["FontTable"];
            FontService fontService = (FontService)ServiceManager.GetService("FontService");
            DataRow[] rows = fontTable.Select("Name='" + font.Name.Replace("'", "''") + "'");
            if (rows.Length == 0)
            {
                string filename = fontService.GetFontFileName(font);
                if (filename == null || !System.IO.File.Exists(filename)) return;

                System.IO.FileInfo file = new System.IO.FileInfo(filename);
                DataRow row = fontTable.NewRow();
                row["Name"] = font.Name;
                row["Filename"] = filename;
                // Size is the font file's length in bytes.
                row["Size"] = file.Length;
                fontTable.Rows.Add(row);
            }
        }




        /// <summary>
        /// Returns 0 for a null name or an image the ImageManager does not know. Otherwise it
        /// returns the ID of a PictureTable row whose name matches case-insensitively, or adds a
        /// row with ID count+1.
        /// </summary>
        public static int AddImage(BaseComponent c, string name, DataSet resData)
        {
            if (name == null) return 0;

            ImageManager imageManager = (ImageManager)c.DesignerHost.Project.GetManager("ImageManager");
            ImageItem i = imageManager.GetImageItem(name);
            DataTable table = resData.Tables["PictureTable"];
            if (i == null) return 0;

            foreach (DataRow r in table.Rows)
                if (string.Compare((string)r["Name"], i.Name, true) == 0)
                    return (int)r["ID"];

            DataRow row = table.NewRow();
            row["ID"] = table.Rows.Count + 1;
            row["Name"] = i.Name;
            row["Image"] = i.Image;
            row["MD5"] = i.MD5;
            row["IsMetafile"] = i.IsMetafile; 
            table.Rows.Add(row);

            return (int)row["ID"];
        }

        /// <summary>
        /// Clamps the value to the range of the declared type, then always writes 4 bytes: a Single
        /// for Float, an Int32 for signed types, and a UInt32 otherwise. For example, Signed|Byte
        /// 300 writes 127, Word -5 writes 0, and Bit 7 writes 1. Types not in the switches are not
        /// clamped, so an out-of-range value makes Decimal.ToInt32/ToUInt32 throw
        /// OverflowException. Fractions are truncated toward zero, so 3.7 becomes 3.
        /// </summary>
        public static void WriterConstant(BinaryWriter writer, DataTypes dataType, decimal value)
        {
            if (dataType == DataTypes.Float)
            {
                writer.Write(Convert.ToSingle(value));
            }
            else if ((dataType & DataTypes.Signed) != 0)
            {
                // 帶符號整數

                switch (dataType)
                {
                    case DataTypes.Signed | DataTypes.Byte:
                        if (value < -128) value = -128;
                        if (value > 127) value = 127;
                        break;
                    case DataTypes.Signed | DataTypes.Word:
                        if (value < -32768) value = -32768;
                        if (value > 32767) value = 32767;
                        break;
                    case DataTypes.Signed | DataTypes.DWord:
                        if (value < (decimal)Int32.MinValue) value = (decimal)Int32.MinValue;
                        if (value > (decimal)Int32.MaxValue) value = (decimal)Int32.MaxValue;
                        break;
                }

                writer.Write(Decimal.ToInt32(value));


            }
            else
            {
                // 不帶符號整數

                switch (dataType)
                {
                    case DataTypes.Bit:
                        if (value == 0) value = 0;
                        if (value != 0) value = 1;
                        break;
                    case DataTypes.Byte:
                        if (value < 0) value = 0;
                        if (value > 255) value = 255;
                        break;
                    case DataTypes.Word:
                        if (value < 0) value = 0;
                        if (value > 0xffff) value = 0xffff;
                        break;
                    case DataTypes.DWord:
                        if (value < 0) value = 0;
                        if (value > 0xffffffff) value = 0xffffffff;
                        break;
                }

                writer.Write(Decimal.ToUInt32(value));
            }
        }

        /// <summary>
        /// Uses the variable's declared DataType from VarTable. It falls back to DWord for
        /// Guid.Empty or an unknown variable. Rows.Find needs VarTable to already have a primary
        /// key holding the Guid string; WriterVariableID sets one.
        /// </summary>
        public static void WriterConstant(BinaryWriter writer, DataSet resData, Guid varID, decimal value)
        {
            DataTypes type = DataTypes.DWord;

            if (varID != Guid.Empty)
            {
                DataTable table = resData.Tables["VarTable"];
                DataRow row = table.Rows.Find(varID.ToString()) as DataRow;
                if (row != null) type = (DataTypes)row["DataType"];
            }

            WriterConstant(writer, type, value);
        }

        /// <summary>
        /// Returns DataTypes.None for Guid.Empty or a variable absent from VarTable. This uses the
        /// same primary-key lookup as the overload above.
        /// </summary>
        public static DataTypes GetVariableType(DataSet resData, Guid varID)
        {
            if (varID != Guid.Empty)
            {
                DataTable table = resData.Tables["VarTable"];
                DataRow row = table.Rows.Find(varID.ToString()) as DataRow;
                if (row != null) return (DataTypes)row["DataType"];
            }

            return DataTypes.None;
        }

        /// <summary>
        /// Writes 0 for Guid.Empty, otherwise the variable's numeric VarID. An unknown Guid throws.
        /// </summary>
        public static void WriterVariableID(BinaryWriter writer, DataSet resData, Guid var)
        {
            if (var == Guid.Empty)
            {
                writer.Write(0);
                return;
            }

            DataTable table = resData.Tables["VarTable"];
            // Sets the Guid column as primary key on every call so Rows.Find can look up by Guid
            // string.
            table.PrimaryKey = new DataColumn[] { table.Columns["Guid"] };
            DataRow row = table.Rows.Find(var.ToString()) as DataRow;
            if (row != null)
            {
                writer.Write((int)row["VarID"]);
                return;
            }
            throw new Exception(string.Format("找不到變量 {0}", var.ToString()));
        }


        /// <summary>
        /// Writes the language count, then for each LanguageTable row, in row order, the font name,
        /// Size as a float, and style bits. Each font is also registered in FontTable.
        /// </summary>
        public static void WriterMultiFont(BinaryWriter writer, DataSet resData, Prop_MultiFont fonts)
        {
            DataTable Language = resData.Tables["LanguageTable"];
            writer.Write(Language.Rows.Count);

            int originalIndex;
            int index;
            foreach (DataRow r in Language.Rows)
            {
                originalIndex = (int)r["OriginalIndex"];
                index = (int)r["Index"];

                StringProcess.WriteString(writer, fonts.Fonts[originalIndex].Name);
                writer.Write(fonts.Fonts[originalIndex].Size);
                writer.Write(DataConvert.FontStyleToInt(fonts.Fonts[originalIndex].Style));
                RegisterFont(resData, fonts.Fonts[originalIndex]);
            }
        }

        //有選擇式
        public static void WriterMultiFontB(BinaryWriter writer, DataSet resData, Prop_MultiFont fonts,Boolean use)
        {
            // Same layout as WriterMultiFont. Fonts are registered in FontTable only when use is
            // true.
            DataTable Language = resData.Tables["LanguageTable"];
            writer.Write(Language.Rows.Count);

            int originalIndex;
            int index;
            foreach (DataRow r in Language.Rows)
            {
                originalIndex = (int)r["OriginalIndex"];
                index = (int)r["Index"];

                StringProcess.WriteString(writer, fonts.Fonts[originalIndex].Name);
                writer.Write(fonts.Fonts[originalIndex].Size);
                writer.Write(DataConvert.FontStyleToInt(fonts.Fonts[originalIndex].Style));
                if (use == true)
                {
                    RegisterFont(resData, fonts.Fonts[originalIndex]);
                }
            }
        }


        /// <summary>
        /// Places each language's text at its output Index, so the strings come out in Index order
        /// whatever the row order. The count is written first, then each string.
        /// </summary>
        public static void WriterMultiText(BinaryWriter writer, DataSet resData, Prop_Text text)
        {
            DataTable Language = resData.Tables["LanguageTable"];
            string[] strSource = new string[Language.Rows.Count];
            int originalIndex;
            int index;
            foreach (DataRow r in Language.Rows)
            {
                originalIndex = (int)r["OriginalIndex"];
                index = (int)r["Index"];
                strSource[index] = text.Text[originalIndex];
            }

            writer.Write(strSource.Length);

            for (int i = 0; i < strSource.Length; i++)
            {
                StringProcess.WriteString(writer, strSource[i]);
            }
        }


    }
}
