/*
 * Telnet form of the system address command, with no members of its own; the constructor only
 * hands the comm logic to CommTelnetCommand.
 */
using GALBEVIK.Communication.Logic.Properties;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class CommSystemAddressTelnetCommand : CommTelnetCommand, ICommSystemAddressCommand
    {
        #region Construct

        public CommSystemAddressTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion
    }
}
