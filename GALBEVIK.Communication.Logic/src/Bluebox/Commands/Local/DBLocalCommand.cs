/*
 * Abstract base of the local database-clearing commands; it adds no members of its own.
 */
using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public abstract class DBLocalCommand : LocalCommand, IDBCommand
    {
        public DBLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }

}
