// Stand-in for BELNETEC.Communication.DialUpModem's RegisterModem, which installs Windows' generic
// modem driver (Setup API) on a COM port, with only the members that GALBEVIK.Communication.DevicesConfig's Modem calls. Under Mono a
// serial port needs no driver: a port exists when Mono lists it or its device file is there, and the
// "install" succeeds for such a port.
using System;
using System.IO;
using System.IO.Ports;

namespace BELNETEC.Communication.DialUpModem
{
    public class RegisterModem
    {
        public bool PortExists(string comPort)
        {
            return !String.IsNullOrEmpty(comPort) && (Array.IndexOf(SerialPort.GetPortNames(), comPort) >= 0 || (comPort.StartsWith("/dev/") && File.Exists(comPort)));
        }

        public bool InstallRootEnumeratedDriver(string hardwareId, string infPath, string comPort, ref string description)
        {
            description = PortExists(comPort) ? "" : "Port " + comPort + " not found";
            return description == "";
        }
    }
}
