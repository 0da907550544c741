/*
 * The abstract base of the report classes, holding the fields they share: ids, date, position,
 * acknowledgement flag, message and trip numbers, state, master name and correction ID. Each
 * subclass identifies itself through GetReportType. The static helper turns the state text into a
 * Portuguese label.
 */
using System;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.Mobile.Reports.SHEEL
{
	/// <summary>
	/// Summary description for SHEELReport.
	/// </summary>
	public abstract class SHEELReport
	{ 
		public int reportID; 
		public int reportSequenceNumber;
		public DateTime date;
		public double latitude;
		public double longitude;
		public bool requestACK;

		public int messageID; 
		public int tripNumber;
		public string reportState;

		public string mastername;
		public string licencaCantarilho;

        /// <summary>
        /// Match SHEEL Corrections Messages
        /// Sigfox Corrections message: 8008
        /// Satite Corrections message: <empty>
        /// </summary>
        public int correctionMessageID;

		public abstract string GetReportType();

		/// <summary>
		/// report must not be null. "Issued" and "Sending" map to the same label, and any other
		/// state, including null, gives an empty string.
		/// </summary>
		public static string ConvertSHEELReportStateToPTString(SHEELReport report)
		{

            switch (report.reportState)
            {
                case "Not Sent":
                    return "Por enviar";
                case "Issued":
                    return "A enviar";
                case "Sending":
                    return "A enviar";
                case "Sent":
                    return "Enviado";
                case "Delivered":
                    return "Entregue";
                case "Failed":
                    return "Falhou envio";
                case "Not Delivered":
                    return "Não entregue";
                default:
                    return "";
            }
		}
	}
}
