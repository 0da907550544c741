using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    /// <summary>
    /// Database position command on the DB telnet base.
    /// </summary>
    public class DBPositionTelnetCommand : DBTelnetCommand, IDBPositionCommand
    {
        #region Construct

        public DBPositionTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion
    }
}
