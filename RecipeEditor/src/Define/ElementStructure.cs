/*
 * One list column: its name, data type code in TagIndex, and decimal places, defaulting to 2.
 */
using System;

namespace Vallera.AnalyseRPFile.Define
{
	[Serializable]
	public class ElementStructure
	{
		public Guid Index = Guid.Empty;
		public string ElementName = null;
		public int TagIndex = 0;
		public int DotPosition = 2;
	}
}
