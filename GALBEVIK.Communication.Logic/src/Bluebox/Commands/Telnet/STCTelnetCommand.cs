using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    /// <summary>
    /// STC command on the telnet base.
    /// </summary>
    public class STCTelnetCommand : TelnetCommand, ISTCCommand
    {
        #region Construct

        public STCTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion

        // The terminal's shell has no tool for this request; like the MiniC status in
        // BlueboxCommLogic, it goes over the binary protocol of the same logic.
        public string RestartMiniC()
        {
            return new Local.STCLocalCommand(CommLogic).RestartMiniC();
        }

        public string DisableSOSState()
        {
            return new Local.STCLocalCommand(CommLogic).DisableSOSState();
        }

        public string GetHardwareSoftwareVersion()
        {
            return new Local.STCLocalCommand(CommLogic).GetHardwareSoftwareVersion();
        }
    }
}
