using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    /// <summary>
    /// Binary-frame implementation of the battery command family; it adds no members of its own.
    /// </summary>
    public class BatteryLocalCommand : LocalCommand, IBatteryCommand
    {
        public BatteryLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }

        /// <summary>
        /// The battery report comes from the terminal's ucio_read_bat tool; the binary protocol has
        /// no frame for it, so it is read over the Telnet channel.
        /// </summary>
        public BatteryData GetBatteryData()
        {
            return new Telnet.BatteryTelnetCommand(CommLogic).GetBatteryData();
        }
    }

}
