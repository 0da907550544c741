/*
 * Reads and writes the payload of a report response. The payload is a 25-bit date and time, then a
 * list of destination entities handled by ReportSerializer, then an optional 7-bit error code and
 * an optional length-prefixed error string. Each optional field sits behind a one-bit presence
 * flag. The BitArray constructor consumes these fields with one running index, and Serialize emits
 * them in the same order and widths.
 */
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Protocol
{
    public class CCIReportResponseMessage : Message
    {
        #region CONSTANTS

        public const int MSG_ERROR_CODE_BITS = 7;
        /// <summary>
        /// Width of the error string's length prefix; a 5-bit prefix limits the text to 31 ASCII
        /// bytes, and a longer message makes Serialize throw ArgumentException.
        /// </summary>
        public const int MSG_ERROR_STRING_SIZE_BITS = 5;

        #endregion CONSTANTS

        #region MEMBERS

        private List<ReportDestinationEntity> mNackDestinationEntities;
        private CCIReportResponseErrorCodeEnum mErrorCodeEnum;
        private string mErrorMessage;
        /// <summary>
        /// Set only by the parsing constructor, to minute precision, with a year from 2000 to 2031.
        /// </summary>
        private DateTime _dataHora;

        #endregion MEMBERS

        #region GETTERS_SETTERS

        public List<ReportDestinationEntity> NackDestinationEntities { get { return mNackDestinationEntities; } set { mNackDestinationEntities = value; } }
        public CCIReportResponseErrorCodeEnum ErrorCodeEnum { get { return mErrorCodeEnum; } set { mErrorCodeEnum = value; } }
        public String ErrorMessage { get { return mErrorMessage; } set { mErrorMessage = value; } }
        public DateTime DataHora { get { return _dataHora; } set { _dataHora = value; } }

        #endregion GETTERS_SETTERS

        /// <summary>
        /// Transforms a BitArray to a message of the Report type
        /// </summary>
        /// <param name="msgBitArray">The Bit array received</param>
        public CCIReportResponseMessage(BitArray msgBitArray, int messageID)
        {
            int index = 0;
            this.mMessageID = messageID;
            // Consumes year offset, month, day and minute of day (5 + 4 + 5 + 11 bits). A month or
            // day outside the calendar makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            this._dataHora = Converter.RetrieveDateTime(msgBitArray, ref index);
            this.mNackDestinationEntities = ReportSerializer.ReadDestinationEntities(msgBitArray, ref index);

            // When the flag is false the code keeps the enum's default value.
            if (Converter.RetrieveBoolean(msgBitArray, ref index) == true)
            {
                this.mErrorCodeEnum = (CCIReportResponseErrorCodeEnum)Converter.RetrieveNumber(msgBitArray, ref index, MSG_ERROR_CODE_BITS);
            }
            // When the flag is false the text stays null, so an empty string passed to Serialize
            // comes back as null.
            if (Converter.RetrieveBoolean(msgBitArray, ref index) == true)
            {
                this.mErrorMessage = Converter.RetrieveStringWithEmbeddedSize(msgBitArray, ref index, MSG_ERROR_STRING_SIZE_BITS);
            }
        }

        /// <summary>
        /// Builds a message for sending. DataHora is left at DateTime's default because Serialize
        /// writes its own timestamp.
        /// </summary>
        public CCIReportResponseMessage(List<ReportDestinationEntity> nackDestinationEntities, CCIReportResponseErrorCodeEnum errorCodeEnum, String errorMessage)
        {
            this.mNackDestinationEntities = nackDestinationEntities;
            this.mErrorCodeEnum = errorCodeEnum;
            this.mErrorMessage = errorMessage;
        }

        public BitArray Serialize()
        {
            List<BitArray> bitsToSend = new List<BitArray>();

            // Stamps the current local time at the moment of serialization; the DataHora value is
            // not written.
            bitsToSend.Add(Converter.ConvertDateTimeToBits(DateTime.Now));

            ReportSerializer.WriteDestinationEntities(bitsToSend, this.mNackDestinationEntities);

            // An acknowledgement costs one false bit; any other code costs a true flag plus 7
            // bits.
            if (this.mErrorCodeEnum != CCIReportResponseErrorCodeEnum._0_ACK)
            {
                bitsToSend.Add(Converter.ConvertBooleanToBits(true));
                bitsToSend.Add(Converter.ConvertNumberToBits((int)this.mErrorCodeEnum, MSG_ERROR_CODE_BITS));
            }
            else
            {
                bitsToSend.Add(Converter.ConvertBooleanToBits(false));
            }

            // Null and empty text are both sent as one false bit; otherwise a 5-bit byte count and
            // the ASCII bytes follow.
            if (!string.IsNullOrEmpty(this.mErrorMessage))
            {
                bitsToSend.Add(Converter.ConvertBooleanToBits(true));
                bitsToSend.Add(Converter.ConvertStringWithEmbeddedSizeToBits(this.mErrorMessage, MSG_ERROR_STRING_SIZE_BITS));
            }
            else
            {
                bitsToSend.Add(Converter.ConvertBooleanToBits(false));
            }

            BitArray msgBitArray = Converter.ConstructAllMessageBitArray(bitsToSend);

            return msgBitArray;
        }

        /// <summary>
        /// Returns 31, the largest length the 5-bit prefix can carry.
        /// </summary>
        public static int ErrorMessageMaxLength()
        {
            return Converter.MaxValue(MSG_ERROR_STRING_SIZE_BITS);
        }
    }
}
