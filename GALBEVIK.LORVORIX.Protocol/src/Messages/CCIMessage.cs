using System;
using System.Collections;

using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.ExternalApps;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    /// <summary>
    /// CCI message base class
    /// </summary>
    public class CCIMessage : Message
    {
        #region Members

        private MessageTypeEnum mMessageType;
        /// <summary>
        /// Type of message, encoded in the first bits
        /// </summary>
        public MessageTypeEnum MessageType
        {
            get { return mMessageType; }
            set { mMessageType = value; }
        }

        private BitArray mPayloadData;
        public BitArray PayloadData
        {
            get { return mPayloadData; }
            set { mPayloadData = value; }
        }

        #endregion

        /// <summary>
        /// This constructor is used when information is going to be send to the device
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="messageID"></param>
        /// <param name="payloadData"></param>
        public CCIMessage(MessageTypeEnum messageType, int messageID, BitArray payloadData)
        {
            mPayloadData = payloadData;
            mMessageType = messageType;
            mMessageID = messageID;
        }

        /// <summary>
        /// This Constructor is used when information is going to be read from the device
        /// </summary>
        /// <param name="messageData"></param>
        public CCIMessage(byte[] messageData)
        {
            int msgPointer = 0;
            BitArray messageDataBits = new BitArray(messageData);

            // The first two bits must decode to the E0 protocol name; anything else throws.
            string pdaProtocol = Converter.RetrieveString(messageDataBits, msgPointer, 2);
            msgPointer += 2;

            // Wrong api communication protocol
            if (pdaProtocol != LORVORIXProtocolVersion.E0.ToString())
            {
                throw new Exception(string.Format("Unexpected protocol, expected: [{0}] (Diarios Pesca) and received: [{1}].", LORVORIXProtocolVersion.E0.ToString(), pdaProtocol));
            }

            // compute size of message payload ( excluding the protocol and any pad bytes appended at the end )
            byte[] encryptedMessage = new byte[messageData.Length - 4];
            Array.Copy(messageData, 4, encryptedMessage, 0, messageData.Length - 4);

            //Decrypt Message 
            byte[] messageDataAux = CheckMessageHash(DecryptMessage(encryptedMessage, "ENCRYPTION_KEY_PLACEHOLDER"));

            if (messageDataAux == null)
            {
                throw new Exception("Invalid data message received");
            }

            messageDataBits = new BitArray(messageDataAux);

            //Message cant be empty!
            if (messageDataBits.Count == 0)
            {
                throw new Exception("Invalid data message received");
            }

            msgPointer = 0;

            // The header is an 8-bit message type followed by a 16-bit ID, matching
            // AddMessageHeaderElements. Every remaining bit is payload, including any padding.
            mMessageType = (MessageTypeEnum)Converter.RetrieveNumber(messageDataBits, ref msgPointer, 8);
            mMessageID = Converter.RetrieveNumber(messageDataBits, ref msgPointer, 16);
            mPayloadData = new BitArray(messageDataBits.Count - msgPointer);

            for (int i = msgPointer; i < messageDataBits.Count; i++)
            {
                mPayloadData[i - msgPointer] = messageDataBits[i];
            }
        }

        /// <summary>
        /// Returns the updated list of data
        /// </summary>
        /// <param name="messageItems"></param>
        protected ArrayList AddMessageHeaderElements(ArrayList messageItems)
        {
            //Message Type (MessageTypeEnum)
            messageItems.Add(Converter.ConvertNumberToBits((int)mMessageType, 8));

            //MessageID
            messageItems.Add(Converter.ConvertNumberToBits(mMessageID, 16));

            return messageItems;
        }

        /// <summary>
        /// Serializes all message data into a byte array.
        /// </summary>
        public byte[] Serialize()
        {
            ArrayList messageItems = new ArrayList();

            messageItems = AddMessageHeaderElements(messageItems);

            messageItems.Add(mPayloadData);

            return AddCCITag(messageItems);
        }
    }
}
