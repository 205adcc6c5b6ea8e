using System;

using System.Windows.Forms;
using System.IO;

namespace Vallera.DalmeRio.Device
{
    public enum PortType
    {
        Unknown = 0,
        SerialPort = 1,
        Ethernet = 2,
        /// <summary>
        /// The placeholder port of the panel itself in the compiled connection table.
        /// </summary>
        Virtual = 255
    }
    public interface IPortProperties
    {
        PortType Type
        { 
            get;
        }
        /// <summary>
        /// Returns the control used to edit the port settings.
        /// </summary>
        Control GetControlPanl
        {
            get;
        }

        int PLC_ID
        {
            get;set;
        }

        /// <summary>
        /// SaveToStream and LoadFromStream must use the same layout.
        /// </summary>
        void SaveToStream(System.IO.Stream s);
        void LoadFromStream(System.IO.Stream s);
    }
}
