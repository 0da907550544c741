using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using BELNETEC.LORVORIX.Protocol.Model;

using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    /// <summary>
    /// Implements the response message to ChatMessage (send from base to device)
    /// </summary>
    public class ChatResponseMessage : Message
    {
        /// <summary>
        /// current message version constant
        /// </summary>
        private const int CURRENT_VERSION = 1;
        private const int CURRENT_VERSION_BITS = 4;

        public const int MSG_ERROR_CODE_BITS = 7;
        public const int MSG_ERROR_STRING_SIZE_BITS = 5;

        #region ChatResponseMessage Members

        private int mVersion;
        /// <summary>
        /// Version of message
        /// </summary>
        public int Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        private CCIReportResponseErrorCodeEnum mErrorCodeEnum;
        /// <summary>
        /// Contains the response error code
        /// </summary>
        public CCIReportResponseErrorCodeEnum ErrorCodeEnum
        {
            get { return mErrorCodeEnum; }
            set { mErrorCodeEnum = value; }
        }

        private string mErrorMessage;
        /// <summary>
        /// Contains a message accompanying the error code
        /// </summary>
        public string ErrorMessage
        {
            get { return mErrorMessage; }
            set { mErrorMessage = value; }
        }

        private int mOriginalMessageID;
        /// <summary>
        /// Message ID of the original CCI Server message 
        /// </summary>
        public int OriginalMessageID
        {
            get { return mOriginalMessageID; }
            set { mOriginalMessageID = value; }
        }
        #endregion

        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="msgBitArray">BitArray to construct message from</param>
        /// <param name="messageID"></param>
        public ChatResponseMessage(BitArray msgBitArray, int messageID)
        {
            int messagePointer = 0;

            mMessageID = messageID;

            mVersion = Converter.RetrieveNumber(msgBitArray, ref messagePointer, CURRENT_VERSION_BITS);

            // The original message ID takes 16 bits, so IDs above 65535 do not survive the round
            // trip.
            mOriginalMessageID = Converter.RetrieveNumber(msgBitArray, ref messagePointer, 16);

            // Each optional field is preceded by a presence bit. When that bit is clear the field
            // keeps its default value.
            if (Converter.RetrieveBoolean(msgBitArray, ref messagePointer))
            {
                mErrorCodeEnum = (CCIReportResponseErrorCodeEnum)Converter.RetrieveNumber(msgBitArray, ref messagePointer, MSG_ERROR_CODE_BITS);
            }

            if (Converter.RetrieveBoolean(msgBitArray, ref messagePointer))
            {
                mErrorMessage = Converter.RetrieveStringWithEmbeddedSize(msgBitArray, ref messagePointer, MSG_ERROR_STRING_SIZE_BITS, false);
            }

        }

        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="errorCodeEnum">Contains the response error code</param>
        /// <param name="errorMessage">Contains a message accompanying the error code</param>
        /// <param name="originalMessageID">Message ID of the original CCI Server message</param>
        public ChatResponseMessage(CCIReportResponseErrorCodeEnum errorCodeEnum, string errorMessage, int originalMessageID)
        {
            mVersion = CURRENT_VERSION;

            mOriginalMessageID = originalMessageID;

            mErrorCodeEnum = errorCodeEnum;

            mErrorMessage = errorMessage;
        }

        /// <summary>
        /// Check is serializing and deserializing is consistent
        /// </summary>
        /// <param name="binData"></param>
        private void ValidateSerialization(BitArray binData)
        {
            //DeSerialize
            ChatResponseMessage chatResponseMessage = new ChatResponseMessage(binData, 0);

            BitArray messageBytes = chatResponseMessage.Serialize(false);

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

            // The constant version is always written, not mVersion, so a received older version is
            // re-emitted as CURRENT_VERSION.
            messageItems.Add(Converter.ConvertNumberToBits(CURRENT_VERSION, CURRENT_VERSION_BITS));

            messageItems.Add(Converter.ConvertNumberToBits(mOriginalMessageID, 16));

            //Error Code Enum
            if (mErrorCodeEnum != CCIReportResponseErrorCodeEnum.None)
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                messageItems.Add(Converter.ConvertNumberToBits((int)mErrorCodeEnum, MSG_ERROR_CODE_BITS));
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

            //Error Message
            if (!String.IsNullOrEmpty(mErrorMessage))
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(mErrorMessage, MSG_ERROR_STRING_SIZE_BITS, false, false));
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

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
            return Serialize(true);
        }

        public static int ErrorMessageMaxLength()
        {
            // The longest error message is bounded by the 5-bit length prefix.
            return Converter.MaxValue(MSG_ERROR_STRING_SIZE_BITS);
        }
    }
}
