/*
 * Telnet form of the cryptography key command; it declares nothing of its own and only passes the
 * comm logic to CommTelnetCommand.
 */
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class CommCryptographyKeyTelnetCommand : CommTelnetCommand, ICommCryptographyKeyCommand
    {
        #region Construct

        public CommCryptographyKeyTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion
    }
}
