/*
 * VHF command on the Telnet channel; it declares only the base constructor.
 */
namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class VHFTelnetCommand : TelnetCommand, IVHFCommand
    {

        public VHFTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic) { }
    }

}
