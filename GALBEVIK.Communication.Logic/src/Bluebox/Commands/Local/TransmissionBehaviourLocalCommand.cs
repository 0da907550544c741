#region Using Directives

using GALBEVIK.Communication.Logic.Bluebox.Commands.Local;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    /// <summary>
    ///     Class TransmissionBehaviourLocalCommand.
    /// </summary>
    public class TransmissionBehaviourLocalCommand : LocalCommand, ITransmissionBehaviourCommand
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="TransmissionBehaviourLocalCommand" /> class.
        /// </summary>
        /// <param name="commLogic">The comm logic.</param>
        public TransmissionBehaviourLocalCommand(BlueboxCommLogic commLogic)
            : base(commLogic)
        {
        }
    }
}
