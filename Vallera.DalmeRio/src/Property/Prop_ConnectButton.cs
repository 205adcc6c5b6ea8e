/*
 * Persists one GUID reference for a connect button, written after a leading marker value of 2000.
 */
using System;

namespace Vallera.DalmeRio.Property
{
    [Serializable]
    public class Prop_ConnectButton : IPersistentObject
    {
        public Guid ConnectIndex;
        
        public Prop_ConnectButton()
        {
        }

        #region Sync Memory To Stream ==================================================
        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The marker is read and thrown away, so any stored value is accepted.
            reader.ReadInt32();
            ConnectIndex = reader.ReadGuid();
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(ConnectIndex);
        }
        #endregion
    }
}
