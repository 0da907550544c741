/*
 * Abstract base for comm telnet commands such as the media and system address ones; it only
 * forwards the comm logic to TelnetCommand.
 */
#region Using directives

using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public abstract class CommTelnetCommand : TelnetCommand, ICommCommand
    {
        #region Construct

        public CommTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion
    }
}
