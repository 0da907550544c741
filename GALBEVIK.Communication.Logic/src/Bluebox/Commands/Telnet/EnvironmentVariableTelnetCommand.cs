/*
 * Telnet form of the environment variable command; it declares no members and only passes the comm
 * logic to TelnetCommand.
 */
#region Using directives

using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
	public class EnvironmentVariableTelnetCommand : TelnetCommand, IEnvironmentVariableCommand
    {
		#region Construct

		public EnvironmentVariableTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
		{
			
		}

		#endregion
	}
}
