/*
 * Loads sub-macro source data back into the project's sub-macro manager. It reads the layout
 * written by SubMacroCompiler.OutputSource: version, count, then ID, comment and code for each
 * entry.
 */
using System.Data;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;

using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	internal class SubMacroUncompiler
	{
		private SubMacroUncompiler()
		{
		}

		private static void Uncompiler_1000v(int version,DataSet dataset,IProject project,BinaryReader reader)
		{
			SubMacroManager subMacroManager = (SubMacroManager)project.GetManager("SubMacroManager");
			int size=reader.ReadInt32();
			// The loop runs as many times as the count read from the file, so a count larger than
			// the data present ends in a read past the end of the stream.
			for(int i=0;i<size;i++)
			{			
				SubMacroObject sob=new SubMacroObject();
				int id= reader.ReadInt32();
				sob.Comment=StringProcess.ReadString(reader);
				sob.MacroCode=StringProcess.ReadString(reader);
				subMacroManager.Add(id,sob);
			}			
		}
		
	public static void Uncompiler(DataSet dataset,IProject project,string sourceDataPath)
		{
			// With no source file the project is left unchanged.
			if(!File.Exists(sourceDataPath+  "Project\\SubMacroSrc.dat"))
				return;

			Stream stream = new FileStream(sourceDataPath+  "Project\\SubMacroSrc.dat",FileMode.Open,FileAccess.Read );
			BinaryReader reader= new BinaryReader(stream);	

			// The version header is read and passed on, but only the 1000 layout reader is called.
			int version=reader.ReadInt32();

			Uncompiler_1000v(version,dataset,project,reader);

			stream.Close();
		}
	}
}
