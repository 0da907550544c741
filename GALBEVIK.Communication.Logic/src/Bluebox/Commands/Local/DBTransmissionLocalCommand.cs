/*
 * Sends the header-only CLEAN_DB_TRANSMISSION request (messageLen 0, no payload) and returns the
 * unit's decoded text reply.
 */
using System;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class DBTransmissionLocalCommand : DBLocalCommand, IDBTransmissionCommand
    {
        public DBTransmissionLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }

        public string CleanDBTrasmission()
        {
            ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
            BlueboxBinMessage request = new BlueboxBinMessage()
            {
                commandID = (byte)CommandID.CLEAN_DB_TRANSMISSION,
                formatID = (byte)FormatID.CLEAN_DB_TRANSMISSION,
                requestACK = false,
                respReq = true,
                compressionType = CompressionType.Uncompressed,
                messageLen = 0
            };

            byte[] buffer = request.Serialize(totalBytes);
            byte[] resp = SendReceiveBinCommand(buffer);
            // A missing reply throws ArgumentNullException straight to the caller, because this
            // method has no try block to convert it, while Deserialize failures arrive as
            // CommLogicException.
            if (resp == null)
                throw new ArgumentNullException("data");
            BlueboxBinMessage response = BlueboxBinMessage.Deserialize(resp);
            return response.messageStr;
        }
    }

}
