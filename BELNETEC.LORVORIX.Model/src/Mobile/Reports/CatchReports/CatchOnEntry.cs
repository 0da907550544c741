/*
 * Holds the data of a catch-on-entry report and exposes it through getters. Both constructors
 * store the same fields in the same way and set requestACK to false. They differ only in the
 * correction message ID: the first fixes it at 8008 and the second takes it from the caller.
 * GetReportType returns the fixed label for this class.
 */
using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;

using BELNETEC.Mobile.Reports.SHEEL;

namespace BELNETEC.Mobile.Reports.CatchReports
{
	/// <summary>
	/// CatchOnEntryReport class.
	/// </summary>
	public class CatchOnEntry: SHEELReport
	{	
		protected string relevantArea;
		protected ArrayList onboardQuantity;
		protected string subArea;
		protected string directedSpecies;
		protected string predictedStartOfFishingZone;
		protected DateTime predictedStartOfFishingDate;

		protected string svalbardAutentication;


		public CatchOnEntry(
			DateTime date,
			double latitude,
			double longitude,
            string relevantArea,
			ArrayList onboardQuantity,
			string NafoSubArea,
			string directedSpecies,
			string startOfFishingZone,
			DateTime startOfFishingDate, 
			string svalbardAutentication,
			string master)
		{
			this.date = date;
			this.relevantArea = relevantArea;
			// Keeps the caller's list itself, not a copy, so later changes to that list show up
			// through GetCatches.
			this.onboardQuantity = onboardQuantity;
			this.latitude = latitude;
			this.longitude = longitude;
			this.requestACK = false;

			// The NafoSubArea parameter is stored in subArea and read back by GetSubArea.
			this.subArea = NafoSubArea;
			this.directedSpecies = directedSpecies;
			// The start-of-fishing parameters are kept in the predicted* fields and returned by
			// GetStartOfFishingDate and GetStartOfFishingZone.
			this.predictedStartOfFishingDate = startOfFishingDate;
			this.predictedStartOfFishingZone = startOfFishingZone;

			this.svalbardAutentication = svalbardAutentication;
            // Default correction ID for reports built without one; use the other constructor to
            // choose a different value.
            this.correctionMessageID = 8008;
			this.mastername = master;
		}

        public CatchOnEntry(
            int correctionMessageID,
            DateTime date,
            double latitude,
            double longitude,
            string relevantArea,
            ArrayList onboardQuantity,
            string NafoSubArea,
            string directedSpecies,
            string startOfFishingZone,
            DateTime startOfFishingDate,
            string svalbardAutentication,
            string master)
        {
            this.date = date;
            this.relevantArea = relevantArea;
            this.onboardQuantity = onboardQuantity;
            this.latitude = latitude;
            this.longitude = longitude;
            this.requestACK = false;

            this.subArea = NafoSubArea;
            this.directedSpecies = directedSpecies;
            this.predictedStartOfFishingDate = startOfFishingDate;
            this.predictedStartOfFishingZone = startOfFishingZone;

            this.svalbardAutentication = svalbardAutentication;
            // This is the only assignment that differs from the first constructor.
            this.correctionMessageID = correctionMessageID;
            this.mastername = master;
        }

		public override string GetReportType()
		{
			return "CatchReport: CatchOnEntryReport";
		}

		public string GetMasterName()
		{
			return this.mastername;
		}

		public string GetSvalbardAutentication()
		{
			return this.svalbardAutentication;
		}

		public string GetRelevantArea()
		{
			return this.relevantArea;
		}

		public string GetSubArea()
		{
			return this.subArea;
		}

        public string GetStartOfFishingZone()
        {
            return this.predictedStartOfFishingZone;
        }
        public DateTime GetStartOfFishingDate()
        {
            return this.predictedStartOfFishingDate;
        }

		public string GetDirectedSpecies()
		{
			return this.directedSpecies;
		}

		public ArrayList GetCatches()
		{
			return this.onboardQuantity;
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

	}
}
