namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Command families of the MTX terminal that the Local and Telnet command classes name but
    /// that carry no members yet.
    /// </summary>
    public interface IDBCommand { }
    public interface ICommCommand { }
    public interface ICommMediaCommand : ICommCommand { }
    public interface ICommSystemAddressCommand : ICommCommand { }
    public interface ICommCryptographyKeyCommand : ICommCommand { }
    public interface IEGCCommand { }
    public interface IEnvironmentVariableCommand { }
    public interface IMessageCommand { }
    public interface ITransmissionBehaviourCommand { }
    public interface IUsersCommand { }
    public interface IVHFCommand { }
}
