/*
 * Exposes GPS operations for the telnet connection. Only the manual position request runs as a
 * shell command; each other operation builds a new Local.GPSLocalCommand on the same comm logic
 * and returns its result.
 */
#region Using directives

using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Utilities;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class GPSTelnetCommand : TelnetCommand, IGPSCommand
    {
        /// <summary>
        /// Shell command whose raw reply GetManualPositionMessage returns.
        /// </summary>
        private const string TelnetGetManualPos = "mtm_request TX_POS_HMI";

        #region Construct

        public GPSTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion

        /// <summary>
        /// Returns the shell reply without parsing it.
        /// </summary>
        public string GetManualPositionMessage()
        {
            return SendReceiveTelnetCommand(TelnetGetManualPos);
        }

        // The terminal's shell has no tool for this request; like the MiniC status in
        // BlueboxCommLogic, it goes over the binary protocol of the same logic.
        public void ExecuteGPSCommand()
        {
            new Local.GPSLocalCommand(CommLogic).ExecuteGPSCommand();
        }

        /// <summary>
        /// A fresh local command is built per call, so this class keeps no GPS state between calls.
        /// </summary>
        public string GetPositionMessage()
        {
            return new Local.GPSLocalCommand(CommLogic).GetPositionMessage();
        }

        public GPSData GetPosition()
        {
            return new Local.GPSLocalCommand(CommLogic).GetPosition();
        }

        /// <summary>
        /// The chosen GPS is passed straight to the local command.
        /// </summary>
        public GPSData GetPositionFromSpecificGPS(GPSID gpsID)
        {
            return new Local.GPSLocalCommand(CommLogic).GetPositionFromSpecificGPS(gpsID);
        }

        public void StartGPS()
        {
            new Local.GPSLocalCommand(CommLogic).StartGPS();
        }

        public string RestartGPS()
        {
            return new Local.GPSLocalCommand(CommLogic).RestartGPS();
        }

        public void StopGPS()
        {
            new Local.GPSLocalCommand(CommLogic).StopGPS();
        }

        public void GetGPSVersion()
        {
            new Local.GPSLocalCommand(CommLogic).GetGPSVersion();
        }
    }
}
