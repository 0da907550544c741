#region Using directives

using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class GPSTelnetCommand : TelnetCommand, IGPSCommand
    {
        /// <summary>
        /// Asks the terminal to send a position report right away.
        /// </summary>
        private const string TelnetGetManualPos = "mtm_request TX_POS_HMI";

        #region Construct

        public GPSTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion

        public string GetManualPositionMessage()
        {
            // Returns the raw reply unparsed, so callers interpret the text.
            return SendReceiveTelnetCommand(TelnetGetManualPos);
        }
    }
}
