/*
 * Holds a transhipment report: the other ship's RC, the transhipped species, a received-cargo
 * flag, position, date and master name. The longer constructors add the area, the Svalbard
 * authentication and a predicted operation date. The first constructor covers only the standard
 * fields. The second adds the optional ones with correction ID 8008, and the third also takes the
 * correction ID. Every constructor sets requestACK to false.
 */
using System;
using BELNETEC.LORVORIX.Model;
using BELNETEC.Mobile.Reports.SHEEL;
using System.Collections;


namespace BELNETEC.Mobile.Reports.CatchReports
{
	/// <summary>
	/// Summary description for TranshipmentReport.
	/// </summary>
	public class TranshipmentReport : SHEELReport
	{
		//Standard attributes
		public string otherShipRC;
		public ArrayList transhipedSpecies;
		/// <summary>
		/// Returned unchanged by ReceivedCargo; the class itself never branches on it.
		/// </summary>
		public bool receivedCargo;

		//Attributes specific to Area Report
		public string relevantArea;

		//Attributes specific to Svalbard
		public string svalbardAutentication;
		public DateTime predictedOperationDate;
        public TranshipmentReport(
            DateTime date,
            double latitude,
            double longitude,
            string otherShipRC,
            ArrayList transhipedSpecies,
            bool receivedCargo, 
            string master)
        {
            this.date = date;
            this.latitude = latitude;
            this.longitude = longitude;
            this.otherShipRC = otherShipRC;
            this.transhipedSpecies = transhipedSpecies;
            this.receivedCargo = receivedCargo;
            this.requestACK = false;
            // This constructor leaves relevantArea null and predictedOperationDate at
            // DateTime.MinValue, the default for a DateTime field. The authentication is set to an
            // empty string.
            this.svalbardAutentication = "";
            this.correctionMessageID = 8008;
            this.mastername = master;
        }

		public TranshipmentReport(
			DateTime date, 
			double latitude, 
			double longitude, 
			string otherShipRC, 
			ArrayList transhipedSpecies, 
			bool receivedCargo, 
			string area, 
			string svalbardAutentication,
			DateTime predictedDate, 
			string master)
		{
			this.date = date;
			this.latitude = latitude;
			this.longitude = longitude;
			this.otherShipRC = otherShipRC;
			this.transhipedSpecies = transhipedSpecies;
			this.receivedCargo = receivedCargo;
			this.requestACK = false;
			// The area parameter is stored in relevantArea and read back through GetRelevantArea.
			this.relevantArea= area;
			this.svalbardAutentication = svalbardAutentication;
			this.predictedOperationDate = predictedDate;
            this.correctionMessageID = 8008;
			this.mastername = master;
		}

        public TranshipmentReport(
            int correctionMessageID,
            DateTime date,
            double latitude,
            double longitude,
            string otherShipRC,
            ArrayList transhipedSpecies,
            bool receivedCargo,
            string area,
            string svalbardAutentication,
            DateTime predictedDate,
            string master)
        {
            this.date = date;
            this.latitude = latitude;
            this.longitude = longitude;
            this.otherShipRC = otherShipRC;
            this.transhipedSpecies = transhipedSpecies;
            this.receivedCargo = receivedCargo;
            this.requestACK = false;
            this.relevantArea = area;
            this.svalbardAutentication = svalbardAutentication;
            this.predictedOperationDate = predictedDate;
            // This is the only difference from the second constructor.
            this.correctionMessageID = correctionMessageID;
            this.mastername = master;
        }

		public override string GetReportType()
		{
			return "CatchReport: TranshipmentReport";
		}

		public string GetSvalbardAutentication()
		{
			return svalbardAutentication;
		}

		public string GetMasterName()
		{
			return mastername;
		}

		public ArrayList GetTranshipedSpecies()
		{
			return this.transhipedSpecies;
		}

		public string GetRelevantArea()
		{
			return this.relevantArea;
		}

		public double GetLatitude()
		{
			return this.latitude;
		}

		public double GetLongitude()
		{
			return this.longitude;
		}

		public DateTime GetDate()
		{
			return this.date;
		}

		public string GetOtherShipRC()
		{
			return this.otherShipRC;
		}

		public bool ReceivedCargo()
		{
			return receivedCargo;
		}
	}
}
