/*
 * System-address command on the local channel; it declares only the base constructor.
 */
namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class CommSystemAddressLocalCommand : CommLocalCommand, ICommSystemAddressCommand
    {
        public CommSystemAddressLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }

}
