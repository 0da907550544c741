using System;
using System.Collections;
using System.Text;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.ExternalApps;

namespace GALBEVIK.LORVORIX.Protocol.Messages.Base
{
    /// <summary>
    /// Base for protocol messages. The outer frame is [2-byte version][2-byte size][encrypted
    /// (2-byte CRC16 + body)].
    /// </summary>
    [Serializable]
    public class Message : DomainObject
    {
        // numero de bits do atributo MessageType
        protected const int MSG_TYPE_BIT_LENGHT = 8;

        // numero de bits do atributo MessageID
        protected const int MESSAGE_ID_BIT_LENGHT = 16;

        // numero de bits do atributo AppID
        protected const int EXTERNAL_APP_ID_LENGHT = 3;

        public const LORVORIXProtocolVersion CURRENT_LORVORIX_PROTOCOL_VERSION = LORVORIXProtocolVersion.E2;   // it is possible that this protocol not be the highest version supported by clients / servers, only other entities (FleetManager, etc) do not support it, yet.

        public const LORVORIXProtocolVersion CURRENT_CCI_PROTOCOL_VERSION = LORVORIXProtocolVersion.E0;

        public const ExternalAppProtocolVersion CURRENT_EXTERNAL_APP_PROTOCOL_VERSION = ExternalAppProtocolVersion.X0;
        
                // atributos da mensagem
        protected int mMessageID;

        public Message()
        {
        }

        public int MessageID
        {
            get { return mMessageID; }
            set { mMessageID = value; }
        }

        /// <summary>
        /// The default is the literal E2, not CURRENT_LORVORIX_PROTOCOL_VERSION, so changing that
        /// constant does not change this default.
        /// </summary>
        public byte[] AddLORVORIXTag(ArrayList messageItems, LORVORIXProtocolVersion protocolVersion = LORVORIXProtocolVersion.E2)
        {
            byte[] tmpMsgData = AddTAG(messageItems);
            // The version goes in front of the size field, so it ends up as the first two bytes of
            // the frame.
            return AddCRToMessage(tmpMsgData, protocolVersion);
        }

        public byte[] AddCCITag(ArrayList messageItems)
        {
            byte[] tmpMsgData = AddTAG(messageItems);
            return AddCRToMessage(tmpMsgData, LORVORIXProtocolVersion.E0);
        }

        public byte[] AddExternalTag(ArrayList messageItems)
        {
            byte[] tmpMsgData = AddTAG(messageItems);
            return AddCRToMessage(tmpMsgData, ExternalAppProtocolVersion.X0);
        }

        /// <summary>
        /// The CRC is computed over the plain body and encrypted along with it, so a receiver must
        /// decrypt before checking it. The size is added after encryption, so it counts ciphertext
        /// bytes.
        /// </summary>
        private byte[] AddTAG(ArrayList messageItems)
        {
            BitArray msgBitArray = Converter.ConstructAllMessageBitArray(messageItems);

            byte[] encryptedMsgData = Converter.ConvertBitArrayToBytes(
                    new BitArray(
                       Crypt.EncryptBytesUsingTripleDES(
                               this.AddHashToMessage(Converter.ConvertBitArrayToBytes(msgBitArray)), "<TRIPLE_DES_PASSWORD>"
                )));

            return this.AddSizeToMessage(encryptedMsgData);
        }

        /// <summary>
        /// Produces [crc][msg]. Only the first two bytes of the CRC result are kept.
        /// CheckMessageHash expects this exact layout.
        /// </summary>
        public byte[] AddHashToMessage(byte[] msgBytes)
        {
            // builds the hex string equivalent to the msg hash
            byte[] hash = Hash.GetCrc16(msgBytes);

            // builds a byte array with the msg hash
            byte[] hashByteArray = new byte[2];
            hashByteArray[0] = hash[0];
            hashByteArray[1] = hash[1];

            // builds a byte array with the full msg data [msg hash][msg bytes]
            byte[] msgBytesWithHash = new byte[msgBytes.Length + hashByteArray.Length];
            hashByteArray.CopyTo(msgBytesWithHash, 0);
            msgBytes.CopyTo(msgBytesWithHash, hashByteArray.Length);

            return msgBytesWithHash;
        }

        /// <summary>
        /// The size field reuses the 16-bit message ID width, giving 2 bytes. A byte count above
        /// 65535 cannot be represented in it.
        /// </summary>
        public byte[] AddSizeToMessage(byte[] msgBytes)
        {
            // builds the msg size in bytes 
            int msgSizeBits = MESSAGE_ID_BIT_LENGHT;
            int msgBufferSize = msgSizeBits / 8;

            byte[] msgSizeBytes =
                Converter.ConvertBitArrayToBytes(
                    Converter.ConvertNumberToBits(
                        msgBytes.Length,
                        msgSizeBits
                    )
                );

            // gets a buffer only with as many bytes as needed to represent the msg size (normally all)
            byte[] msgSizeByteArray = new byte[msgBufferSize];
            // Copies only the first msgBufferSize bytes of the converted number into the prefix.
            for (int i = 0; i < msgBufferSize; i++)
            {
                msgSizeByteArray[i] = msgSizeBytes[i];
            }

            byte[] msgBytesWithSize = new byte[msgBytes.Length + msgSizeByteArray.Length];
            msgSizeByteArray.CopyTo(msgBytesWithSize, 0);
            msgBytes.CopyTo(msgBytesWithSize, msgSizeByteArray.Length);

            return msgBytesWithSize;
        }

        public byte[] AddCRToMessage(byte[] msgBytes, ExternalAppProtocolVersion protocolVersion)
        {
            return this.AddCRToMessage(msgBytes, protocolVersion.ToString());

        }

        public byte[] AddCRToMessage(byte[] msgBytes, LORVORIXProtocolVersion protocolVersion)
        {
            return this.AddCRToMessage(msgBytes, protocolVersion.ToString());

        }

        /// <summary>
        /// Only the first two characters of the version name are written. A name shorter than two
        /// characters would throw here. Current names are all two characters long, e.g. "E2".
        /// </summary>
        private byte[] AddCRToMessage(byte[] msgBytes, string protocolVersion)
        {
            // builds the hex string equivalent to the protocol version
            byte[] tmpProtocolVersion
                = System.Text.Encoding.ASCII.GetBytes(protocolVersion);

            // builds a byte array with the 2 first chars of the message type
            byte[] protocolVersionByteArray = new byte[2];
            protocolVersionByteArray[0] = tmpProtocolVersion[0];
            protocolVersionByteArray[1] = tmpProtocolVersion[1];

            // builds a byte array with the full msg data [msgtype][msg bytes]
            byte[] msgBytesWithCR = new byte[msgBytes.Length + protocolVersionByteArray.Length];
            protocolVersionByteArray.CopyTo(msgBytesWithCR, 0);
            msgBytes.CopyTo(msgBytesWithCR, protocolVersionByteArray.Length);

            return msgBytesWithCR;
        }

        public static byte[] DecryptMessage(byte[] encryptedBytes, String password)
        {
            return Crypt.DecryptBytesUsingTripleDES(encryptedBytes, password);
        }

        /// <summary>
        /// Reverses AddHashToMessage. It splits off the 2-byte CRC, recomputes it over the rest,
        /// and returns the body or null on mismatch. Input shorter than 2 bytes throws when the
        /// body array is created. Input of exactly 2 bytes yields an empty body.
        /// </summary>
        public static byte[] CheckMessageHash(byte[] decryptedBytes)
        {
            // builds a byte array with the msg hash
            byte[] hashExt = new byte[2];

            // builds a byte array with the msg bytes
            byte[] msgBytes = new byte[decryptedBytes.Length - 2];

            for (int i = 0; i < 2; i++)
            {
                hashExt[i] = decryptedBytes[i];
            }
            for (int i = 2; i < decryptedBytes.Length; i++)
            {
                msgBytes[i - 2] = decryptedBytes[i];
            }

            // builds a byte array with the equivalent msgBytes array crc16 hash
            byte[] hash = Hash.GetCrc16(msgBytes);

            bool hashIsValid = Message.CompareHashes(
                                    new byte[2] {
                                        hash[0],
                                        hash[1]
                                    },
                                    hashExt);

            if (hashIsValid)
            {
                return msgBytes;
            }

            return null;
        }

        /// <summary>
        /// Checks to see if the 2 hash byte arrays passed as parameters are equal or not.
        /// </summary>
        /// <param name="hash1">Byte array containing the first hash</param>
        /// <param name="hash2">Byte array containing the second hash</param>
        /// <returns>True if the hashes are equal and false otherwise</returns>
        public static bool CompareHashes(byte[] hash1, byte[] hash2)
        {
            // first the sizes of the array or compared
            if (hash1.Length != hash2.Length ||
                hash1.Length == 0)
            {
                // Two empty arrays are reported as different, so an empty hash never validates.
                return false;
            }

            // now, the contents of the arrays is checked
            for (int i = 0; i < hash1.Length; i++)
            {
                if (hash1[i] != hash2[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
