using System;
using System.IO;

namespace Vallera.DalmeRio.Property
{
    [Serializable]
    public class Prop_SipButton : IPersistentObject
    {        
        public Int32 comm;

        #region Constructor
        public Prop_SipButton()
        {
        }
        #endregion

        #region Compiler Member Function
        /// <summary>
        /// Load From Temp .stem Stream
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="args"></param>
        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // Discards the version number that SaveToStream writes first. Skipping this read would
            // load the version into comm.
            reader.ReadInt32();
            // The order of reads must match SaveToStream: version, then comm.
            comm = reader.ReadInt32();                           
        }

        /// <summary>
        /// Save To Temp .stem Stream
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="args"></param>
        public void SaveToStream(PersistentWriter writer,PersistentArgs args)
        {
            //define version in the code
            writer.Write(2000);
            writer.Write(comm);
        }
        #endregion
    }
}
