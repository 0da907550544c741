#region Using Directives

using GALBEVIK.Communication.Logic.Bluebox.Commands.Local;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    /// <summary>
    ///     Class UsersLocalCommand.
    /// </summary>
    public class UsersLocalCommand : LocalCommand, IUsersCommand
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="UsersLocalCommand" /> class.
        /// </summary>
        /// <param name="commLogic">The comm logic.</param>
        public UsersLocalCommand(BlueboxCommLogic commLogic)
            : base(commLogic)
        {
        }
    }
}
