/*
 * Archives terminal record folders over the telnet session. CompressRecords maps a RecordType to
 * one fixed tar command that writes a gzip archive under /tmp. DeleteCompressedRecords sends
 * whatever command the caller passes. Send failures in both methods are reported through the comm
 * logic with the same resource message.
 */
#region Using directives

using System;
using System.Net.Sockets;
using GALBEVIK.Communication.Logic.Properties;
using GALBEVIK.Communication.Logic.Utilities;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    internal class CompressRecordsTarGZTelnetCommand : TelnetCommand, ICompressRecordsTarGZ
    {
        #region TarGZ
        /// <summary>
        /// Each record type writes its own archive name under /tmp, so archiving one type does not
        /// overwrite another's file; the All archive covers the paths of the other three plus the
        /// .gz logs.
        /// </summary>
        private const string mtxAllRecordsTarCommand = "tar czf /tmp/mtm_AllRecords.tgz /etc/mtm/ /var/log/*log /var/log/*.gz /var/db/";
        private const string mtxConfigurationTarCommand = "tar czf /tmp/mtm_Configuration.tgz /etc/mtm";
        private const string mtxExecutionTarCommand = "tar czf /tmp/mtm_Execution.tgz /var/log/*log";
        private const string mtxDatabasesTarCommand = "tar czf /tmp/mtm_Databases.tgz /var/db";

        #endregion

        #region Construct

        public CompressRecordsTarGZTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {
        }

        #endregion

        #region ICompressRecordsTarGZ

        public void CompressRecords(RecordType recordType)
        {
            string command = null;
            try
            {
                // A RecordType with no case leaves command null, so nothing is sent and no error
                // is raised.
                switch (recordType)
                {
                    case RecordType.All:
                        command = mtxAllRecordsTarCommand;
                        break;
                    case RecordType.Execution:
                        command = mtxExecutionTarCommand;
                        break;
                    case RecordType.Configuration:
                        command = mtxConfigurationTarCommand;
                        break;
                    case RecordType.Databases:
                        command = mtxDatabasesTarCommand;
                        break;
                    default:
                        break;
                }

                if (!string.IsNullOrEmpty(command))
                {
                    SendReceiveTelnetCommand(command,true, 300, 300000);
                }
            }
            catch (Exception ex)
            {
                this.CommLogic.ThrowCommLogicException(Resources.BBStateSendingCompressFileCommandError, ex);
            }
        }

        /// <summary>
        /// The command text is sent unchanged and the shell's reply is returned as it is.
        /// </summary>
        public string DeleteCompressedRecords(string command)
        {
            string result = null;
            try
            {
                result = SendReceiveTelnetCommand(command);
            }
            catch (Exception ex)
            {
                this.CommLogic.ThrowCommLogicException(Resources.BBStateSendingCompressFileCommandError, ex);
            }
            return result;
        }

        #endregion

    }
}
