/*
 * A recipe list: columns in Element, rows in Record, its record file name, and the version
 * SaveToRecordFile writes first; ToString shows Name.
 */
using System;

namespace Vallera.AnalyseRPFile.Define
{
	[Serializable]
	public class ListStructure
	{
		public Guid Index = Guid.Empty;
		public string Name = null;
		public int RecordVersion = 0;
		public string RecordFileName = null;
		public bool IsActiveCut = false;
		public ElementCollection Element = new ElementCollection();
		public RecordCollection Record = new RecordCollection();

		public override string ToString()
		{
			return Name;
		}
	}
}
