/*
 * Sends the mission-system requests under one command id, STC_MISSION_SYSTEM, told apart by format
 * id: MiniC restart, SOS-state disable, and a hardware and software version query. Each one builds
 * a frame, serializes it with the configured length, sends it and returns the decoded reply text.
 * Any failure is handed to ThrowCommLogicException with that text in brackets.
 */
using System;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class STCLocalCommand : LocalCommand, ISTCCommand
    {
        public STCLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }

        /// <summary>
        /// Carries a one-bit payload of 0 with messageLen 1, and returns the reply without an 'ERR'
        /// check.
        /// </summary>
        public string RestartMiniC()
        {
            string result = null;
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.STC_MISSION_SYSTEM,
                    formatID = (byte)FormatID.STC_MINIC_RESTART,
                    requestACK = false,
                    respReq = true,
                    compressionType = CompressionType.Uncompressed,
                    messageLen = 1
                };
                BitBuffer bb = new BitBuffer(1, 0);
                // The bit here is 0, while RestartGPS sends 1 in the same position.
                bb.Write(0, 1);
                request.message = bb.GetBuffer();
                byte[] buffer = request.Serialize(totalBytes);
                byte[] resp = SendReceiveBinCommand(buffer);
                // A null reply is thrown inside the try, so it surfaces with the same error text
                // as a decoding failure.
                if (resp == null)
                    throw new ArgumentNullException("Response Data");
                BlueboxBinMessage response = BlueboxBinMessage.Deserialize(resp);
                result = response.messageStr;
            }
            catch (Exception e)
            {
                // result is still null on every path that reaches here, so the suffix reads ' []'.
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError + string.Format(" [{0}]", result), e);
            }

            return result;
        }

        /// <summary>
        /// Same frame shape as RestartMiniC; only the STC_DISABLE_SOS format id differs.
        /// </summary>
        public string DisableSOSState()
        {
            string result = null;
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.STC_MISSION_SYSTEM,
                    formatID = (byte)FormatID.STC_DISABLE_SOS,
                    requestACK = false,
                    respReq = true,
                    compressionType = CompressionType.Uncompressed,
                    messageLen = 1
                };
                BitBuffer bb = new BitBuffer(1, 0);
                // As in RestartMiniC, a single zero bit is the whole payload.
                bb.Write(0, 1);
                request.message = bb.GetBuffer();
                byte[] buffer = request.Serialize(totalBytes);
                byte[] resp = SendReceiveBinCommand(buffer);
                if (resp == null)
                    throw new ArgumentNullException("Response Data");
                BlueboxBinMessage response = BlueboxBinMessage.Deserialize(resp);
                result = response.messageStr;
            }
            catch (Exception e)
            {
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError + string.Format(" [{0}]", result), e);
            }

            return result;
        }

        /// <summary>
        /// A header-only request (messageLen 0, no payload); the version text comes back as the
        /// reply string.
        /// </summary>
        public string GetHardwareSoftwareVersion()
        {
            string result = null;
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.STC_MISSION_SYSTEM,
                    formatID = (byte)FormatID.STC_HARDWARE_SOFTWARE_VERSION,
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
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError + string.Format(" [{0}]", result), e);
            }

            return result;
        }
    }

}
