#region Using directives

using System;
using System.Linq;
using System.Threading;
using GALBEVIK.Communication.Logic.Properties;
using GALBEVIK.Communication.Logic.Utilities;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    internal class SoftwareUpgradeTelnetCommand : TelnetCommand, ISoftwareUpgradeCommand
    {
        private const string ChangePermissionsFile = "chmod 755";

        private const string ErrNoSuchFileOrDirectory = "No such file or directory";
        private const string ErrNotFound = "not found";
        private const string ErrPermissionDenied = "Permission denied";

        public SoftwareUpgradeTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {
        }

        #region ISoftwareUpgradeCommand

        /// <summary>
        /// Both files are expected in /tmp on the terminal. The manager is made executable first
        /// and then run with the upgrade file as its argument.
        /// </summary>
        public void SoftwareUpgrade(string upgradeFileName, string upgradeManagerFileName)
        {
            // Set update scripts permitions.
            try
            {
                string command = ChangePermissionsFile + " /tmp/" + QuoteShellArgument(upgradeManagerFileName);

                string output = SendReceiveTelnetCommand(command);
                // IndexOf > 0 skips a match at position 0, so only errors preceded by echoed text
                // are detected.
                if (!string.IsNullOrEmpty(output) && (output.IndexOf(ErrNoSuchFileOrDirectory, StringComparison.InvariantCultureIgnoreCase) > 0 || output.IndexOf(ErrNotFound, StringComparison.InvariantCultureIgnoreCase) > 0))
                {
                    // This plain Exception is not caught in this block, so it escapes
                    // SoftwareUpgrade directly instead of going through ThrowCommLogicException.
                    throw new Exception(output);
                }
            }
            catch (CommLogicException ex) when (ex.Message.Contains("returned an empty string"))
            {
                //In this case, if the MTM has reset they will return an empty string or 'MTM')
                //We continue this process
            }

            // Execute update.
            try
            {
                // Arguments are quoted so file names containing spaces or shell characters reach
                // the script as single arguments.
                string command = "/tmp/" + QuoteShellArgument(upgradeManagerFileName) + " /tmp/" + QuoteShellArgument(upgradeFileName);

                string output = SendReceiveTelnetCommand(command);
                // An empty reply is taken as a terminal reset during the upgrade and is tolerated
                // by the catch below, not treated as failure.
                if (!string.IsNullOrEmpty(output) && output.IndexOf(ErrPermissionDenied, StringComparison.InvariantCultureIgnoreCase) > 0)
                {
                    throw new Exception(output);
                }

                //wait for 2 seconds to make sure the mtm has little time to reset/kill the process
                Thread.Sleep(2000);
            }
            catch (CommLogicException ex) when (ex.Message.Contains("returned an empty string"))
            {
                //In this case, if the MTM has reset they will return an empty string (MTM prompt)
                //We continue this process
            }
            catch (Exception ex)
            {
                this.CommLogic.ThrowCommLogicException(Resources.BBStateSendingMTXUpgradeCommandError, ex);
            }
        }

        #endregion

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '\'' so the shell
        /// rebuilds it literally. For example, a'b becomes 'a'\''b'. Null or empty input yields an
        /// empty string.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return "'" + value.Replace("'", "'\\''") + "'";
        }

    }
}
