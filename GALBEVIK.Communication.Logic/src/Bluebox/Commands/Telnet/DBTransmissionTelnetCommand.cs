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

        // The terminal's shell has no tool for this request; like the MiniC status in
        // BlueboxCommLogic, it goes over the binary protocol of the same logic.
        public string CleanDBTrasmission()
        {
            return new Local.DBTransmissionLocalCommand(CommLogic).CleanDBTrasmission();
        }
    }
}
