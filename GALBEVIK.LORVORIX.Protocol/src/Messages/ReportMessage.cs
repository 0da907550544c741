/*
 * Encodes a report operation as a bit sequence and rebuilds it from one. Fields depend on the
 * operation type: Correction and Delete carry the original message ID and an optional reason, and
 * Delete also carries the original report type. Data and Correction end with raw report bits that
 * fill the rest of the message. The reader reads no trip ID or date-time before E1, a 16-bit trip
 * ID at E1 and 23 bits from E2 on, while Serialize always writes the 23-bit form and the
 * date-time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    /// <summary>
    /// Does not derive from Message, so it has no MessageID and applies no encryption, hash or tag
    /// itself.
    /// </summary>
    public class ReportMessage
    {
        // bits
        #region Constants
        private const int DATA_OPERATION_TYPE_BITS = 3;     // 1 = new data; 2 = change data; 3 = delete data

        /// <summary>
        /// Size-prefix width for the reason string: 6 bits, 0 to 63.
        /// </summary>
        private const int CORRECTION_OR_DELETE_REASON_BITS = 6;
        #endregion
        #region Retro-compatibility Constants
        // trip is a new concept created on november 2015, therefore, versions below will use 16 bits for tripID beacause in monicap ids are stored on 16 bits!
        private const int TRIP_ID_BITS_E1 = 16; // 2 bytes 

        private const int TRIP_ID_BITS_E2 = 23; // 3 bytes

        /// <summary>
        /// Width used when reading E2 and later and on every Serialize call; 23 bits hold trip IDs
        /// from 0 to 8,388,607.
        /// </summary>
        private const int TRIP_ID_BITS = 23;
        #endregion
        #region Declarations

        private ReportMessageOperationTypeEnum mOperationTypeEnum;

        /// <summary>
        /// Present only for Correction and Delete, encoded in 13 bits (0 to 8191).
        /// </summary>
        private int mOriginalMessageID;
        private ReportTypeEnum mOriginalReportType;

        /// <summary>
        /// Raw report bits copied as-is after the header; required for Data and Correction and must
        /// be null otherwise.
        /// </summary>
        private BitArray mReportData;

        private String mReasonForCorrectOrDelete;

        #endregion

        #region Accessor methods

        public ReportMessageOperationTypeEnum OperationTypeEnum
        {
            get
            {
                return mOperationTypeEnum;
            }
            set
            {
                mOperationTypeEnum = value;
            }
        }

        public int OriginalMessageID
        {
            get
            {
                return mOriginalMessageID;
            }
            set
            {
                mOriginalMessageID = value;
            }
        }

        public ReportTypeEnum OriginalReportType
        {
            get
            {
                return mOriginalReportType;
            }
            set
            {
                mOriginalReportType = value;
            }
        }

        public string ReasonForCorrectOrDelete
        {
            get
            {
                return mReasonForCorrectOrDelete;
            }
            set
            {
                mReasonForCorrectOrDelete = value;
            }
        }

        public BitArray ReportData
        {
            get
            {
                return mReportData;
            }
            set
            {
                mReportData = value;
            }
        }

        public DateTime OriginalMessageDateTime { get; set; }

        public int TripID { get; set; }
        #endregion
        #region Constructor Methods
        public ReportMessage(
            ReportMessageOperationTypeEnum operationType,
            int tripID,
            int sourceMessageID, DateTime sourceMessageDateTime,
            BitArray reportData, string reasonForCorrectOrDelete)
        {
            this.mOperationTypeEnum = operationType;
            this.TripID = tripID;
            this.mOriginalMessageID = sourceMessageID;

            this.OriginalMessageDateTime = sourceMessageDateTime;

            this.mReportData = reportData;
            this.mReasonForCorrectOrDelete = reasonForCorrectOrDelete;

            // reportData must be non-null exactly for Data and Correction; for any other operation
            // type, including Delete, a non-null reportData throws.
            if (this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Data ||
                this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Correction)
            {
                if (reportData == null)
                {
                    throw new ApplicationException("Invalid operation type");
                }
            }
            else if (reportData != null)
            {
                throw new ApplicationException("Invalid operation type");
            }
        }

        /// <summary>
        /// this is the constructor for retro-compatibility. Does not break the tripID extra bits.
        /// </summary>
        public ReportMessage(BitArray messageData, LORVORIXProtocolVersion lorvorixProtocol)
        {
            int position = 0;

            // Any 3-bit value (0 to 7) is cast; a type other than Data, Correction or Delete reads
            // only the trip fields that follow.
            this.mOperationTypeEnum = (ReportMessageOperationTypeEnum)Converter.RetrieveNumber(messageData, ref position, DATA_OPERATION_TYPE_BITS);
            if (this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Correction ||
                this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Delete)
            {
                this.mOriginalMessageID = Converter.RetrieveNumber(messageData, ref position, 13);
            }

            if (this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Delete)
            {
                // The report type width comes from ReportSerializer, so changing it there changes
                // this layout too.
                this.mOriginalReportType = (ReportTypeEnum)Converter.RetrieveNumber(messageData, ref position, ReportSerializer.ENCODING_REPORT_TYPE_BITS);
            }

            if (this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Correction ||
                this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Delete)
            {
                // The reason is optional; a false flag leaves mReasonForCorrectOrDelete null.
                var hasReasonForCorrectDeleted = Converter.RetrieveBoolean(messageData, ref position);
                if (hasReasonForCorrectDeleted)
                {
                    this.mReasonForCorrectOrDelete = Converter.RetrieveStringWithEmbeddedSize(messageData, ref position, CORRECTION_OR_DELETE_REASON_BITS, false);
                }
            }

            // from protocol version E1 on, the trip identification is used.
            if (lorvorixProtocol >= LORVORIXProtocolVersion.E1)
            {
                // E2 and later read 23 bits and E1 reads 16; E0 reads neither trip ID nor
                // date-time, leaving TripID 0 and OriginalMessageDateTime at its default.
                if (lorvorixProtocol >= LORVORIXProtocolVersion.E2)
                {
                    this.TripID = Converter.RetrieveNumber(messageData, ref position, TRIP_ID_BITS);
                }
                else
                {
                    this.TripID = Converter.RetrieveNumber(messageData, ref position, TRIP_ID_BITS_E1);
                }

                this.OriginalMessageDateTime = Converter.RetrieveDateTime(messageData, ref position);
            }

            if (this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Correction ||
                this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Data)
            {
                // All bits left after the header are report data. Example: if the header ends at
                // position 70 of a 120-bit message, bits 70 to 119 become a 50-bit ReportData.
                this.mReportData = new BitArray(messageData.Length - position);
                for (int i = 0; i < this.mReportData.Length; i++)
                {
                    this.mReportData[i] = messageData[i + position];
                }
            }
        }
        #endregion
        #region Serialize Methods
        /// <summary>
        /// Writes fields in the order the reading constructor reads them for E2 and later; it takes
        /// no version parameter.
        /// </summary>
        public BitArray Serialize()
        {
            List<BitArray> messageParts = new List<BitArray>();
            messageParts.Add(Converter.ConvertNumberToBits((int)this.mOperationTypeEnum, DATA_OPERATION_TYPE_BITS));
            if (this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Correction ||
                this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Delete)
            {
                messageParts.Add(Converter.ConvertNumberToBits(this.mOriginalMessageID, 13));
            }

            if (this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Delete)
            {
                messageParts.Add(Converter.ConvertNumberToBits((int)this.mOriginalReportType, ReportSerializer.ENCODING_REPORT_TYPE_BITS));
            }

            if (this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Correction ||
                this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Delete)
            {
                // Null and empty reasons both encode as a single false flag, so an empty reason
                // reads back as null.
                if (String.IsNullOrEmpty(this.mReasonForCorrectOrDelete))
                {
                    messageParts.Add(Converter.ConvertBooleanToBits(false));
                }
                else
                {
                    messageParts.Add(Converter.ConvertBooleanToBits(true));

                    messageParts.Add(Converter.ConvertStringWithEmbeddedSizeToBits(mReasonForCorrectOrDelete, CORRECTION_OR_DELETE_REASON_BITS, false));
                }
            }

            // The trip ID and date-time are written for every operation type, always with the
            // 23-bit trip width.
            messageParts.Add(Converter.ConvertNumberToBits(this.TripID, TRIP_ID_BITS));
            messageParts.Add(Converter.ConvertDateTimeToBits(this.OriginalMessageDateTime));

            if (this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Correction ||
                this.mOperationTypeEnum == ReportMessageOperationTypeEnum.Data)
            {
                // Appended last because the reader takes everything after the header as report
                // data, so nothing may follow it.
                messageParts.Add(mReportData);
            }

            return Converter.ConstructAllMessageBitArray(messageParts);
        }
        #endregion
    }
}
