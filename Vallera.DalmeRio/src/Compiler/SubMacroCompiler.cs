/*
 * Writes a project's sub-macros to binary streams in two forms: compiled through the macro
 * manager, or as source text. Both forms start with the header value 1000 followed by the
 * sub-macro count.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Text;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;

using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	internal class SubMacroCompiler
	{
		private SubMacroCompiler()
		{
		}
		
		public static void Output(DataSet dataset,IProject project,Stream stream)
		{
			BinaryWriter w=new BinaryWriter(stream, Encoding.Unicode);
			MemoryStream tempstream;

			MacroManager macroManager = MacroManager.GetMacroManager;
			// One label list is passed to every translation in the loop.
			ArrayList lables=new ArrayList();

			SubMacroManager subMacroManager = (SubMacroManager)project.GetManager("SubMacroManager");
			int[] ids=subMacroManager.GetAllSubMacroID();
			w.Write(1000);

			w.Write(ids.Length);
			// Each macro is translated into its own memory stream first, so its byte length is
			// known and written as an int before the bytes are copied to the output.
			foreach(int id in ids)
			{
				tempstream = new MemoryStream();
				SubMacroObject sob=subMacroManager.GetSubMacro(id);
				macroManager.MacroMacroTranslate(id,sob.MacroCode,lables,tempstream);
				w.Write(id);
				w.Write(Convert.ToInt32(tempstream.Length));
				tempstream.WriteTo(stream);
				tempstream.Close();

			}
			
				
		}

		/// <summary>
		/// Per sub-macro, writes the ID, then the comment, then the macro code. This is the layout
		/// SubMacroUncompiler reads back.
		/// </summary>
		public static void OutputSource(DataSet dataset,IProject project,Stream stream)
		{
			BinaryWriter w=new BinaryWriter(stream, Encoding.Unicode);
			SubMacroManager subMacroManager = (SubMacroManager)project.GetManager("SubMacroManager");
			int[] ids=subMacroManager.GetAllSubMacroID();
			w.Write(1000);
			w.Write(ids.Length);
			
			foreach(int id in ids)
			{
				SubMacroObject sob=subMacroManager.GetSubMacro(id);
				w.Write(id);
				StringProcess.WriteString(w,sob.Comment);
				StringProcess.WriteString(w,sob.MacroCode);
			}
		}
	}
}
