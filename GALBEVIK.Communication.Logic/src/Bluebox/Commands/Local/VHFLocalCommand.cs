#region Using Directives

using GALBEVIK.Communication.Logic.Bluebox.Commands.Local;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    /// <summary>
    ///     Class VHFLocalCommand.
    /// </summary>
    public class VHFLocalCommand : LocalCommand, IVHFCommand
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="VHFLocalCommand" /> class.
        /// </summary>
        /// <param name="commLogic">The comm logic.</param>
        public VHFLocalCommand(BlueboxCommLogic commLogic)
            : base(commLogic)
        {
        }
    }
}
