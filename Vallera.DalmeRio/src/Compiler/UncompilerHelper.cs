/*
 * Resolves numeric ids read from a compiled stream back into tag Guids, tag names, macro source
 * and picture names, using tables in a resource DataSet, and reads constants and per-language text
 * and font arrays from a BinaryReader. Each lookup uses DataTable.Select on "Index" for VarTable
 * or "ID" for the other tables, and returns only the first matching row. A missing row gives
 * Guid.Empty, "" or null instead of throwing. The reader methods consume bytes in a fixed order,
 * so callers must call them in the same sequence the data was written.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;


using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler{
	public class UncompilerHelper
	{
		private UncompilerHelper(){
		}

		/// <summary>
		/// Finds the VarTable row whose Index equals id and parses its Guid column, which must hold
		/// a Guid string; with no match it returns Guid.Empty.
		/// </summary>
		public static Guid GetTagGuid(int id,DataSet resData){
			DataTable VarTable=resData.Tables["VarTable"];
			DataRow[]	rows=VarTable.Select("Index="+id.ToString());
			if(rows.Length==0)
				return Guid.Empty;
			else
				return new Guid((string)rows[0]["Guid"]);
		}

		/// <summary>
		/// Same Index lookup as GetTagGuid, but returns the Name column, or "" when no row matches.
		/// </summary>
		public static string GetTagName(int id,DataSet resData){
			DataTable VarTable=resData.Tables["VarTable"];
			DataRow[]	rows=VarTable.Select("Index="+id.ToString());
			if(rows.Length==0)
				return "";
			else
				return (string)rows[0]["Name"];
		}

		/// <summary>
		/// An id of 0 returns "" without touching MacroSourceTable, so 0 acts as "no macro".
		/// </summary>
		public static string GetMacroSource(DataSet ds,int id){
			if(id==0)
				return "";

			DataTable table=ds.Tables["MacroSourceTable"];
			DataRow[]	rows=table.Select("ID="+id.ToString());
			if(rows.Length==0)
				return "";
			else
				return (string)rows[0]["Macro"];
		}
	
		/// <summary>
		/// Reads an int key and an int length. The length's bytes are skipped only when key is
		/// nonzero, and the key is then resolved through GetMacroSource, so a key of 0 yields "".
		/// </summary>
		public static string ReadMacroData(BinaryReader reader,DataSet resData){
			int key=reader.ReadInt32();
			int len=reader.ReadInt32();
			if(key==0 && len !=0){
				reader.ReadBytes(0);
			}else{
				reader.ReadBytes(len);
			}

			return UncompilerHelper.GetMacroSource(resData,key);
		}

		/// <summary>
		/// Returns the Name column of the PictureTable row with this ID, or null when there is
		/// none.
		/// </summary>
		public static string GetImage(int id,DataSet ds){
			DataTable table=ds.Tables["PictureTable"];
			DataRow[]	rows=table.Select("ID="+id.ToString());
			if(rows.Length==0)
				return null;
			else
				return (string)rows[0]["Name"];
		}

		public static decimal ReadConstant(BinaryReader reader,int type){
			return UncompilerHelper.ReadConstant(reader,(DataTypes)type);
		}

		/// <summary>
		/// Always consumes 4 bytes. Float is read as a single; any other type with the Signed flag
		/// set is read as Int32, and the rest as UInt32. Each result is widened to decimal.
		/// </summary>
		public static decimal ReadConstant(BinaryReader reader,DataTypes type){
			if(type ==DataTypes.Float)
				return Convert.ToDecimal(reader.ReadSingle());

			if((type & DataTypes.Signed)!=0)
				return Convert.ToDecimal(reader.ReadInt32());
			else
				return Convert.ToDecimal(reader.ReadUInt32());
		}

		/// <summary>
		/// Reads a count and then that many strings into text.Text starting at index 0, so the Text
		/// array must already hold at least count slots.
		/// </summary>
		public static void ReadMultiText(BinaryReader reader,Prop_Text text){
			int count=reader.ReadInt32();
			for(int i=0;i<count;i++){
				text.Text[i]=StringProcess.ReadString(reader);
			}
		}

		/// <summary>
		/// Each entry is a string name, a float size and an int style converted through
		/// DataConvert, and it becomes a new Font in font.Fonts[i]; that array must already be
		/// large enough.
		/// </summary>
		public static void ReadMultiFont(BinaryReader reader,Prop_MultiFont font){
			int count=reader.ReadInt32();
			for(int i=0;i<count;i++){
				string name=StringProcess.ReadString(reader);
				float size=reader.ReadSingle();
				FontStyle style=DataConvert.IntToFontStyle(reader.ReadInt32());
                font.Fonts[i] = new Font(name, size, style);
			}
		}
	}
}
