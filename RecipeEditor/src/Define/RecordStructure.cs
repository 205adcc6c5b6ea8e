/*
 * One recipe row: its Guid, name and values, ordered to match the list's elements.
 */
using System;
using System.Collections;

namespace Vallera.AnalyseRPFile.Define
{
	[Serializable]
	public class RecordStructure
	{
		public Guid Index = Guid.Empty;
		public string DataName = null;
		public ArrayList Values = new ArrayList();
	}
}
