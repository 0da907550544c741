/*
 * Telnet form of the EGC command with no members of its own; its constructor passes the comm logic
 * to TelnetCommand.
 */
#region Using directives

using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
	public class EGCTelnetCommand : TelnetCommand, IEGCCommand
    {
		#region Construct

		public EGCTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
		{
			
		}

		#endregion
	}
}
