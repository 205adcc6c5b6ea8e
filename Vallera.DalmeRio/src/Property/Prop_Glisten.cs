/*
 * Persists a single GlistenSpeed as an int32, preceded by a fixed 2000 marker that loading reads
 * and discards.
 */
using System;

namespace Vallera.DalmeRio.Property
{
    [Serializable]
    public class Prop_Glisten : IPersistentObject
    {
        public GlistenSpeed Speed;

        #region IPersistentObject 成員
        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            reader.ReadInt32();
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
