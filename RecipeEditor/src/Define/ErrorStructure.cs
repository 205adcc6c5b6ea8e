/*
 * Collects one file and list name with two separate lists of errors, for elements and for data.
 */
using System.Collections;

namespace Vallera.AnalyseRPFile.Define
{
	public class ErrorStructure
	{
		public string FileName = null;
		public string ListName = null;
		public ArrayList ElementErrorList = new ArrayList();
		public ArrayList DataErrorList = new ArrayList();
	}
}
