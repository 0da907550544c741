/*
 * Abstract base of the local comm commands; it only passes the comm logic to LocalCommand.
 */
using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public abstract class CommLocalCommand : LocalCommand, ICommCommand
    {
        public CommLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }

}
