using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Reports;

namespace BELNETEC.LORVORIX.Business
{
	/// <summary>
	/// Interface para ser disparada sempre que
	/// um relatório é enviado com sucesso para o receptor.
	/// </summary>
	public interface IReportSentEvents
	{
		void RaiseReportSentEvent(ReportDBData report);
        /// <summary>
        /// Signals a report whose receipt by the receptor was not confirmed.
        /// </summary>
        void RaiseReportNotConfirmedEvent(ReportDBData report);
        /// <summary>
        /// Withdraws the not-confirmed notice previously raised for this report.
        /// </summary>
        void DisableReportNotConfirmedEvent(ReportDBData report);
	}
}
