/*
 * Users command on the Telnet channel; it declares only the base constructor.
 */
namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class UsersTelnetCommand : TelnetCommand, IUsersCommand
    {

        public UsersTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }
}
