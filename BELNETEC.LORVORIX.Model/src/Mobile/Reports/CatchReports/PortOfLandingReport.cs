/*
 * Holds a port-of-landing report as public fields: the port's state and name, the time of the call
 * at port, the quantities on board and unloaded, the area, and the Svalbard authentication. The
 * two constructors differ only in whether correctionMessageID is fixed at 8008 or supplied by the
 * caller. Neither constructor assigns requestACK, so it keeps the bool default of false.
 */
using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;

using BELNETEC.Mobile.Reports.SHEEL;

namespace BELNETEC.Mobile.Reports.CatchReports
{
	/// <summary>
	/// Summary description for PortOfLandingReport.
	/// </summary>
	public class PortOfLandingReport : SHEELReport
	{
		/// <summary>
		/// Filled from the portState constructor parameter.
		/// </summary>
		public string portOfLangingState;
		public string portOfLandingName;

		public DateTime     callAtPort;

		public ArrayList    onboardQuantity;
		/// <summary>
		/// Kept apart from onboardQuantity; both lists are stored as given, not copied.
		/// </summary>
		public ArrayList    unloadedQuantity; //Quantities on a port of landing

		public string      svalbardAuthentication;

		public string relevantArea;

		public PortOfLandingReport(DateTime date, double latitude, double longitude, string svalbardAuth, string portState, string portName,
			DateTime callAtPortDate, ArrayList onboardCargo, ArrayList unloadedCargo, string relevantArea, string   master)
		{
			this.latitude  = latitude;
			this.longitude  = longitude;
			this.date     = date;

			this.svalbardAuthentication = svalbardAuth;
			this.portOfLandingName = portName;
			this.portOfLangingState = portState;
			this.onboardQuantity = onboardCargo;
			this.unloadedQuantity = unloadedCargo;
			this.callAtPort = callAtPortDate;
			this.relevantArea = relevantArea;
            this.correctionMessageID = 8008;
			this.mastername = master;
		}

		public PortOfLandingReport(int correctionMessageID, DateTime date, double latitude, double longitude, string svalbardAuth, string portState, string portName,
			DateTime callAtPortDate, ArrayList onboardCargo, ArrayList unloadedCargo, string relevantArea, string   master)
		{
			this.latitude  = latitude;
			this.longitude  = longitude;
			this.date     = date;

			this.svalbardAuthentication = svalbardAuth;
			this.portOfLandingName = portName;
			this.portOfLangingState = portState;
			this.onboardQuantity = onboardCargo;
			this.unloadedQuantity = unloadedCargo;
			this.callAtPort = callAtPortDate;
			this.relevantArea = relevantArea;
            this.correctionMessageID = correctionMessageID;
			this.mastername = master;
		}

		public override string GetReportType()
		{
			return "CatchReport: PortOfLandingReport";
		}
	}
}
