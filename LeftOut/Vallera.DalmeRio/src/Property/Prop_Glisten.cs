/*
 * Holds a glisten speed setting and persists it as a version number followed by the speed's
 * integer value.
 */
namespace Vallera.DalmeRio.Property
{
	using System;

	[Serializable]
	public class Prop_Glisten : IPersistentObject
	{
		/// <summary>
		/// Defaults to GlistenSpeed.Nothing until it is set or loaded.
		/// </summary>
		public GlistenSpeed Speed = GlistenSpeed.Nothing;

		public Prop_Glisten()
		{

		}

		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32(); // 版本號碼，目前沒有用到

            Speed = (GlistenSpeed)reader.ReadInt32();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
            writer.Write((int)Speed);
		}

		#endregion
	}
}
