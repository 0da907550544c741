/*
 * Abstract base for the database telnet commands, tying TelnetCommand to IDBCommand; its
 * constructor only forwards the comm logic.
 */
#region Using directives

using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
	public abstract class DBTelnetCommand : TelnetCommand, IDBCommand
	{
		#region Construct

		public DBTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
		{
			
		}

		#endregion
	}
}
