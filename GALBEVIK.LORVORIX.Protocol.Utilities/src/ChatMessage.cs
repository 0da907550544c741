/*
 * Models a chat text message and converts it to and from a BitArray laid out as a 4-bit version
 * followed by a size-prefixed string. The BitArray constructor reads the fields in the same order
 * Serialize writes them, advancing a shared bit index. It picks the string encoding from the
 * version it reads. The public Serialize builds the bits, then checks them by decoding them into a
 * new ChatMessage and re-encoding that, throwing if any bit differs.
 */
namespace BELNETEC.LORVORIX.Protocol
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using BELNETEC.LORVORIX.Protocol.Model;
    #endregion

    public class ChatMessage : Message
    {
        #region Protocol Version
        /// <summary>
        /// This version is written into every serialized message. Serialize uses this constant
        /// rather than the Version property, so a message decoded as version 1 is written back as
        /// version 2.
        /// </summary>
        private const int CURRENT_VERSION = 2;
        private const int CURRENT_VERSION_BITS = 4; //This is the max number of bits used to the 'Version' field
        #endregion
        public const int MESSAGE_TEXT_CHAR_COUNT_BITS_V1 = 7; // One ASCII 7-bit char represents one ASCII character. One UTF-16 character represents two of these characters
        public const int MESSAGE_TEXT_CHAR_COUNT_BITS_V2 = 8; // Note that one UTF-8 character may represent theoretically up to four ASCII characters.
                                                              // Note that .NET provides a much faster bit manipulation method if sizes are multiples of 8.

        #region Member Variables
        private int mVersion;
        private string mMessageText;
        #endregion

        #region Properties
        public int Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        public string MessageText
        {
            get { return mMessageText; }
            set { mMessageText = value; }
        }

        /// <summary>
        /// Half of Converter.MaxValue for the 8-bit version 2 count field, using integer division.
        /// </summary>
        public static int MessageTextMaxChars { get { return Converter.MaxValue(ChatMessage.MESSAGE_TEXT_CHAR_COUNT_BITS_V2) / 2; } }

        #endregion

        #region Constructors
        public ChatMessage(string messageText)
        {
            this.mVersion = ChatMessage.CURRENT_VERSION;
            this.mMessageText = messageText;
        }

        /// <summary>
        /// Reads fields in write order; index is passed by ref so each Retrieve call starts where
        /// the previous one stopped.
        /// </summary>
        public ChatMessage(BitArray messageData)
        {
            int index = 0;

            this.mVersion = Converter.RetrieveNumber(messageData, ref index, ChatMessage.CURRENT_VERSION_BITS);

            // Version 1 messages use a 7-bit count and pass false as the last flag. Any other
            // version, including values this class never writes, is read with the 8-bit layout.
            if (this.mVersion == 1)
            {
                this.mMessageText = Converter.RetrieveStringWithEmbeddedSize(messageData, ref index, ChatMessage.MESSAGE_TEXT_CHAR_COUNT_BITS_V1, false);
            }
            else
            {
                this.mMessageText = Converter.RetrieveStringWithEmbeddedSize(messageData, ref index, ChatMessage.MESSAGE_TEXT_CHAR_COUNT_BITS_V2, true);
            }
        }
        #endregion

        #region Serialization Methods
        /// <summary>
        /// Decodes binData and re-encodes it with validation turned off, so the check does not
        /// recurse, then compares the length and every bit.
        /// </summary>
        private void ValidateSerialization(BitArray binData)
        {
            ChatMessage crPktDeserialized = new ChatMessage(binData);
            BitArray binDataSerialized = crPktDeserialized.Serialize(false);

            if (binData.Length != binDataSerialized.Length)
            {
                throw new Exception("Error validating ChatMessage serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != binDataSerialized[i])
                {
                    throw new Exception("Error validating ChatMessage serialization: diference found on bit " + i.ToString());
                }
            }
        }

        private BitArray Serialize(bool validateData)
        {
            List<BitArray> partialBitArray = new List<BitArray>();

            partialBitArray.Add(Converter.ConvertNumberToBits(ChatMessage.CURRENT_VERSION, ChatMessage.CURRENT_VERSION_BITS));

            // The width and flag here must agree with the version 2 branch of the decoding
            // constructor, or the round-trip check in ValidateSerialization throws.
            partialBitArray.Add(Converter.ConvertStringWithEmbeddedSizeToBits(this.mMessageText, ChatMessage.MESSAGE_TEXT_CHAR_COUNT_BITS_V2, false, true));

            BitArray concatenatedBitArray = Converter.ConstructAllMessageBitArray(partialBitArray);

            if (validateData)
            {
                this.ValidateSerialization(concatenatedBitArray);
            }

            return concatenatedBitArray;
        }

        /// <summary>
        /// Always validates, so each call costs one extra decode and encode and throws Exception on
        /// a mismatch.
        /// </summary>
        public BitArray Serialize()
        {
            return this.Serialize(true);
        }
        #endregion
    }
}
