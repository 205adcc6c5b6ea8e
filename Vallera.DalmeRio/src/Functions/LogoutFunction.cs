/*
 * Implements a function with no settings of its own: it reports a fixed ID, clones by copying base
 * state, persists only a version marker and compiles to one fixed integer.
 */
using System.Collections;
using System.Data;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Functions
{
	public class LogoutFunction : FunctionBase
	{
		public LogoutFunction()
		{
		}

		#region Abstract Method of Function
		public override int ID
		{
			get
			{
				return 18;
			}
		}

		public override Functions.FunctionBase Clone()
		{
			LogoutFunction c = new LogoutFunction();
			AssignTo(c);
			return c;
		}

		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{

		  // Only the current version marker is written; loading compares against it.
		  writer.Write( DfnFunction.Project_Infinity );

		}

		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{

			int version = reader.ReadInt32();
			// Older streams carry one extra boolean, read and dropped so the reader lands past it.
			if( version < DfnFunction.Project_Infinity )
				reader.ReadBoolean();

		}

		public override void Compiler(IProject project, DataSet resData, System.IO.Stream stream)
		{
              CompileWriter writer = new CompileWriter(stream);
			  writer.Write(1000);
            
		}

		public override void Uncompiler(int version, DataSet resData, System.IO.Stream stream)
		{
              CompileReader reader = new CompileReader(stream);
              // Reads back the single integer that Compiler writes.
              version = reader.ReadInt32();
		}
		
		public override bool DataChecked(IProject project, ArrayList outputMessage)
		{
			
		  return true;
		}

		#endregion
	}
}
