using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    /// <summary>
    /// Binary-frame implementation of the battery command family; it adds no members of its own.
    /// </summary>
    public class BatteryLocalCommand : LocalCommand, IBatteryCommand
    {
        public BatteryLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }

}
