/*
 * EGC command on the local channel; it declares only the base constructor.
 */
using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class EGCLocalCommand : LocalCommand, IEGCCommand
    {
        public EGCLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }

}
