/*
 * Pairs a port name with an optional description.
 */
using System;

namespace BELNETEC.Communication.DevicesConfig
{
    public class COMPort
    {
        public string Port { get; set; }
        public string Description { get; set; }

        public COMPort(string port, string desc)
        {
            Port = port;
            Description = desc;
        }

        public override string ToString()
        {
            string res = Port;
            // Gives "COM3 - USB Serial", or just "COM3" when the description is null or empty.
            if (!String.IsNullOrEmpty(Description))
                res = res + " - " + Description;
            return res;
        }
    }
}
