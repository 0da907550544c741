/*
 * Telnet form of the message command, declaring no members; its constructor only forwards the comm
 * logic to TelnetCommand.
 */
using GALBEVIK.Communication.Logic.Properties;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class MessageTelnetCommand : TelnetCommand, IMessageCommand
    {
        #region Construct

        public MessageTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion

    }
}
