/*
 * Sends three header-only requests that share the SWITCH_TO_WAREHOUSE_MODE command id and differ
 * only in format id: warehouse mode, soft reset and hard reset. Each one takes its frame length
 * from the configuration, sends through SendReceiveBinCommand and returns the unit's decoded text
 * reply.
 */
using System;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    internal class SBCLocalCommand : LocalCommand, ISBCCommand
    {

        public SBCLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }

        /// <summary>
        /// The reply text is returned as it is and is not scanned for 'ERR', so an error reply
        /// comes back as a normal result.
        /// </summary>
        public string SetWarehouseMode()
        {
            string result = null;
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.SWITCH_TO_WAREHOUSE_MODE,
                    formatID = (byte)FormatID.SWITCH_TO_WAREHOUSE_ABOARD_SHIP_MODE,
                    requestACK = false,
                    respReq = true,
                    compressionType = CompressionType.Uncompressed,
                    messageLen = 0
                };

                // There is no payload (messageLen 0, message null), so Serialize writes only the
                // 40-bit header.
                byte[] buffer = request.Serialize(totalBytes);
                byte[] resp = SendReceiveBinCommand(buffer);
                // A missing reply throws inside the try, so it takes the same error path as a
                // decoding failure.
                if (resp == null)
                    throw new ArgumentNullException("Response Data");
                BlueboxBinMessage response = BlueboxBinMessage.Deserialize(resp);
                result = response.messageStr;
            }
            catch (Exception e)
            {
                // Unlike the STC and GPS commands, this error message does not include the reply
                // text. If ThrowCommLogicException returns, the method returns null.
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError, e);
            }

            return result;
        }

        /// <summary>
        /// Uses the same command id as SetWarehouseMode; only the format id selects the soft reset.
        /// </summary>
        public string SoftSoftwareReset()
        {
            string result = null;
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.SWITCH_TO_WAREHOUSE_MODE,
                    formatID = (byte)FormatID.SOFT_SOFTWARE_RESET,
                    requestACK = false,
                    respReq = true,
                    compressionType = CompressionType.Uncompressed,
                    messageLen = 0
                };

                byte[] buffer = request.Serialize(totalBytes);
                byte[] resp = SendReceiveBinCommand(buffer);
                if (resp == null)
                    throw new ArgumentNullException("Response Data");
                BlueboxBinMessage response = BlueboxBinMessage.Deserialize(resp);
                result = response.messageStr;
            }
            catch (Exception e)
            {
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError, e);
            }

            return result;
        }

        /// <summary>
        /// Uses the same command id again; the hard-reset format id is the only difference from the
        /// soft reset.
        /// </summary>
        public string HardSoftwareReset()
        {
            string result = null;
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.SWITCH_TO_WAREHOUSE_MODE,
                    formatID = (byte)FormatID.HARD_SOFTWARE_RESET,
                    requestACK = false,
                    respReq = true,
                    compressionType = CompressionType.Uncompressed,
                    messageLen = 0
                };

                byte[] buffer = request.Serialize(totalBytes);
                byte[] resp = SendReceiveBinCommand(buffer);
                if (resp == null)
                    throw new ArgumentNullException("Response Data");
                BlueboxBinMessage response = BlueboxBinMessage.Deserialize(resp);
                result = response.messageStr;
            }
            catch (Exception e)
            {
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError, e);
            }

            return result;
        }
    }
}
