using System;
using System.Collections;
using System.Collections.Generic;

using BELNETEC.LORVORIX.Protocol.Model;

using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Serialization;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    /// <summary>
    /// Implements the message sent by a device user to a base operator
    /// </summary>
    public class ChatMessage : Message
    {
        /// <summary>
        /// current message version constant
        /// </summary>
        private const int CURRENT_VERSION = 2;
        /// <summary>
        /// The version is stored in 4 bits, so versions 0 to 15 can be represented.
        /// </summary>
        private const int CURRENT_VERSION_BITS = 4;

        /// <summary>
        /// Message text number of bits to represent number of chars V1
        /// </summary>
        public const int MESSAGE_TEXT_CHAR_COUNT_BITS_V1 = 7;

        /// <summary>
        /// Message text number of bits to represent number of chars V2
        /// </summary>
        public const int MESSAGE_TEXT_CHAR_COUNT_BITS_V2 = 8;

        #region Members

        private int mVersion;
        /// <summary>
        /// Version of message
        /// </summary>
        public int Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        private string mMessageText;
        /// <summary>
        /// Text of the message
        /// </summary>
        public string MessageText
        {
            get { return mMessageText; }
            set { mMessageText = value; }
        }

        /// <summary>
        /// Returns the maximum number of characters for the message
        /// </summary>
        public static int MessageTextMaxChars
        {
            // This is half the V2 count limit, which the string conversion's extra flag for V2 may
            // make necessary. With 8 bits the maximum count is 255, and the integer division gives
            // 127 characters.
            get { return Converter.MaxValue(MESSAGE_TEXT_CHAR_COUNT_BITS_V2) / 2; }
        }

        #endregion

        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="messageText"></param>
        public ChatMessage(string messageText)
        {
            mVersion = CURRENT_VERSION;
            mMessageText = messageText;
        }

        public ChatMessage(string messageText, int messageVersion)
        {
            mVersion = messageVersion;
            mMessageText = messageText;
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="messageData">BitArray to construct message</param>
        public ChatMessage(BitArray messageData)
        {
            int msgPointer = 0;

            mVersion = Converter.RetrieveNumber(messageData, ref msgPointer, CURRENT_VERSION_BITS);

            // Version 1 uses a 7-bit count. Every other version, including unknown ones, is read
            // with the 8-bit V2 layout.
            if (mVersion == 1)
                mMessageText = Converter.RetrieveStringWithEmbeddedSize(messageData, ref msgPointer, MESSAGE_TEXT_CHAR_COUNT_BITS_V1, false);
            else
                mMessageText = Converter.RetrieveStringWithEmbeddedSize(messageData, ref msgPointer, MESSAGE_TEXT_CHAR_COUNT_BITS_V2, true);
        }

        /// <summary>
        /// Check is serializing and deserializing is consistent
        /// </summary>
        /// <param name="binData"></param>
        private void ValidateSerialization(BitArray binData)
        {
            //DeSerialize
            ChatMessage chatMessage = new ChatMessage(binData);

            BitArray messageBytes = chatMessage.Serialize(false);

            if (binData.Length != messageBytes.Length)
            {
                throw new Exception("Error validating ChatMessage serialization: inconsistent BitArray length");
            }

            for (int j = 0; j < binData.Length; j++)
            {
                if (binData[j] != messageBytes[j])
                {
                    throw new Exception("Error validating ChatMessage serialization: diference found on bit " + j);
                }
            }
        }

        /// <summary>
        /// Serializes all message data into a BitArray.
        /// </summary>
        private BitArray Serialize(bool validateData)
        {
            List<BitArray> messageItems = new List<BitArray>();

            messageItems.Add(Converter.ConvertNumberToBits(mVersion, CURRENT_VERSION_BITS));

            if (mVersion == 1)
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(mMessageText, MESSAGE_TEXT_CHAR_COUNT_BITS_V1, false, false));
            else
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(mMessageText, MESSAGE_TEXT_CHAR_COUNT_BITS_V2, false, true));


            //merge all collected Bit
            BitArray messageBits = Converter.ConstructAllMessageBitArray(messageItems);

            if (validateData)
            {
                ValidateSerialization(messageBits);
            }

            return messageBits;
        }

        /// <summary>
        /// Serializes all message data into a BitArray.
        /// </summary>
        public BitArray Serialize()
        {
            // Public serialization always round-trips the output and throws if decoding would not
            // reproduce it.
            return Serialize(true);
        }

    }
}
