/*
 * Environment-variable command on the local binary channel; it declares nothing beyond the base
 * constructor taking the comm logic.
 */
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class EnvironmentVariableLocalCommand : LocalCommand, IEnvironmentVariableCommand
    {
        public EnvironmentVariableLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }

}
