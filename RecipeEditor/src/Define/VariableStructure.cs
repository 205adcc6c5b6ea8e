/*
 * A variable file entry: its ID, Guid and data type.
 */
using System;

namespace Vallera.AnalyseRPFile.Define
{
	public class VariableStructure
	{
		public int ID;
		public Guid Index;
		public DataTypes DataType;
	}
}
