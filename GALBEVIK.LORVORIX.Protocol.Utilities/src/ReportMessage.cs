/*
 * ReportMessage holds one create, correct or delete operation on a report and converts it to and
 * from a packed bit sequence. The bit-reading constructor moves a shared cursor through the fields
 * in a fixed order, and Serialize writes them in that same order. The order is: operation type;
 * the original message ID for correct and delete; the report type for delete; an optional reason;
 * the trip ID and date time; and, for create and correct, the report bits. Any change to one side
 * must be mirrored in the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using BELNETEC.LORVORIX.Protocol.Model;


namespace  BELNETEC.LORVORIX.Protocol
{
    public class ReportMessage
    {
        /// <summary>
        /// Trip ID widths the reader uses: 16 bits for protocol E1 and 23 bits for E2 or later.
        /// </summary>
        private const int TRIP_ID_BITS_E1 = 16;
        private const int TRIP_ID_BITS_E2 = 23;

        private const int DATA_OPERATION_TYPE_BITS = 3;
        private const int CORRECTION_OR_DELETE_REASON_BITS = 6;

        /// <summary>
        /// Width Serialize always uses for the trip ID, which matches the layout read for E2 or
        /// later.
        /// </summary>
        private const int TRIP_ID_BITS = 23;

        private ReportMessageOperationTypeEnum mOperationTypeEnum;
        private int mOriginalMessageID;
        private ReportTypeEnum mOriginalReportType;
        private BitArray mReportData;
        private String mReasonForCorrectOrDelete;

        public ReportMessageOperationTypeEnum OperationTypeEnum
        {
            get { return mOperationTypeEnum; }
            set { mOperationTypeEnum = value; }
        }

        public int OriginalMessageID
        {
            get { return mOriginalMessageID; }
            set { mOriginalMessageID = value; }
        }

        public ReportTypeEnum OriginalReportType
        {
            get { return mOriginalReportType; }
            set { mOriginalReportType = value; }
        }

        public String ReasonForCorrectOrDelete
        {
            get { return mReasonForCorrectOrDelete; }
            set { mReasonForCorrectOrDelete = value; }
        }

        public BitArray ReportData
        {
            get { return mReportData; }
            set { mReportData = value; }
        }

        public DateTime OriginalMessageDateTime { get; set; }
        public int TripID { get; set; }

        /// <summary>
        /// Builds an outgoing message. Create and correct must carry report data; any other
        /// operation must carry none. Breaking either rule throws ApplicationException. The reason
        /// may be null.
        /// </summary>
        public ReportMessage(ReportMessageOperationTypeEnum operationType, int tripID,
                             int sourceMessageID, DateTime sourceMessageDateTime,
                             BitArray reportData, String reasonForCorrectOrDelete)
        {
            mOperationTypeEnum = operationType;
            TripID = tripID;
            mOriginalMessageID = sourceMessageID;
            OriginalMessageDateTime = sourceMessageDateTime;
            mReportData = reportData;
            mReasonForCorrectOrDelete = reasonForCorrectOrDelete;

            if ((mOperationTypeEnum == ReportMessageOperationTypeEnum.CreateReport)
                || (mOperationTypeEnum == ReportMessageOperationTypeEnum.CorrectReport))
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
        /// Parses an incoming message. Each Retrieve call reads its field at currentBitIndex and
        /// advances the index by the bits it consumed, so the reads must stay in this order.
        /// </summary>
        public ReportMessage(BitArray messageData, LORVORIXProtocolVersion lorvorixProtocol)
        {
            int currentBitIndex = 0;

            mOperationTypeEnum = (ReportMessageOperationTypeEnum)Converter.RetrieveNumber(messageData,
                                                                                          ref currentBitIndex,
                                                                                          DATA_OPERATION_TYPE_BITS);

                if ((mOperationTypeEnum == ReportMessageOperationTypeEnum.CorrectReport)
                || (mOperationTypeEnum == ReportMessageOperationTypeEnum.DeleteReport))
            {
                // 13 bits, the same width Serialize writes, so IDs range from 0 to 8191.
                mOriginalMessageID = Converter.RetrieveNumber(messageData, ref currentBitIndex, 13);
            }

            if (mOperationTypeEnum == ReportMessageOperationTypeEnum.DeleteReport)
            {
                mOriginalReportType = (ReportTypeEnum)Converter.RetrieveNumber(
                    messageData,
                    ref currentBitIndex,
                    ReportSerializer.ENCODING_REPORT_TYPE_BITS);
            }

            if ((mOperationTypeEnum == ReportMessageOperationTypeEnum.CorrectReport)
                || (mOperationTypeEnum == ReportMessageOperationTypeEnum.DeleteReport))
            {
                // A one-bit flag says whether a reason follows. When the flag is false, the reason
                // stays null.
                if (Converter.RetrieveBoolean(messageData, ref currentBitIndex))
                {
                    mReasonForCorrectOrDelete = Converter.RetrieveStringWithEmbeddedSize(messageData,
                                                                                         ref currentBitIndex,
                                                                                         CORRECTION_OR_DELETE_REASON_BITS,
                                                                                         false);
                }
            }

            // Messages below E1 carry no trip ID or date time, so TripID stays 0 and
            // OriginalMessageDateTime keeps its default.
            if (lorvorixProtocol >= LORVORIXProtocolVersion.E1)
            {
                if( lorvorixProtocol >= LORVORIXProtocolVersion.E2 )
                {
                    TripID = Converter.RetrieveNumber( messageData, ref currentBitIndex, TRIP_ID_BITS_E2 );
                }
                else
                {
                    TripID = Converter.RetrieveNumber( messageData, ref currentBitIndex, TRIP_ID_BITS_E1 );
                }
                OriginalMessageDateTime = Converter.RetrieveDateTime(messageData, ref currentBitIndex);
            }

            if ((mOperationTypeEnum == ReportMessageOperationTypeEnum.CorrectReport)
                || (mOperationTypeEnum == ReportMessageOperationTypeEnum.CreateReport))
            {
                // The report data has no length field and is simply every bit left after the
                // header. For example, a 100-bit message whose header used 60 bits yields 40 bits
                // of report data. For delete, mReportData stays null.
                mReportData = new BitArray(messageData.Length - currentBitIndex);

                for (int i = 0; i < (mReportData.Length); i++)
                {
                    mReportData[i] = messageData[i + currentBitIndex];
                }
            }
        }

        public BitArray Serialize()
        {
            List<BitArray> list = new List<BitArray>();
            list.Add(Converter.ConvertNumberToBits((int)mOperationTypeEnum, DATA_OPERATION_TYPE_BITS));

            if ((mOperationTypeEnum == ReportMessageOperationTypeEnum.CorrectReport) ||
                (mOperationTypeEnum == ReportMessageOperationTypeEnum.DeleteReport))
            {
                list.Add(Converter.ConvertNumberToBits(mOriginalMessageID, 13));
            }

            if (mOperationTypeEnum == ReportMessageOperationTypeEnum.DeleteReport)
            {
                list.Add(Converter.ConvertNumberToBits((int)mOriginalReportType,
                    ReportSerializer.ENCODING_REPORT_TYPE_BITS));
            }

            if ((mOperationTypeEnum == ReportMessageOperationTypeEnum.CorrectReport) ||
                (mOperationTypeEnum == ReportMessageOperationTypeEnum.DeleteReport))
            {
                // A null or empty reason writes only a false flag, so an empty string comes back
                // as null after a round trip.
                if (string.IsNullOrEmpty(mReasonForCorrectOrDelete))
                {
                    list.Add(Converter.ConvertBooleanToBits(false));
                }
                else
                {
                    list.Add(Converter.ConvertBooleanToBits(true));
                    list.Add(Converter.ConvertStringWithEmbeddedSizeToBits(mReasonForCorrectOrDelete, CORRECTION_OR_DELETE_REASON_BITS, false, false));  
                }
            }

            // TRIP ID and datetime
            list.Add(Converter.ConvertNumberToBits(TripID, TRIP_ID_BITS));
            list.Add(Converter.ConvertDateTimeToBits(OriginalMessageDateTime));

            if ((mOperationTypeEnum == ReportMessageOperationTypeEnum.CorrectReport) ||
                (mOperationTypeEnum == ReportMessageOperationTypeEnum.CreateReport))
            {
                // Report data goes last so the reader can take all remaining bits as report data.
                list.Add(mReportData);
            }

            // Joins the parts, in list order, into one bit sequence.
            return Converter.ConstructAllMessageBitArray(list);
        }
    }
}
