using System;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model.Reports
{
    /// <summary>
    /// Stored record of one catch report with its correction, deletion and delivery state;
    /// serializable so it can be persisted or passed whole.
    /// </summary>
    [Serializable]
    public class ReportDBData : DomainObject
    {
        public ReportDBData()
        {
        }

        /*Dados da Classe*/
        private int mMessageID; //MessageID na tabela de Configuracao
        private int mTripID; //ID da Viagem associada ao Relatorio
        private int mGUIID; //ID para Utilizador (Combina DayOfTriapInt com Grupo)
        private DateTime mCreationDateTimeUTC; //Data-Hora em que o relatorio foi criado
        private int mOriginalMessageID; //Se For um relatorio de Correcao (MessageID do relatorio original)
        private int mDeleteMessageID; //Se For um relatorio de Delete (MessageID do relatorio original)
        private int mOriginalReportID; //Se For um relatorio de Correcao (ReportID do relatorio original)
        private ReportDataTypeEnum mDataTypeEnum;
        private Report mReport;
        private bool mDataIsInvalid; //Esta a TRUE se o relatorio teve de ser Corrigido ou Removido
        private string mReasonToCorrectOrDelete; //Razao para a Correcao ou Remocao
        private CCIReportResponseErrorCodeEnum mDeliveryErrorCodeEnum; //CODIGO DE ERRO RETORNADO PELA LINHA DE COMUNICACAO
        private string mDeliveryErrorMessage; //MENSAGEM DE ERRO RETORNADO PELA LINHA DE COMUNICACAO (Associada ao Protocol.ErrorCode)
        private ReportDeliveryStateEnum mDeliveryStateEnum = ReportDeliveryStateEnum.WaitingForConfirmation;

        public int TripID
        {
            get => mTripID;
            set => mTripID = value;
        }

        public int GUIID
        {
            get => mGUIID;
            set => mGUIID = value;
        }

        public int MessageID
        {
            get => mMessageID;
            set => mMessageID = value;
        }

        public int OriginalMessageID
        {
            get => mOriginalMessageID;
            set => mOriginalMessageID = value;
        }

        public Report Report
        {
            get => mReport;
            set => mReport = value;
        }

        public ReportDataTypeEnum DataTypeEnum
        {
            get => mDataTypeEnum;
            set => mDataTypeEnum = value;
        }

        /// <summary>
        /// Localized label for the data type; any enum value not listed here shows as "???" rather
        /// than throwing.
        /// </summary>
        public string DataTypeEnumAsString
        {
            get
            {
                switch (mDataTypeEnum)
                {
                    case ReportDataTypeEnum.Corrected:
                        return Resources.Corrected;
                    case ReportDataTypeEnum.Correction:
                        return Resources.CorrectionType;
                    case ReportDataTypeEnum.Deleted:
                        return Resources.Deleted;
                    case ReportDataTypeEnum.Data:
                        return Resources.Normal;
                    default:
                        return "???";
                }
            }
        }

        public DateTime CreationDateTimeUTC
        {
            get => mCreationDateTimeUTC;
            set => mCreationDateTimeUTC = value;
        }

        public int OriginalReportID
        {
            get => mOriginalReportID;
            set => mOriginalReportID = value;
        }

        public bool DataIsInvalid
        {
            get => mDataIsInvalid;
            set => mDataIsInvalid = value;
        }

        public string ReasonToCorrectOrDelete
        {
            get => mReasonToCorrectOrDelete;
            set => mReasonToCorrectOrDelete = value;
        }

        /// <summary>
        /// Starts at int.MinValue, so it reads as unset until assigned; the expiry check below does
        /// not read it.
        /// </summary>
        public static int MaxHoursToCorrectReports { get; set; } = int.MinValue;

        /// <summary>
        /// Fishing activity reports never expire. For others the deadline is noon UTC of the day
        /// after creation: created 2 March 23:50 UTC, it expires after 3 March 12:00 UTC. Throws if
        /// Report is null.
        /// </summary>
        public bool PeriodToCorrectReportExpired
        {
            get
            {
                if (Report.Type == ReportTypeEnum.FishingActivity)
                    return false;

                // Truncating to the date first makes the deadline independent of the creation time
                // of day.
                var EnvDate = mCreationDateTimeUTC.Date;

                EnvDate = EnvDate.AddDays(1.0);

                var timeout = EnvDate.AddHours(12);

                // Compared against UtcNow, so CreationDateTimeUTC must hold a UTC value or the
                // deadline shifts by the local offset.
                return timeout < DateTime.UtcNow;
            }
        }

        public ReportDeliveryStateEnum DeliveryStateEnum
        {
            get => mDeliveryStateEnum;
            set => mDeliveryStateEnum = value;
        }

        /// <summary>
        /// Text for the delivery column. A confirmed report may still carry a message, appended
        /// after "Yes"; with errors, code and message are each added only when present, and a
        /// None code is left out.
        /// </summary>
        public string DeliveredAsString
        {
            get
            {
                if (mDeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
                    return Resources.No + " " + Resources.WaitingForDeliveryConf;
                if (mDeliveryStateEnum == ReportDeliveryStateEnum.Confirmed)
                {
                    if (string.IsNullOrEmpty(mDeliveryErrorMessage))
                        return Resources.Yes;
                    var s = Resources.Yes;
                    s += ", " + mDeliveryErrorMessage;
                    return s;
                }

                if (mDeliveryStateEnum == ReportDeliveryStateEnum.ConfirmedWithErrors)
                {
                    var s = Resources.WithErrors;
                    // The error code is shown as its integer value, formatted into the localized
                    // ErrorCode template.
                    if (mDeliveryErrorCodeEnum != CCIReportResponseErrorCodeEnum.None) s += " " + string.Format(Resources.ErrorCode, ((int) mDeliveryErrorCodeEnum).ToString());
                    if (!string.IsNullOrEmpty(mDeliveryErrorMessage)) s += " " + string.Format(Resources.ErrorMessage, mDeliveryErrorMessage);
                    return s;
                }

                if (mDeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached)
                    return Resources.No + " " + Resources.NoConfInExpectedTime;
                if (mDeliveryStateEnum == ReportDeliveryStateEnum.TransmitionErros)
                    return Resources.No + " " + Resources.TransmitionError;
                // Any state not handled above falls through to "???".
                return "???";
            }
        }

        public CCIReportResponseErrorCodeEnum DeliveryErrorCodeEnum
        {
            get => mDeliveryErrorCodeEnum;
            set => mDeliveryErrorCodeEnum = value;
        }

        public string DeliveryErrorMessage
        {
            get => mDeliveryErrorMessage;
            set => mDeliveryErrorMessage = value;
        }

        public int DeleteMessageID
        {
            get => mDeleteMessageID;
            set => mDeleteMessageID = value;
        }

        /// <summary>
        /// Throws if Report is null; the date is formatted without time zone, as stored.
        /// </summary>
        public override string ToString()
        {
            return "Nº" + mGUIID + " - " + mReport.TypeAsString + " - " +
                   mCreationDateTimeUTC.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
