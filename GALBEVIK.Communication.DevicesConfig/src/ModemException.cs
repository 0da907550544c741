/*
 * Exception thrown by CreateModem when the in-process driver install fails.
 */
using System;

namespace BELNETEC.Communication.DevicesConfig
{
    public class ModemException : ApplicationException
    {
        public ModemException(String message) : base (message)
        {
        }
    }
}
