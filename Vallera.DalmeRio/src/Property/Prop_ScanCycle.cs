/*
 * Serializable holder for one integer scan cycle value, kept in Cycle.
 */
using System;

namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// Prop_ScanCycle 的摘要描述。
	/// </summary>
	[Serializable]
	public class Prop_ScanCycle
	{
        public int Cycle;
		public Prop_ScanCycle()
		{
			
		}
	}
}
