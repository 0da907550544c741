using GALBEVIK.Communication.Logic.Bluebox.LogDump;
using GALBEVIK.Communication.Logic.Bluebox.SignatureChecks;
using GALBEVIK.Communication.Logic.Bluebox.Upgrade;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    /// <summary>
    /// Area command on the shared telnet base, declaring no members of its own.
    /// </summary>
    public class AreaTelnetCommand : TelnetCommand, IAreaCommand
    {
        #region Construct

        public AreaTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion
    }
}
