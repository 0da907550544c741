/*
 * Message command on the local channel; it declares only the base constructor.
 */
namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class MessageLocalCommand : LocalCommand, IMessageCommand
    {
        public MessageLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }

    }
}
