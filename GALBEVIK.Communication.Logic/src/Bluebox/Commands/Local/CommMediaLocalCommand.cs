/*
 * Media command on the local channel; it declares only the base constructor.
 */
namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class CommMediaLocalCommand : CommLocalCommand, ICommMediaCommand
    {
        public CommMediaLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }
}
