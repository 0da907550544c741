using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    /// <summary>
    /// Database access command on the DB telnet base.
    /// </summary>
    public class DBAccessTelnetCommand : DBTelnetCommand, IDBAccessCommand
    {
        #region Construct

        public DBAccessTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion

        // The terminal's shell has no tool for this request; like the MiniC status in
        // BlueboxCommLogic, it goes over the binary protocol of the same logic.
        public string CleanDBAccess()
        {
            return new Local.DBAccessLocalCommand(CommLogic).CleanDBAccess();
        }
    }
}
