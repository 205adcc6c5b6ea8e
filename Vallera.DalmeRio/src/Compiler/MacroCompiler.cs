/*
 * Writes the MacroSourceTable rows to a stream: an Int32 format version of 1000, then the row
 * count, then each row's Int32 ID and its Macro text as a BinaryWriter length-prefixed UTF-16
 * string.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.Project;
namespace Vallera.DalmeRio.Compiler
{
	internal class MacroCompiler
	{
		private MacroCompiler()
		{
		}
		static public void Output(DataSet dataset,IProject project,System.IO.Stream stream)
		{
			DataTable macroSrc=dataset.Tables["MacroSourceTable"];
			BinaryWriter w=new BinaryWriter(stream,System.Text.Encoding.Unicode);
			MacroManager mm=MacroManager.GetMacroManager;
			w.Write(1000);//file version
			w.Write(macroSrc.Rows.Count);
			foreach(DataRow row in macroSrc.Rows)
			{
				w.Write((int)row["ID"]);
				w.Write((string)row["Macro"]);
			}
		}
	}
}
