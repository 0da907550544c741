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

        /// <summary>
        /// The upgrade runs the upgrade manager in the terminal's shell, which only the Telnet
        /// channel reaches.
        /// </summary>
        public void SoftwareUpgrade(string upgradeFileName, string upgradeManagerFileName)
        {
            new Telnet.SoftwareUpgradeTelnetCommand(CommLogic).SoftwareUpgrade(upgradeFileName, upgradeManagerFileName);
        }
    }

}
