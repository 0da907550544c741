/*
 * Holds a catch-on-exit report: area, catch list, fishing days, position and master name. Svalbard
 * authentication, fishing zone and port of landing are optional. The three constructors fill these
 * fields in the same way and set requestACK to false. They differ in which optional values they
 * accept and in where correctionMessageID comes from. Each field is exposed through a getter.
 */
using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;

using BELNETEC.Mobile.Reports.SHEEL;

namespace BELNETEC.Mobile.Reports.CatchReports
{
	/// <summary>
	/// Summary description for CatchOnExit
	/// </summary>
	public class CatchOnExit: SHEELReport
	{
		//Report atributes
		protected int       fishingDays;
		protected string    relevantArea;
		protected ArrayList catches;

		//Svalbard specific properties
		protected string    svalbardAutentication;
		protected string    fishingZone;
		protected string    portOfLanding;

		public CatchOnExit(
			DateTime date, 
			double latitude,
			double longitude, 
			string relevantArea,
			ArrayList catches,
			int daysFishing, 
			string master)
		{
			this.date = date;
			this.relevantArea = relevantArea;
			// The catch list is kept by reference, not copied.
			this.catches = catches;
			this.latitude         = latitude;
			this.longitude        = longitude;
			this.fishingDays     = daysFishing;
			this.requestACK       = false;
			// The authentication is set to an empty string, but fishingZone and portOfLanding are
			// left null, so GetZone and GetPortOfLanding return null for reports built this way.
			this.svalbardAutentication = "";
            // Both constructors that take no correction ID use 8008.
            this.correctionMessageID = 8008;
			this.mastername = master;
		}

		public CatchOnExit(
			DateTime date, 
			double latitude,
			double longitude, 
			string relevantArea,
			ArrayList catches,
			int daysFishing, 
			string svalbardAutentication, 
			string fishingZone, 
			string portOfLanding, 
			string master)
		{
			this.date = date;
			this.relevantArea = relevantArea;
			this.catches = catches;
			this.latitude         = latitude;
			this.longitude        = longitude;
			this.fishingDays     = daysFishing;
			this.requestACK       = false;
			this.svalbardAutentication = svalbardAutentication;
            this.correctionMessageID = 8008;
			this.fishingZone = fishingZone;
			this.portOfLanding = portOfLanding;
			this.mastername = master;
		}

        public CatchOnExit(
            int correctionMessageID,
            DateTime date,
            double latitude,
            double longitude,
            string relevantArea,
            ArrayList catches,
            int daysFishing,
            string svalbardAutentication,
            string fishingZone,
            string portOfLanding,
            string master)
        {
            this.date = date;
            this.relevantArea = relevantArea;
            this.catches = catches;
            this.latitude         = latitude;
            this.longitude        = longitude;
            this.fishingDays     = daysFishing;
            this.requestACK       = false;
            this.svalbardAutentication = svalbardAutentication;
            // The correction ID is chosen by the caller; otherwise this constructor matches the
            // second one.
            this.correctionMessageID = correctionMessageID;
            this.fishingZone = fishingZone;
            this.portOfLanding = portOfLanding;
            this.mastername = master;
        }

		public string GetMasterName()
		{
			return mastername;
		}

		public string GetSvalbardAutentication()
		{
			return svalbardAutentication;
		}

        /// <summary>
        /// Returns the fishingZone field under a shorter name.
        /// </summary>
        public string GetZone()
		{
			return fishingZone;
		}

		public override string GetReportType()
		{
			return "CatchReport: CatchOnExitReport";
		}

		public string GetRelevantArea()
		{
			return this.relevantArea;
		}

		public ArrayList GetCatches()
		{
			return this.catches;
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

		public int GetFishingDays()
		{
			return this.fishingDays;
		}

		public string GetPortOfLanding()
		{
			return portOfLanding;
		}
	}
}
