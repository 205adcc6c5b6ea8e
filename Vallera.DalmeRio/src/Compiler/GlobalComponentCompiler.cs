using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Writes TopComponent.dat from the GlobalComponent table: the compiled components that are
	/// shown above every screen.
	/// </summary>
	class GlobalComponentCompiler
	{
		private GlobalComponentCompiler()
		{
		}

		/// <summary>
		/// Layout 1000: count, then per component its ID, byte length and data.
		/// </summary>
		public static void Output(DataSet dataset, IProject project, Stream stream)
		{
			DataTable table = dataset.Tables["GlobalComponent"];
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(1000);
			writer.Write(table.Rows.Count);
			foreach (DataRow row in table.Rows)
			{
				byte[] data = (byte[])row["Data"];
				writer.Write((int)row["ID"]);
				writer.Write(data.Length);
				writer.Write(data);
			}
			writer.Flush();
		}
	}
}
