/*
 * Represents a reply to an earlier message, identified by its ID, with an optional error code and
 * optional error text, and converts it to and from bits. The layout is a 4-bit version, a 16-bit
 * original message ID, a presence bit then a 7-bit error code, and a presence bit then a string
 * with a 5-bit size field. Optional fields are written only when set, so the decoder reads each
 * presence bit before deciding whether to read the field after it. Serialize checks its output by
 * decoding and re-encoding it before returning.
 */
namespace BELNETEC.LORVORIX.Protocol
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using BELNETEC.LORVORIX.Protocol.Model;
    #endregion

    public class ChatResponseMessage :  Message
    {
        #region Protocol Version
        private const int CURRENT_VERSION = 1;
        private const int CURRENT_VERSION_BITS = 4; //This is the max number of bits used to the 'Version' field
        #endregion
        public const int MSG_ERROR_CODE_BITS = 7;
        public const int MSG_ERROR_STRING_SIZE_BITS = 5; // bits needed for  max UTF-8 string representation (about 4)

        #region Member Variables
        private int mVersion;
        /// <summary>
        /// ID of the message this response answers; it travels in a fixed 16-bit field.
        /// </summary>
        private int mOriginalMessageID;
        CCIReportResponseErrorCodeEnum mErrorCodeEnum;
        string mErrorMessage;
        #endregion

        #region Properties
        public int Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        public CCIReportResponseErrorCodeEnum ErrorCodeEnum
        {
            get { return mErrorCodeEnum; }
            set { mErrorCodeEnum = value; }
        }

        public string ErrorMessage
        {
            get { return mErrorMessage; }
            set { mErrorMessage = value; }
        }

        public int OriginalMessageID
        {
            get { return mOriginalMessageID; }
            set { mOriginalMessageID = value; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// messageID is stored in the inherited mMessageID and is not part of the bits read here.
        /// </summary>
        public ChatResponseMessage(BitArray msgBitArray, int messageID)
        {
            int index = 0;
            this.mMessageID = messageID;

            this.mVersion = Converter.RetrieveNumber(msgBitArray, ref index, ChatResponseMessage.CURRENT_VERSION_BITS);
            this.mOriginalMessageID = Converter.RetrieveNumber(msgBitArray, ref index, 16);
            
            // When this bit is clear, no code follows and mErrorCodeEnum keeps its default value.
            bool hasErrorCode = Converter.RetrieveBoolean(msgBitArray, ref index);
            if (hasErrorCode)
            {
                this.mErrorCodeEnum = (CCIReportResponseErrorCodeEnum)Converter.RetrieveNumber(msgBitArray, ref index, ChatResponseMessage.MSG_ERROR_CODE_BITS);
            }

            // Same pattern for the text: a clear bit means mErrorMessage stays null.
            bool hasErrorMessage = Converter.RetrieveBoolean(msgBitArray, ref index);
            if (hasErrorMessage)
            {
                this.mErrorMessage = Converter.RetrieveStringWithEmbeddedSize(msgBitArray, ref index, MSG_ERROR_STRING_SIZE_BITS, false);
            }
        }

        public ChatResponseMessage(CCIReportResponseErrorCodeEnum errorCodeEnum, string errorMessage, int originalMessageID)
        {
            this.mVersion = ChatResponseMessage.CURRENT_VERSION;
            this.mOriginalMessageID = originalMessageID;
            this.mErrorCodeEnum = errorCodeEnum;
            this.mErrorMessage = errorMessage;
        }
        #endregion

        #region Serialization Methods
        private void ValidateSerialization(BitArray binData)
        {
            // Passes 0 as the message ID because that value is not encoded and does not affect the
            // re-encoded bits.
            ChatResponseMessage crRepMsgDeserialized = new ChatResponseMessage(binData, 0);
            BitArray binDataSerialized = crRepMsgDeserialized.Serialize(false);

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

            partialBitArray.Add(Converter.ConvertNumberToBits(ChatResponseMessage.CURRENT_VERSION, ChatResponseMessage.CURRENT_VERSION_BITS));
            partialBitArray.Add(Converter.ConvertNumberToBits(this.mOriginalMessageID, 16));

            // NONE is encoded as a single clear bit instead of a code value, which leaves out the
            // 7 code bits.
            if (this.mErrorCodeEnum != CCIReportResponseErrorCodeEnum.NONE)
            {
                partialBitArray.Add(Converter.ConvertBooleanToBits(true));
                partialBitArray.Add(Converter.ConvertNumberToBits((int)this.mErrorCodeEnum, ChatResponseMessage.MSG_ERROR_CODE_BITS));
            }
            else
            {
                partialBitArray.Add(Converter.ConvertBooleanToBits(false));
            }

            // Null and empty text both encode as a clear bit, so an empty string decodes back as
            // null.
            if (!string.IsNullOrEmpty(this.mErrorMessage))
            {
                partialBitArray.Add(Converter.ConvertBooleanToBits(true));
                // The size width here must equal the one the decoding constructor reads with, so
                // both sides agree on where the string ends.
                partialBitArray.Add(Converter.ConvertStringWithEmbeddedSizeToBits(this.mErrorMessage, MSG_ERROR_STRING_SIZE_BITS, false, false));
            }
            else
            {
                partialBitArray.Add(Converter.ConvertBooleanToBits(false));
            }

            BitArray concatenatedBitArray = Converter.ConstructAllMessageBitArray(partialBitArray);

            if (validateData)
            {
                this.ValidateSerialization(concatenatedBitArray);
            }

            return concatenatedBitArray;
        }

        public BitArray Serialize()
        {
            return this.Serialize(true);
        }
        #endregion

        /// <summary>
        /// Returns Converter.MaxValue for the 5-bit error text size field. No code in this class
        /// compares ErrorMessage against it.
        /// </summary>
        public static int ErrorMessageMaxLength()
        {
            return BELNETEC.LORVORIX.Protocol.Converter.MaxValue(ChatResponseMessage.MSG_ERROR_STRING_SIZE_BITS);
        }
    }
}
