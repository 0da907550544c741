using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    /// <summary>
    /// Area command on the shared telnet base.
    /// </summary>
    public class AreaTelnetCommand : TelnetCommand, IAreaCommand
    {
        #region Construct

        public AreaTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion

        // The terminal's shell has no tool for this request; like the MiniC status in
        // BlueboxCommLogic, it goes over the binary protocol of the same logic.
        public string SetFishnetMode(FishnetModeID fishnetMode)
        {
            return new Local.AreaLocalCommand(CommLogic).SetFishnetMode(fishnetMode);
        }
    }
}
