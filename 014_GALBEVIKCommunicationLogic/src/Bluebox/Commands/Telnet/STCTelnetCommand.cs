using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    /// <summary>
    /// STC command on the telnet base, with no members.
    /// </summary>
    public class STCTelnetCommand : TelnetCommand, ISTCCommand
    {
        #region Construct

        public STCTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion
    }
}
