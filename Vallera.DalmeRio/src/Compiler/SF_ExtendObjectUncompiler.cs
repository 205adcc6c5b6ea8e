/*
 * Rebuilds an SF_ExtendObject from a compiled stream: the base uncompiler reads its part first,
 * then this override reads the object's properties text from the same stream.
 */
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler 
{
	public class SF_ExtendObjectUncompiler:SF_ComponentUncompiler
	{
		private const int _ID = 0xFFFF;

		public SF_ExtendObjectUncompiler()
		{
		
		}

		#region SF_ComponentUncompiler abstrace function


		protected override BaseComponent OnCreateComponent()
		{
			return new SF_ExtendObject();
		}

		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, System.IO.Stream stream, int id)
		{
			base.OnUncompiler(project, c, ds, stream, id);

			BinaryReader br = new BinaryReader(stream);
			SF_ExtendObject extendObject = c as SF_ExtendObject;
            
		
			// Reads and drops a 32-bit value that comes before the properties text. Without this
			// read, the string read would start four bytes too early.
			br.ReadInt32();
			extendObject.Properties = StringProcess.ReadString(br);
		}

		#endregion
	}
}
