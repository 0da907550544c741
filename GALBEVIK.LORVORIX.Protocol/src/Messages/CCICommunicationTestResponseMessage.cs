/*
 * Reads and writes the bit-level body of the base's reply to a communication test. The body is a
 * 2-bit response type, then the destination entities that were not acknowledged, then an optional
 * error code and an optional error text, each preceded by a one-bit presence flag. The BitArray
 * constructor and Serialize must walk these fields in exactly the same order and widths. Every
 * read advances one shared bit pointer and nothing marks where a field ends. The message ID is not
 * part of this body; the caller supplies it when decoding.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using BELNETEC.LORVORIX.Protocol.Model;

using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    /// <summary>
    /// CCI message received from the base after a device has sent a CommunicationTest message
    /// </summary>
    public class CCICommunicationTestResponseMessage : Message
    {
        /// <summary>
        /// Width of the error code field; changing any of these three widths changes the wire
        /// format and must be matched by both the reading constructor and Serialize.
        /// </summary>
        public const int MSG_ERROR_CODE_BITS = 7;
        public const int MSG_ERROR_STRING_SIZE_BITS = 5;
        /// <summary>
        /// Two bits allow only the numeric values 0 to 3 for the response type.
        /// </summary>
        public const int RESPONSE_TYE_BIT_LENGHT = 2;

        public CCICommunicationTestResponseMessageType CCICommunicationTestResponseMessageType
        {
            get { return mCCICommunicationTestResponseMessageType; }
            set { mCCICommunicationTestResponseMessageType = value; }
        }

        private List<ReportDestinationEntity> mNackDestinationEntities;
        public List<ReportDestinationEntity> NackDestinationEntities
        {
            get { return mNackDestinationEntities; }
            set { mNackDestinationEntities = value; }
        }

        #region CCIReportResponseMessage Members

        private CCIReportResponseErrorCodeEnum mErrorCodeEnum;
        public CCIReportResponseErrorCodeEnum ErrorCodeEnum
        {
            get { return mErrorCodeEnum; }
            set { mErrorCodeEnum = value; }
        }

        private string mErrorMessage;
        public string ErrorMessage
        {
            get { return mErrorMessage; }
            set { mErrorMessage = value; }
        }

        #endregion

        private CCICommunicationTestResponseMessageType mCCICommunicationTestResponseMessageType;

        /// <summary>
        /// Construtor for the base to send to the device
        /// </summary>
        /// <param name="msgBitArray"></param>
        /// <param name="messageID"></param>
        public CCICommunicationTestResponseMessage(BitArray msgBitArray, int messageID)
        {
            // Bit position within msgBitArray; each Retrieve call reads from here and advances it
            // by the bits it consumed, so the next field starts where the previous one ended.
            int messagePointer = 0;

            // The ID comes from the caller rather than from msgBitArray, because this body carries
            // no ID of its own.
            mMessageID = messageID;

            //Message response type
            mCCICommunicationTestResponseMessageType = (CCICommunicationTestResponseMessageType)Converter.RetrieveNumber(msgBitArray, ref messagePointer, RESPONSE_TYE_BIT_LENGHT);

            //Nack Test dest entities if they exit
            mNackDestinationEntities = ReportSerializer.ReadDestinationEntities(msgBitArray, ref messagePointer);

            //Response Code
            if (Converter.RetrieveBoolean(msgBitArray, ref messagePointer))
            {
                // Only a true flag is followed by the 7 code bits; when the flag is false no code
                // bits are consumed and the field keeps its default value.
                mErrorCodeEnum = (CCIReportResponseErrorCodeEnum)Converter.RetrieveNumber(msgBitArray, ref messagePointer, MSG_ERROR_CODE_BITS);
            }

            //Response Erro Message
            if (Converter.RetrieveBoolean(msgBitArray, ref messagePointer))
            {
                // When this flag is false mErrorMessage stays null, so an empty string given to
                // Serialize comes back as null.
                mErrorMessage = Converter.RetrieveStringWithEmbeddedSize(msgBitArray, ref messagePointer, MSG_ERROR_STRING_SIZE_BITS, false);
            }
        }

        /// <summary>
        /// Contructor used from the device to send to base
        /// </summary>
        /// <param name="nackDestinationEntities"></param>
        /// <param name="errorCodeEnum"></param>
        /// <param name="errorMessage"></param>
        /// <param name="cCICommunicationTestResponseMessageType"></param>
        public CCICommunicationTestResponseMessage(List<ReportDestinationEntity> nackDestinationEntities,
                CCIReportResponseErrorCodeEnum errorCodeEnum, string errorMessage, CCICommunicationTestResponseMessageType cCICommunicationTestResponseMessageType)
        {
            mNackDestinationEntities = nackDestinationEntities;
            mErrorCodeEnum = errorCodeEnum;
            mErrorMessage = errorMessage;
            mCCICommunicationTestResponseMessageType = cCICommunicationTestResponseMessageType;
        }

        /// <summary>
        /// Serializes all message data into a BitArray.
        /// </summary>
        public BitArray Serialize()
        {
            // Each field is added as its own BitArray and all are merged at the end, in the same
            // order the BitArray constructor reads them.
            List<BitArray> messageItems = new List<BitArray>();

            //message type
            messageItems.Add(Converter.ConvertNumberToBits((int)mCCICommunicationTestResponseMessageType, RESPONSE_TYE_BIT_LENGHT));

            //Nack Test dest entities if they exit
            ReportSerializer.WriteDestinationEntities(messageItems, mNackDestinationEntities);

            //Response Code
            if (mErrorCodeEnum != CCIReportResponseErrorCodeEnum.None)
            {
                // Example: an error code with no text gives 2 type bits, the entity bits, a 1 flag
                // plus 7 code bits, then a single 0 flag for the text.
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                messageItems.Add(Converter.ConvertNumberToBits((int)mErrorCodeEnum, MSG_ERROR_CODE_BITS));
            }
            else
            {
                // None is sent as a lone false flag, which the reading constructor turns into a
                // code left at its default.
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

            //Response Error Message
            if (!String.IsNullOrEmpty(mErrorMessage))
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                // Both null and empty text take the false branch below, so only non-empty text is
                // written with its embedded size field.
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(mErrorMessage, MSG_ERROR_STRING_SIZE_BITS, false, false));
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

            return Converter.ConstructAllMessageBitArray(messageItems);
        }

        /// <summary>
        /// Return the maximum string lenght
        /// </summary>
        public static int ErrorMessageMaxLength()
        {
            // The limit is derived from the same width Serialize uses for the text's embedded size
            // field, so callers can check a text's length before building the message.
            return Converter.MaxValue(MSG_ERROR_STRING_SIZE_BITS);
        }
    }
}
