/*
 * Persisted record of one report sent for a trip operation. It pairs the Report payload with its
 * identifiers, its role in the data/correction/corrected/deleted chain, and the delivery outcome
 * returned by the broker. StockOperation keeps a list of these records and filters it by
 * DataTypeEnum, DataIsInvalid and DeliveryStateEnum to decide whether an operation still needs
 * reporting. The string properties turn those states into localized display text, and
 * PeriodToCorrectReportExpired decides whether the report may still be corrected.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Values start at 1, so an unset field of either enum holds 0, which matches no member and
    /// shows as "???" in the string properties below.
    /// </summary>
    public enum ReportDataTypeEnum { Data = 1, Correction = 2, Corrected = 3, Deleted = 4 }
    public enum ReportDeliveryStateEnum { WaitingForConfirmation = 1, Confirmed = 2, ConfirmedWithErrors = 3, TimeoutReached = 4, TransmitionErros = 5 }

    [Serializable]
    public class ReportDBData : DomainObject
    {
        private int mMessageID;
        private int mTripID;
        private int mGUIID;
        private DateTime mCreationDateTimeUTC;
        private int mOriginalMessageID;
        private int mDeleteMessageID;
        private int mOriginalReportID;
        /// <summary>
        /// Not initialized, so a new record holds 0 rather than Data until DataTypeEnum is
        /// assigned.
        /// </summary>
        private ReportDataTypeEnum mDataTypeEnum;
        private Report mReport;
        private bool mDataIsInvalid;
        
        private string mReasonToCorrectOrDelete;
        // next properties reference the report response(broker)
        private ReportDeliveryStateEnum mDeliveryStateEnum = ReportDeliveryStateEnum.WaitingForConfirmation;
        /// <summary>
        /// Unknown means no code was given; DeliveredAsString then leaves out the error-code part.
        /// </summary>
        private CCIReportResponseErrorCodeEnum mDeliveryErrorCodeEnum;
        private string mDeliveryErrorMessage;

        public int TripID
        {
            get { return mTripID; }
            set { mTripID = value; }
        }

        public int GUIID
        {
            get { return mGUIID; }
            set { mGUIID = value; }
        }

        public int MessageID
        {
            get { return mMessageID; }
            set { mMessageID = value; }
        }

        public int OriginalMessageID
        {
            get { return mOriginalMessageID; }
            set { mOriginalMessageID = value; }
        }

        public Report Report
        {
            get { return mReport; }
            set { mReport = value; }
        }

        public ReportDataTypeEnum DataTypeEnum
        {
            get { return mDataTypeEnum; }
            set { mDataTypeEnum = value; }
        }
        /// <summary>
        /// Maps the data type to a localized label; 0 or any other unlisted value gives "???".
        /// </summary>
        public string DataTypeEnumAsString {
            get {
                switch (mDataTypeEnum)
                {
                case ReportDataTypeEnum.Corrected:
                    return BELNETEC.LORVORIX.Model.Resources.Corrected;
                case ReportDataTypeEnum.Correction:
                    return BELNETEC.LORVORIX.Model.Resources.CorrectionType;
                case ReportDataTypeEnum.Deleted:
                    return BELNETEC.LORVORIX.Model.Resources.Deleted;
                case ReportDataTypeEnum.Data:
                    return BELNETEC.LORVORIX.Model.Resources.Normal;
                default:
                    return "???";
                }
            }
        }

        public DateTime CreationDateTimeUTC
        {
            get { return mCreationDateTimeUTC; }
            set { mCreationDateTimeUTC = value; }
        }

        public int OriginalReportID
        {
            get { return mOriginalReportID; }
            set { mOriginalReportID = value; }
        }

        public bool DataIsInvalid
        {
            get { return mDataIsInvalid; }
            set { mDataIsInvalid = value; }
        }

        public string ReasonToCorrectOrDelete {
            get { return mReasonToCorrectOrDelete; }
            set { mReasonToCorrectOrDelete = value; }
        }

        /// <summary>
        /// Static, so every record shares one value; it stays int.MinValue until assigned.
        /// </summary>
        private static int mMaxHoursToCorrectReports = int.MinValue;
        public static int MaxHoursToCorrectReports
        {
            get { return mMaxHoursToCorrectReports; }
            set { mMaxHoursToCorrectReports = value; }
        }
        /// <summary>
        /// Reads Report.Type, so Report must be set before this is used. Fishing-activity reports
        /// never expire. Any other report may be corrected until 12:00 UTC on the day after its
        /// creation date.
        /// </summary>
        public bool PeriodToCorrectReportExpired
        {
            get
            {
                if (Report.Type == ReportTypeEnum.FishingActivity) {
                    return false;
                }
                // Truncating to the date makes the window depend on the creation hour. A record
                // created at 23:50 expires about 12 hours later; one created at 00:10 expires
                // about 36 hours later.
                DateTime lDate = mCreationDateTimeUTC.Date;
                lDate = lDate.AddDays(1);
                DateTime lExpiration = lDate.AddHours(12); // midday
                return lExpiration < DateTime.UtcNow;
            }
        }


        public ReportDeliveryStateEnum DeliveryStateEnum
        {
            get { return mDeliveryStateEnum; }
            set { mDeliveryStateEnum = value; }
        }

        /// <summary>
        /// Localized delivery status. Every state except Confirmed and ConfirmedWithErrors begins
        /// with the "No" text, and an unlisted value gives "???".
        /// </summary>
        public string DeliveredAsString
        {
            get
            {
                if (mDeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
                {
                    return BELNETEC.LORVORIX.Model.Resources.No + " " + BELNETEC.LORVORIX.Model.Resources.WaitingForDeliveryConf;
                }
                else if (mDeliveryStateEnum == ReportDeliveryStateEnum.Confirmed)
                {
                    return BELNETEC.LORVORIX.Model.Resources.Yes;
                }
                else if (mDeliveryStateEnum == ReportDeliveryStateEnum.ConfirmedWithErrors)
                {
                    string lRes =BELNETEC.LORVORIX.Model.Resources.WithErrors;
                    // The error code is shown as its integer value and only when it is not
                    // Unknown. The message is added only when non-empty. For example, code 5 with
                    // an empty message yields the with-errors text followed by the formatted code
                    // alone.
                    if (mDeliveryErrorCodeEnum != CCIReportResponseErrorCodeEnum.Unknown)
                    {
                        lRes += " " + string.Format(BELNETEC.LORVORIX.Model.Resources.ErrorCode, ((int)mDeliveryErrorCodeEnum).ToString());
                    }
                    if (!string.IsNullOrEmpty(mDeliveryErrorMessage))
                    {
                        lRes +=" " + string.Format(BELNETEC.LORVORIX.Model.Resources.ErrorMessage, mDeliveryErrorMessage);
                    }
                    return lRes;
                }
                else if (mDeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached)
                {
                    return BELNETEC.LORVORIX.Model.Resources.No + " " + 
                            BELNETEC.LORVORIX.Model.Resources.NoConfInExpectedTime;
                }
                else if (mDeliveryStateEnum == ReportDeliveryStateEnum.TransmitionErros)
                {
                    return BELNETEC.LORVORIX.Model.Resources.No + " " +
                            BELNETEC.LORVORIX.Model.Resources.TransmitionError;
                }
                return  "???";
            }
        }

        public CCIReportResponseErrorCodeEnum DeliveryErrorCodeEnum
        {
            get { return mDeliveryErrorCodeEnum; }
            set { mDeliveryErrorCodeEnum = value; }
        }

        public string DeliveryErrorMessage
        {
            get { return mDeliveryErrorMessage; }
            set { mDeliveryErrorMessage = value; }
        }
        public int DeleteMessageID {
            get { return mDeleteMessageID; }
            set { mDeleteMessageID = value; }
        }

        /// <summary>
        /// Report must be set. The output reads like "Nº12 - &lt;report type label&gt; - " followed
        /// by the creation time in yyyy-MM-dd HH:mm form.
        /// </summary>
        public override string ToString() {
            return "Nº" + mGUIID.ToString() + " - " +
                Report.TypeAsString + " - " +
                mCreationDateTimeUTC.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
