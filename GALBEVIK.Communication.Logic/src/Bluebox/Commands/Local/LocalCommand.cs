/*
 * Base for commands that talk to the unit over the local binary channel, together with the frame
 * type they exchange. A command fills a BlueboxBinMessage and packs it into a bit buffer with
 * Serialize. It sends the bytes through SendReceiveBinCommand and decodes the reply with
 * Deserialize, which reads the same header layout back, then decompresses and decodes the payload
 * to text.
 */
using System;
using System.Text;
using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public abstract class LocalCommand : Command
    {
        /// <summary>
        /// These are the wire values of the frame's compression field. Deserialize picks the
        /// payload decoder from this field, while Serialize writes it without compressing anything.
        /// </summary>
        public enum CompressionType : byte
        {
            Uncompressed = 0,
            ZLIB = 1,
            LZO1F = 2,
            LZO1X = 3
        }

        public LocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }

        /// <summary>
        /// Forwards to the comm logic, passing the optional timeout through unchanged.
        /// </summary>
        protected byte[] SendReceiveBinCommand(byte[] command, int? timeout = null)
        {
            return CommLogic.SendReceiveBinCommand(command, timeout);
        }

        /// <summary>
        /// A frame is a 40-bit header (8-bit command, 4-bit format, four 1-bit flags, 8-bit
        /// compression, 16-bit length) followed by the payload bytes.
        /// </summary>
        public struct BlueboxBinMessage
        {
            public byte commandID { get; set; }
            public byte formatID { get; set; }
            public bool requestACK { get; set; }
            public bool respReq { get; set; }
            public bool ack_nack { get; set; }
            public bool msg_trunc { get; set; }
            public CompressionType compressionType { get; set; }
            public ushort messageLen { get; set; }
            public byte[] message { get; set; }
            /// <summary>
            /// Only Deserialize fills this; on a frame built for sending it stays null.
            /// </summary>
            public string messageStr { get; private set; }

            /// <param name="messageEncoding">if null the default encoding is ISO88591 </param>
            public static BlueboxBinMessage Deserialize(byte[] buffer, Encoding messageEncoding = null)
            {
                try
                {

                    if (buffer == null)
                    {
                        throw new ArgumentNullException("buffer");
                    }

                    BlueboxBinMessage response = new BlueboxBinMessage();
                    int startByte = 0x0;

                    // The offset advances by each field's width in bits. The widths sum to 40
                    // bits, which is why the payload below starts at byte 5.
                    response.commandID = (byte)Utils.GetInteger(buffer, startByte, 0x8);
                    startByte += 8;
                    response.formatID = (byte)Utils.GetInteger(buffer, startByte, 0x4);
                    startByte += 4;
                    response.requestACK = Convert.ToBoolean(Utils.GetInteger(buffer, startByte, 0x1));
                    startByte++;
                    response.respReq = Convert.ToBoolean(Utils.GetInteger(buffer, startByte, 0x1));
                    startByte++;
                    response.ack_nack = Convert.ToBoolean(Utils.GetInteger(buffer, startByte, 0x1));
                    startByte++;
                    response.msg_trunc = Convert.ToBoolean(Utils.GetInteger(buffer, startByte, 0x1));
                    startByte++;
                    response.compressionType = (CompressionType)(byte)Utils.GetInteger(buffer, startByte, 0x8);
                    startByte += 8;
                    response.messageLen = (ushort)Utils.GetInteger(buffer, startByte, 0x10);
                    startByte += 16;
                    // Uncompressed copies messageLen bytes from byte 5, and the compressed cases
                    // pass the buffer, offset 5 and messageLen to the decompressor. Any other
                    // compression value leaves message null, so the decoding below fails and ends
                    // in CommLogicException.
                    switch (response.compressionType)
                    {
                        case CompressionType.Uncompressed:
                            response.message = new byte[response.messageLen];
                            Array.Copy(buffer, 5, response.message, 0, response.messageLen);
                            break;
                        case CompressionType.LZO1F:
                            response.message = Monicap2CompressionProvider.LZODecompress(buffer, 5, response.messageLen, GALBEVIK.Communication.Channel.Utilities.Monicap2CompressionProvider.LZOCompressionType.LZO1F);
                            break;
                        case CompressionType.LZO1X:
                            response.message = Monicap2CompressionProvider.LZODecompress(buffer, 5, response.messageLen, GALBEVIK.Communication.Channel.Utilities.Monicap2CompressionProvider.LZOCompressionType.LZO1X);
                            break;
                        case CompressionType.ZLIB:
                            response.message = Monicap2CompressionProvider.ZLibDecompress(buffer, 5, response.messageLen);
                            break;
                    }

                    if(messageEncoding == null)
                    {
                        // ISO-8859-1 maps each byte to exactly one character, so no byte value is
                        // rejected when building the text.
                        messageEncoding = Encoding.GetEncoding("iso-8859-1");
                    }
                    response.messageStr = messageEncoding.GetString(response.message, 0, response.message.Length);

                    return response;
                }
                catch (Exception e)
                {
                    // Every failure, including a null buffer or one too short for messageLen, is
                    // rethrown as CommLogicException with the cause inside.
                    throw new CommLogicException(Properties.Resources.BBDeserializeMsgError, e);
                }
            }

            /// <summary>
            /// Writes the header in the order Deserialize reads it, then the raw payload.
            /// messageLen is written as the caller set it and is not derived from message, so
            /// callers set both. For totalBytes 64, both BitBuffer arguments are 512.
            /// </summary>
            public byte[] Serialize(ushort totalBytes)
            {
                try
                {
                    BitBuffer bitBuf = new BitBuffer(totalBytes * 8, totalBytes * 8);
                    bitBuf.Write(commandID, 8);
                    bitBuf.Write(formatID, 4);
                    bitBuf.Write(requestACK);
                    bitBuf.Write(respReq);
                    bitBuf.Write(ack_nack);
                    bitBuf.Write(msg_trunc);
                    bitBuf.Write((byte)this.compressionType, 8);
                    bitBuf.Write(messageLen, 16);
                    // A null message writes the header only, which is what the header-only
                    // requests rely on.
                    if (message != null)
                        bitBuf.Write(message);

                    return bitBuf.GetBuffer();
                }
                catch (Exception e)
                {
                    throw new CommLogicException(Properties.Resources.BBSerializeMsgError, e);
                }
            }
        }
    }
}
