using System;
using System.Collections;

namespace BELNETEC.LORVORIX.Protocol
{
    /// <summary>
    /// CCIMessage format of the data to send
    /// Block 0     - Protocol version + 2 bits
    /// Block 1     - MessageType 8 bits
    /// Block 2     - MessageID 16 bits
    /// Block 3..n  - Message dependent on above indication
    ///
    /// After serializing those, we add two blocks at the end of the message
    /// Block n+ 1 - Data bytes that should be not higher than MAX_MSG_BYTES_TO_TERMINAL - MSG_CHECKSUM_LENGTH.
    /// Block n+ 2 - Checksum that assures message integrity.
    /// </summary>
    public class CCIMessage : Message
    {
        private MessageTypeEnum mMessageType;
        private BitArray mPayloadData;

        public MessageTypeEnum MessageType { get { return mMessageType; } set { mMessageType = value; } }
        public BitArray PayloadData { get { return mPayloadData; } set { mPayloadData = value; } }

        public CCIMessage(MessageTypeEnum messageType, int messageID, BitArray payloadData)
        {
            mPayloadData = payloadData;
            mMessageType = messageType;
            mMessageID = messageID;
        }

        /// <summary>
        /// Parses a received frame: a 2-character protocol tag read from the first 2 bytes, two
        /// further bytes skipped, then an encrypted body that must pass the hash check before the
        /// header and payload are read.
        /// </summary>
        public CCIMessage(byte[] messageData)
        {
            // Fewer than 4 bytes cannot hold the protocol tag and the skipped bytes, so the frame
            // is rejected before anything is read.
            if (messageData == null || messageData.Length < 4)
            {
                throw new Exception("Invalid data message received");
            }

            int index = 0;
            BitArray messageBits = new BitArray(messageData);
            // Reads 2 characters of 8 bits each, least significant bit first, from byte 0 and byte
            // 1 of the frame.
            String protocolVersion = Converter.RetrieveString(messageBits, index, 2);
            index += 2;

            if (protocolVersion != LORVORIXProtocolVersion.E0.ToString())
            {
                throw new Exception(string.Format("Unexpected protocol, expected: [{0}] (Diarios Pesca) and received: [{1}].", LORVORIXProtocolVersion.E0.ToString(), protocolVersion));
            }

            // Everything from byte 4 onward is treated as the encrypted body; bytes 2 and 3 are
            // not read here.
            byte[] newArray = new byte[messageData.Length - 4];
            Array.Copy(messageData, 4, newArray, 0, messageData.Length - 4);

            byte[] decryptedArray = null;
            byte[] hashConf = null;

            decryptedArray = DecryptMessage(newArray, "CRYPTO_KEY_PASSPHRASE_PLACEHOLDER");
            // A null result means the integrity check failed, and the frame is rejected.
            hashConf = CheckMessageHash(decryptedArray);

            if (hashConf == null)
            {
                throw new Exception("Invalid data message received");
            }

            messageBits = new BitArray(hashConf);

            // 24 bits is the smallest body that holds the 8-bit type and the 16-bit ID.
            if (messageBits.Count < 24)
            {
                throw new Exception("Invalid data message received");
            }

            //Bit 0::7 - MessageType
            index = 0;
            mMessageType = (MessageTypeEnum)Converter.RetrieveNumber(messageBits, ref index, 8);

            //Bit 8::23 - MessageID
            mMessageID = Converter.RetrieveNumber(messageBits, ref index, 16);

            // Whatever follows the 24 header bits becomes the payload, which can be zero bits
            // long.
            mPayloadData = new BitArray(messageBits.Count - index);

            for (int it = index; it < messageBits.Count; it++)
            {
                mPayloadData[it - index] = messageBits[it];
            }
        }

        /// <summary>
        /// Writes the header in the same order and widths that the parsing constructor reads: type
        /// in 8 bits, then ID in 16 bits.
        /// </summary>
        protected ArrayList AddMessageHeaderElements(ArrayList messageItems)
        {
            messageItems.Add(Converter.ConvertNumberToBits((int)mMessageType, 8));
            messageItems.Add(Converter.ConvertNumberToBits(mMessageID, 16));
            return messageItems;
        }

        /// <summary>
        /// Build a array of bytes (message built according to the CCI Specification)
        /// </summary>
        /// <returns>Returns an array of byte(only valid for sending)</returns>
        public byte[] Serialize()
        {
            ArrayList messageItems = new ArrayList();
            //Message Items sequence
            messageItems = AddMessageHeaderElements(messageItems);
            // The payload goes after the header; the tagging step appends the remaining framing.
            messageItems.Add(mPayloadData);

            byte[] messageToSend = AddCCITag(messageItems);

            return messageToSend;
        }
    }
}
