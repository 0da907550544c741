/*
 * Reads and writes the payload of a communication test response. The payload is a 2-bit response
 * type, then a list of destination entities handled by ReportSerializer, then an optional 7-bit
 * error code and an optional length-prefixed error string. Each optional field sits behind a
 * one-bit presence flag. The BitArray constructor reads these fields in order with one running bit
 * index, and Serialize writes them in the same order, so the two must be changed together.
 */
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Protocol
{
    public class CCICommunicationTestResponseMessage : Message
    {
        #region CONSTANTS

        /// <summary>
        /// Width of the error code field; Serialize encodes the enum value in 7 bits, least
        /// significant bit first.
        /// </summary>
        public const int MSG_ERROR_CODE_BITS = 7;
        /// <summary>
        /// Width of the length prefix on the error string, so the text may be at most MaxValue(5) =
        /// 31 ASCII bytes; a longer message makes Serialize throw ArgumentException.
        /// </summary>
        public const int MSG_ERROR_STRING_SIZE_BITS = 5;
        /// <summary>
        /// Width of the leading response type field, so the type is read and written as a value
        /// from 0 to 3.
        /// </summary>
        public const int RESPONSE_TYE_BIT_LENGHT = 2;
        #endregion CONSTANTS

        #region MEMBERS

        private List<ReportDestinationEntity> mNackDestinationEntities;
        private CCIReportResponseErrorCodeEnum mErrorCodeEnum;
        private string mErrorMessage;
        private CCICommunicationTestResponseMessageType mCCICommunicationTestResponseMessageType;

        #endregion MEMBERS

        #region GETTERS_SETTERS

        public CCICommunicationTestResponseMessageType CCICommunicationTestResponseMessageType { get { return mCCICommunicationTestResponseMessageType; } set { mCCICommunicationTestResponseMessageType = value; } }
        public List<ReportDestinationEntity> NackDestinationEntities { get { return mNackDestinationEntities; } set { mNackDestinationEntities = value; } }
        public CCIReportResponseErrorCodeEnum ErrorCodeEnum { get { return mErrorCodeEnum; } set { mErrorCodeEnum = value; } }
        public String ErrorMessage { get { return mErrorMessage; } set { mErrorMessage = value; } }

        #endregion GETTERS_SETTERS

        /// <summary>
        /// Transforms a BitArray to a message of the Communication Test Response type
        /// </summary>
        /// <param name="msgBitArray">The Bit array received</param>
        public CCICommunicationTestResponseMessage(BitArray msgBitArray, int messageID)
        {
            // Running bit position shared by every read below. Each Retrieve call advances it, so
            // reordering the reads would misalign every later field.
            int index = 0;
            mMessageID = messageID;
            mCCICommunicationTestResponseMessageType = (CCICommunicationTestResponseMessageType)Converter.RetrieveNumber(msgBitArray, ref index, RESPONSE_TYE_BIT_LENGHT);
            mNackDestinationEntities = ReportSerializer.ReadDestinationEntities(msgBitArray, ref index);

            // Presence flag for the error code. When it is false the field keeps the enum's
            // default value; Serialize writes false only for _0_ACK.
            if (Converter.RetrieveBoolean(msgBitArray, ref index) == true)
            {
                mErrorCodeEnum = (CCIReportResponseErrorCodeEnum)Converter.RetrieveNumber(msgBitArray, ref index, MSG_ERROR_CODE_BITS);
            }
            // Presence flag for the error text. When it is false mErrorMessage stays null, so an
            // empty string passed to Serialize comes back as null rather than string.Empty.
            if (Converter.RetrieveBoolean(msgBitArray, ref index) == true)
            {
                mErrorMessage = Converter.RetrieveStringWithEmbeddedSize(msgBitArray, ref index, MSG_ERROR_STRING_SIZE_BITS);
            }
        }

        /// <summary>
        /// Builds a message for sending; the values are only stored here and are checked for size
        /// only when Serialize encodes them.
        /// </summary>
        public CCICommunicationTestResponseMessage(List<ReportDestinationEntity> nackDestinationEntities, CCIReportResponseErrorCodeEnum errorCodeEnum, String errorMessage, CCICommunicationTestResponseMessageType cCICommunicationTestResponseMessageType)
        {
            mNackDestinationEntities = nackDestinationEntities;
            mErrorCodeEnum = errorCodeEnum;
            mErrorMessage = errorMessage;
            mCCICommunicationTestResponseMessageType = cCICommunicationTestResponseMessageType;
        }

        /// <summary>
        /// Produces the payload bits in the order the BitArray constructor reads them; the message
        /// ID is not part of this payload.
        /// </summary>
        public BitArray Serialize()
        {
            List<BitArray> bitsToSend = new List<BitArray>();

            bitsToSend.Add(Converter.ConvertNumberToBits((int)mCCICommunicationTestResponseMessageType, RESPONSE_TYE_BIT_LENGHT));

            // Whatever the destination encoding appends lies between the type field and the two
            // flags.
            ReportSerializer.WriteDestinationEntities(bitsToSend, mNackDestinationEntities);

            // An acknowledgement costs a single false bit; any other code costs a true flag plus 7
            // bits.
            if (mErrorCodeEnum != CCIReportResponseErrorCodeEnum._0_ACK)
            {
                bitsToSend.Add(Converter.ConvertBooleanToBits(true));
                bitsToSend.Add(Converter.ConvertNumberToBits((int)mErrorCodeEnum, MSG_ERROR_CODE_BITS));
            }
            else
            {
                bitsToSend.Add(Converter.ConvertBooleanToBits(false));
            }

            // Null and empty text are both sent as one false bit. Otherwise a 5-bit length and the
            // ASCII bytes follow, e.g. "Timeout" takes 1 + 5 + 56 = 62 bits.
            if (!string.IsNullOrEmpty(mErrorMessage))
            {
                bitsToSend.Add(Converter.ConvertBooleanToBits(true));
                bitsToSend.Add(Converter.ConvertStringWithEmbeddedSizeToBits(mErrorMessage, MSG_ERROR_STRING_SIZE_BITS));
            }
            else
            {
                bitsToSend.Add(Converter.ConvertBooleanToBits(false));
            }

            BitArray msgBitArray = Converter.ConstructAllMessageBitArray(bitsToSend);

            return msgBitArray;
        }

        /// <summary>
        /// Returns 31, the largest length the 5-bit prefix can carry, so callers can check a
        /// message before Serialize.
        /// </summary>
        public static int ErrorMessageMaxLength()
        {
            return Converter.MaxValue(MSG_ERROR_STRING_SIZE_BITS);
        }
    }
}
