/*
 * Cryptography-key command on the local channel; it adds nothing to CommLocalCommand.
 */
namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class CommCryptographyKeyLocalCommand : CommLocalCommand, ICommCryptographyKeyCommand
    {
        public CommCryptographyKeyLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }
}
