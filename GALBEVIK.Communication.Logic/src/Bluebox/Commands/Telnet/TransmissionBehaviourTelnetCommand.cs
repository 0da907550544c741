/*
 * Transmission-behaviour command on the Telnet channel; it declares only the base constructor.
 */
namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class TransmissionBehaviourTelnetCommand : TelnetCommand, ITransmissionBehaviourCommand
    {

        public TransmissionBehaviourTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }
}
