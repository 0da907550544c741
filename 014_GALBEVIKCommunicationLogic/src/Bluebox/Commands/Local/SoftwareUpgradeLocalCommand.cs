using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    /// <summary>
    /// Binary-frame implementation of the software-upgrade command family; it adds no members of
    /// its own.
    /// </summary>
    internal class SoftwareUpgradeLocalCommand : LocalCommand, ISoftwareUpgradeCommand
    {
        public SoftwareUpgradeLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }

}
