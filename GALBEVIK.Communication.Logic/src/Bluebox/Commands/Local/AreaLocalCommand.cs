/*
 * Sends the fishnet mode to the unit in one binary request and returns the unit's text reply. The
 * mode becomes a one-bit payload. The frame is serialized with the configured length, sent through
 * the inherited SendReceiveBinCommand and decoded with BlueboxBinMessage.Deserialize.
 */
using System;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class AreaLocalCommand : LocalCommand, IAreaCommand
    {
        public AreaLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }

        public string SetFishnetMode(FishnetModeID fishnetMode)
        {
            string result = null;
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.SET_FISHNET,
                    formatID = (byte)FormatID.SET_FISHNET,
                    requestACK = false,
                    respReq = true,
                    compressionType = CompressionType.Uncompressed,
                    messageLen = 0
                };
                // This replaces the initializer's zero before Serialize writes the length field,
                // so the header announces the one-byte payload built below.
                request.messageLen = 1;
                BitBuffer bb = new BitBuffer(1, 0);
                bb.Write((uint)fishnetMode, 1);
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
                // result is only set after the last step that can throw, so on this path it is
                // null and the suffix reads ' []'.
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError + string.Format(" [{0}]", result), e);
            }

            return result;
        }
    }

}
