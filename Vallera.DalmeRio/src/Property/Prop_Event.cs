using System;
using System.Drawing.Design;

using System.Runtime.Serialization;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;



namespace Vallera.DalmeRio.Property
{
    /// <summary>
    /// Summary description for Prop_Keyboard.
    /// </summary>
    public class Prop_Keyboard : IPersistentObject
    {
        public KeyboardAction Action;
        /// <summary>
        /// Which keyboard screen this action targets.
        /// </summary>
        public int ScreenNo; // SCREEN 1 or SCREEN 2 keyboard

        public Prop_Keyboard()
        {
        }

        /// <summary>
        /// The version is read but not checked, so all versions use one layout.
        /// </summary>
        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // Don't change the following code. Because you may use the version later.
            int version = reader.ReadInt32();
            
            // 開始載入屬性的內容
            Action = (KeyboardAction)reader.ReadInt32();
            ScreenNo = reader.ReadInt32();

           
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Version 2000; LoadFromStream expects action then screen number after it.
            writer.Write(2000); // Write version number;

            writer.Write((int)Action);
            writer.Write(ScreenNo);
        }
    }


    /// <summary>
    /// Summary description for Prop_Event.
    /// </summary>
    public class Prop_Event : IPersistentObject
    {
        public string Name = "";
        public string MacroCode = "";

        public Prop_Event()
        {
        }

        public Prop_Event(string name)
        {
            Name = name;
        }


        /// <summary>
        /// Serialization constructor; needs Name and MacroCode entries.
        /// </summary>
        protected Prop_Event(SerializationInfo info, StreamingContext context)
        {
            Name = info.GetString("Name");
            MacroCode = info.GetString("MacroCode");
        }

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // Don't change the following code. Because you may use the version later.
            int version = reader.ReadInt32();

            // 開始載入屬性的內容
            Name = reader.ReadString();
            MacroCode = reader.ReadString();

            
        }

        /// <summary>
        /// Field order must match LoadFromStream: version, name, macro code.
        /// </summary>
        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000); // Write version number;

            writer.Write(Name);
            writer.Write(MacroCode);
        }
    }
}
