using System;
using System.Collections;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// The states of a state component: how the value is read (StateFormat) and the list of
	/// Prop_StateItem_2, one per state.
	/// </summary>
	public class Prop_State_2 : IPersistentObject, IDisposable
	{
		public StateFormats StateFormat = StateFormats.Boolean;
		/// <summary>
		/// Prop_StateItem_2 entries in state order.
		/// </summary>
		public ArrayList States = new ArrayList();

		public Prop_State_2()
		{
		}

		public void Dispose()
		{
			States.Clear();
		}

		#region IPersistentObject Members

		/// <summary>
		/// Version, format, item count, then each item; the items read replace the current ones.
		/// </summary>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int ver = reader.ReadInt32();
			StateFormat = (StateFormats)reader.ReadInt32();
			int count = reader.ReadInt32();
			States.Clear();
			for (int i = 0; i < count; i++)
			{
				Prop_StateItem_2 item = new Prop_StateItem_2();
				item.LoadFromStream(reader, args);
				States.Add(item);
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write((int)StateFormat);
			writer.Write(States.Count);
			foreach (Prop_StateItem_2 item in States)
				item.SaveToStream(writer, args);
		}

		#endregion
	}
}
