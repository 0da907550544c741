/*
 * Abstract base for commands; it keeps the BlueboxCommLogic passed to its constructor, and only
 * the constructor sets it.
 */
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    public abstract class Command
    {
        public BlueboxCommLogic CommLogic { get; private set; }

        public Command(BlueboxCommLogic commLogic)
        {
            this.CommLogic = commLogic;
        }
    }
}
