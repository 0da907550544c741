/*
 * Holds a catch report with position, catches, fishing days, area, Svalbard authentication,
 * fishing zone and master name, plus the licencaCantarilho value inherited from SHEELReport. The
 * two constructors set the same fields and set requestACK to false. They differ only in whether
 * correctionMessageID is fixed at 8008 or supplied by the caller. GetRelevantAreaCode turns the
 * stored area name into a small integer code.
 */
using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;

using BELNETEC.Mobile.Reports.SHEEL;

namespace BELNETEC.Mobile.Reports.CatchReports
{
	/// <summary>
	/// Summary description for CatchReports.
	/// </summary>
	/// 
	public class CatchReport : SHEELReport
	{
		private string    relevantArea;
		private ArrayList catches;
		private int       fishingDays;

		//Svalbard specific items:
		private string    svalbardAutentication;
		private string fishingZone;

		public CatchReport(
			DateTime date, 
			double latitude, 
			double longitude, 
			ArrayList catches, 
			int fishingDays, 
			string relavantArea, 
			string svalbardAutentication,
			string fishingZone,
			string master,
			string licCantarilho)
		{
			this.catches = catches;
			this.fishingDays = fishingDays;
			this.latitude = latitude;
			this.longitude = longitude;
			this.date = date;
			this.requestACK = false;

			// The parameter is spelled relavantArea; its value fills relevantArea.
			this.relevantArea = relavantArea;
			this.svalbardAutentication = svalbardAutentication;
			this.fishingZone = fishingZone;
            this.correctionMessageID = 8008;
			this.mastername = master;

			// The licCantarilho argument goes into the inherited licencaCantarilho field, which
			// this class has no getter for.
			this.licencaCantarilho = licCantarilho;
		}

        public CatchReport(
            int correctionMessageID,
            DateTime date,
            double latitude,
            double longitude,
            ArrayList catches,
            int fishingDays,
            string relavantArea,
            string svalbardAutentication,
            string fishingZone,
            string master,
            string licCantarilho)
        {
            this.catches = catches;
            this.fishingDays = fishingDays;
            this.latitude = latitude;
            this.longitude = longitude;
            this.date = date;
            this.requestACK = false;

            this.relevantArea = relavantArea;
            this.svalbardAutentication = svalbardAutentication;
            this.fishingZone = fishingZone;
            this.correctionMessageID = correctionMessageID;
            this.mastername = master;

            this.licencaCantarilho = licCantarilho;
        }

		public string GetRelevantArea()
		{
			return relevantArea;
		}

		public string GetMasterName()
		{
			return this.mastername;
		}

        public string GetZone()
		{
			return this.fishingZone;
		}

		public string GetSvalbardAutentication()
		{
			return this.svalbardAutentication;
		}

        /// <summary>
        /// Uses an exact, case-sensitive match on the stored name, accents included. For example,
        /// "Noruega" gives 4, while "noruega", a null area or any unlisted name gives -1. The codes
        /// run from 0 to 5 in the order of the cases.
        /// </summary>
        public int GetRelevantAreaCode()
        {
            switch (relevantArea)
            {
                case "Area não regulamentada": return 0;
                case "Gronelândia": return 1;
                case "NAFO": return 2;
                case "NEAFC": return 3;
                case "Noruega": return 4;
                case "Svalbard": return 5;
                default: return -1;
            }
        }

		public override string GetReportType()
		{
			return "CatchReport: CatchReport";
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
	}
}
