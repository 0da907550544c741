using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    /// <summary>
    /// Database transmission command on the DB telnet base.
    /// </summary>
    public class DBTransmissionTelnetCommand : DBTelnetCommand, IDBTransmissionCommand
    {
        #region Construct

        public DBTransmissionTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion
    }
}
