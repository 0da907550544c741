using System;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	/// <summary>
	/// Persisted wrapper around a sent report: database identifiers, report kind, creation time and
	/// the authority's delivery confirmation. Marked serializable, so renaming or retyping fields
	/// affects stored or transferred copies.
	/// </summary>
	[Serializable]
	public class ReportDBData : DomainObject
	{
		/// <summary>
		/// ID do trip do report na DB.
		/// </summary>
		private int mTripID;
		/// <summary>
		/// ID do report na DB.
		/// </summary>
		private int mGUIID;
		/// <summary>
		/// ID da mensagem (na db originalMessage) que gerou o report. Pode não estar preenchido, nomeadamente se o report for criado pelo cliente.
		/// </summary>
		private int mMessageID;
		/// <summary>
		/// Data da criação do report.
		/// </summary>
		private DateTime mCreationDateTimeUTC;
		/// <summary>
		/// ID da mensagem que gerou este report. Este campo pode não estar preenchido.
		/// </summary>
		private int mOriginalMessageID;
		/// <summary>
		/// ID da mensagem de delete que deu origem a este report (cria report data type delete).
		/// </summary>
		private int mDeleteMessageID;
		/// <summary>
		/// O id do report original. Este campo so é preenchido se o report for uma correção (original respectivo) ou um delete, ou for um report corrigido (correção respectiva).
		/// </summary>
		private int mOriginalReportID;
		/// <summary>
		/// Indica que tipo de report estamos a gerir. Se é um report normal, uma correção, um report corrigido ou apagado.
		/// </summary>		
		private ReportDataTypeEnum mDataTypeEnum;
		/// <summary>
		/// O report em sig.
		/// </summary>
		private BELNETEC.LORVORIX.Protocol.Model.Report mReport;
		/// <summary>
		/// Indica se os dados do report estão inválidos. Apesar de poder ser enviado, o seu envio serve apenas para mostrar ao cliente os erros que comunica ao lorvorix
		/// </summary>
		private bool mDataIsInvalid;
		/// <summary>
		/// Indica o motivo para corrigir ou apagar o report.
		/// </summary>
		private string mReasonToCorrectOrDelete;
		/// <summary>
		/// Starts at int.MinValue until a value is assigned. It is static, so one value is shared
		/// by every instance, and the expiry check below does not read it.
		/// </summary>
		private static int mMaxHoursToCorrectReports = int.MinValue;

		/// <summary>
		/// Indica o estado actual do envio do report...
		/// </summary>
		private ReportDeliveryStateEnum mDeliveryStateEnum = ReportDeliveryStateEnum.WaitingForConfirmation;
		/// <summary>
		/// Left at the enum's default until a response sets it. The delivery text adds an error
		/// code only when this is not Nenhum.
		/// </summary>
		private BELNETEC.LORVORIX.Protocol.Model.CCIReportResponseErrorCodeEnum mDeliveryErrorCodeEnum;
		/// <summary>
		/// Indica a mensagem da resposta do CCI ao envio deste report.
		/// </summary>
		private string mDeliveryErrorMessage;

		public ReportDBData ()
		{
		}

		#region Public Properties
		/// <summary>
		/// ID do trip do report na DB.
		/// </summary>
		public int TripID
		{
			get
			{
				return mTripID;
			}
			set
			{
				mTripID = value;
			}
		}
		/// <summary>
		/// ID do report na DB.
		/// </summary>
		public int GUIID
		{
			get
			{
				return mGUIID;
			}
			set
			{
				mGUIID = value;
			}
		}
		/// <summary>
		/// ID da mensagem (na db originalMessage) que gerou o report. Pode não estar preenchido, nomeadamente se o report for criado pelo cliente.
		/// </summary>
		public int MessageID
		{
			get
			{
				return mMessageID;
			}
			set
			{
				mMessageID = value;
			}
		}
		/// <summary>
		/// ID da mensagem que gerou este report. Este campo pode não estar preenchido.
		/// </summary>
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
		/// <summary>
		/// O report em sig.
		/// </summary>
		public BELNETEC.LORVORIX.Protocol.Model.Report Report
		{
			get
			{
				return mReport;
			}
			set
			{
				mReport = value;
			}
		}
		/// <summary>
		/// Indica que tipo de report estamos a gerir. Se é um report normal, uma correção, um report corrigido ou apagado (type e dataType).
		/// </summary>
		public ReportDataTypeEnum DataTypeEnum
		{
			get
			{
				return mDataTypeEnum;
			}
			set
			{
				mDataTypeEnum = value;
			}
		}
		/// <summary>
		/// Localized label for the report kind, for display. An undefined enum value yields "???"
		/// instead of throwing.
		/// </summary>
		public string DataTypeEnumAsString
		{
			get
			{
				switch ( mDataTypeEnum )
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
		/// <summary>
		/// Data da criação do report.
		/// </summary>
		public DateTime CreationDateTimeUTC
		{
			get
			{
				return mCreationDateTimeUTC;
			}
			set
			{
				mCreationDateTimeUTC = value;
			}
		}
		/// <summary>
		/// O id do report original. Este campo so é preenchido se o report for uma correção (original respectivo) ou um delete, ou for um report corrigido (correção respectiva).
		/// </summary>
		public int OriginalReportID
		{
			get
			{
				return mOriginalReportID;
			}
			set
			{
				mOriginalReportID = value;
			}
		}
		/// <summary>
		/// Indica se os dados do report estão inválidos. Apesar de poder ser enviado, o seu envio serve apenas para mostrar ao cliente os erros que comunica ao lorvorix
		/// </summary>
		public bool DataIsInvalid 
		{
			get
			{
				return mDataIsInvalid;
			}
			set
			{
				mDataIsInvalid = value;
			}
		}
		/// <summary>
		/// Indica o motivo para corrigir o report
		/// </summary>
		public string ReasonToCorrectOrDelete
		{
			get
			{
				return mReasonToCorrectOrDelete;
			}
			set
			{
				mReasonToCorrectOrDelete = value;
			}
		}
		public static int MaxHoursToCorrectReports
		{
			get
			{
				return ReportDBData.mMaxHoursToCorrectReports;
			}
			set
			{
				ReportDBData.mMaxHoursToCorrectReports = value;
			}
		}
		/// <summary>
		/// Indica se o periodo para corrigir reports expirou.
		/// </summary>
		public bool PeriodToCorrectReportExpired
		{
			get
			{
				bool periodToCorrectReportExpired;
				// Reads Report.Type, so a null Report throws here. Reports of type OriginalMessage
				// never expire.
				if ( Report.Type == ReportTypeEnum.OriginalMessage )
					periodToCorrectReportExpired = false;
				else
				{
					// The deadline is noon UTC on the day after creation. For example, a report
					// created 2015-03-10 08:00 or 23:59 expires after 2015-03-11 12:00. The time
					// of creation only matters through its date.
					DateTime dataActualLimite = mCreationDateTimeUTC.Date.AddDays( 1 );
					// Strict less-than, so the period is still open at exactly the deadline
					// instant.
					periodToCorrectReportExpired = ( ( dataActualLimite.AddHours( 12 ) ) < DateTime.UtcNow );
				}
				return periodToCorrectReportExpired;
			}
		}

		public ReportDeliveryStateEnum DeliveryStateEnum
		{
			get
			{
				return mDeliveryStateEnum;
			}
			set
			{
				mDeliveryStateEnum = value;
			}
		}
		/// <summary>
		/// Localized delivery status for display. Only Confirmed and ConfirmedWithErrors include
		/// the response message, and only ConfirmedWithErrors includes the code. A state outside
		/// the enum yields "???".
		/// </summary>
		public string DeliveredAsString
		{
			get
			{
				if ( mDeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation )
				{
					return BELNETEC.LORVORIX.Model.Resources.No + " " + BELNETEC.LORVORIX.Model.Resources.WaitingForDeliveryConf;
				}
				else if ( mDeliveryStateEnum == ReportDeliveryStateEnum.Confirmed )
				{
					// A confirmed report with a non-empty message shows "Yes, <message>". A null
					// or empty message shows "Yes" alone.
					if ( string.IsNullOrEmpty( mDeliveryErrorMessage ) )
					{
						return BELNETEC.LORVORIX.Model.Resources.Yes;
					}
					else
					{
						string deliveredAsString = BELNETEC.LORVORIX.Model.Resources.Yes;
						deliveredAsString += ", " + mDeliveryErrorMessage;
						return deliveredAsString;
					}
				}
				else if ( mDeliveryStateEnum == ReportDeliveryStateEnum.ConfirmedWithErrors )
				{
					string deliveredAsString = BELNETEC.LORVORIX.Model.Resources.WithErrors;
					if ( mDeliveryErrorCodeEnum != CCIReportResponseErrorCodeEnum.Nenhum )
					{
						// The code is shown as its numeric value, not its name.
						deliveredAsString += " " + string.Format( BELNETEC.LORVORIX.Model.Resources.ErrorCode, ((int)mDeliveryErrorCodeEnum).ToString() );
					}
					if ( !string.IsNullOrEmpty( mDeliveryErrorMessage ) )
					{
						deliveredAsString += " " + string.Format( BELNETEC.LORVORIX.Model.Resources.ErrorMessage, mDeliveryErrorMessage );
					}
					return deliveredAsString;
				}
				else if ( mDeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached )
				{
					return BELNETEC.LORVORIX.Model.Resources.No + " " + BELNETEC.LORVORIX.Model.Resources.NoConfInExpectedTime;
				}
				else if ( mDeliveryStateEnum == ReportDeliveryStateEnum.TransmitionErros )
				{
					return BELNETEC.LORVORIX.Model.Resources.No + " " + BELNETEC.LORVORIX.Model.Resources.TransmitionError;
				}
				return "???";
			}
		}
		public BELNETEC.LORVORIX.Protocol.Model.CCIReportResponseErrorCodeEnum DeliveryErrorCodeEnum
		{
			get
			{
				return mDeliveryErrorCodeEnum;
			}
			set
			{
				mDeliveryErrorCodeEnum = value;
			}
		}
		public string DeliveryErrorMessage
		{
			get
			{
				return mDeliveryErrorMessage;
			}
			set
			{
				mDeliveryErrorMessage = value;
			}
		}
		public int DeleteMessageID
		{
			get
			{
				return mDeleteMessageID;
			}
			set
			{
				mDeleteMessageID = value;
			}
		}
		#endregion // Properties
		#region Public Methods

		/// <summary>
		/// Reads mReport.TypeAsString, so this throws when Report is null. The date is formatted
		/// with a fixed pattern, independent of culture.
		/// </summary>
		public override string ToString ()
		{
			return "Nº" + mGUIID.ToString () + " - " + mReport.TypeAsString + " - " + mCreationDateTimeUTC.ToString ( "yyyy-MM-dd HH:mm" );
		}

		#endregion // Public Methods
	}
}
