/*
 * Declares the delegate for handlers of new GPS reports, which receive the sender and the report,
 * and the callback interface for database update notifications.
 */
using System.Data.Odbc;

using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Business
{
	#region Definition of NewGPSReportEventHandler, Interface INewDBUpdateEvents
	public delegate void NewGPSReportEventHandler(object sender, Interface.GPS_Report gpsReport);

	public interface INewDBUpdateEvents
	{
		void NewDBUpdateEvent();
	}
	#endregion
}
