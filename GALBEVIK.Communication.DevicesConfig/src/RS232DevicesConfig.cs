/*
 * Serial-port settings: a COM port name, empty by default, and a modem-created flag, false by
 * default.
 */
using System.Xml.Serialization;
using BELNETEC.Utilities;

namespace BELNETEC.Communication.DevicesConfig
{
    public class RS232DevicesConfig : AbstractConfig
    {
        public string COMPort { get; set; }
        public bool ModemCreated { get; set; }

        public RS232DevicesConfig()
        {
            COMPort = "";
            ModemCreated = false;
        }
    }
}
