/*
 * Telnet form of the comm media command; it adds no members and only forwards the comm logic to
 * CommTelnetCommand's constructor.
 */
using GALBEVIK.Communication.Logic.Properties;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class CommMediaTelnetCommand : CommTelnetCommand, ICommMediaCommand
    {
        #region Construct

        public CommMediaTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion
    }
}
