/*
 * Holds an area count with parallel arrays of enable flags and end values, which default to five
 * entries with only the first enabled, and persists them through the IPersistentObject stream
 * methods.
 */
using System;

using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Component
{
	[Serializable]
	public class Prop_CircleDialArea :IPersistentObject
	{
		public int AreaCount = 0;
		public bool[] IsEnableFlage = {true,false,false,false,false};
		public decimal[] EndValue = {0,0,0,0,0};
		
		public Prop_CircleDialArea()
		{
		}
		
		/// <summary>
		/// Reads the fields in exactly the order SaveToStream writes them; the leading int, written
		/// as 2000, is read and discarded, and each array is recreated at its stored length.
		/// </summary>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32();
			AreaCount = reader.ReadInt32();
			
			int cnt = reader.ReadInt32();
			IsEnableFlage = new bool[cnt];
			for (int i=0;i<cnt;i++)
			{
				IsEnableFlage[i] = reader.ReadBoolean();
			}
			cnt = reader.ReadInt32();
			EndValue = new decimal[cnt];
			for (int i=0;i<cnt;i++)
			{
				EndValue[i] = reader.ReadDecimal();
			}
			
		}
		
		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(AreaCount);
			
			writer.Write(IsEnableFlage.Length);
			foreach(bool boo in IsEnableFlage)
			{
				writer.Write(boo);
			}
			
			writer.Write(EndValue.Length);
			foreach (decimal d in EndValue)
			{
				writer.Write(d);
			}			

			
		}
	}
}
