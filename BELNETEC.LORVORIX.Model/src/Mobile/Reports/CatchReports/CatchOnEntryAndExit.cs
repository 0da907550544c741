/*
 * Carries a combined entry-and-exit catch report: entry and exit areas, a catch list, a cumulative
 * catch list, fishing days and position, all read back through getters. The two constructors are
 * the same except for the Svalbard authentication: the first stores an empty string and the second
 * stores the caller's value. Neither constructor assigns correctionMessageID or mastername, so
 * those inherited fields keep 0 and null.
 */
using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;

using BELNETEC.Mobile.Reports.SHEEL;

namespace BELNETEC.Mobile.Reports.CatchReports
{
	/// <summary>
	/// CatchOnEntryAndExit class
	/// </summary>
	public class CatchOnEntryAndExit: SHEELReport
	{
		//Report unique attributes
		protected ArrayList catches;
		/// <summary>
		/// A list separate from catches; the class stores both as given and never merges or
		/// compares them.
		/// </summary>
		protected ArrayList cumulativeCatches;
		protected int fishingDays;
		protected string relevantEntryArea;
		protected string relevantExitArea;

 

		//Svalbard specific properties
		protected string    svalbardAutentication;

		//Constructors

		public CatchOnEntryAndExit(
			DateTime date, 
			double latitude,
			double longitude, 
			string relevantEntryArea,
			string relevantExitArea,
			ArrayList catches,
			ArrayList cumulativeCatches,
			int daysFishing)
		{
			this.date = date;
			this.latitude = latitude;
			this.longitude = longitude;
			this.relevantEntryArea = relevantEntryArea;
			this.relevantExitArea = relevantExitArea;
			// Both lists are stored by reference, so changes the caller later makes to either list
			// show in the report.
			this.catches = catches;
			this.cumulativeCatches = cumulativeCatches;
			this.fishingDays = daysFishing;
			this.requestACK = false;
			// Empty rather than null, so GetSvalbardAutentication does not return null for reports
			// made with this constructor.
			this.svalbardAutentication = "";
		}

		/// <summary>
		/// Version of CatchOnEntryAndExit that uses catch onEntry and catch onExit standard messages
		/// </summary>
		/// <param name="date"></param>
		/// <param name="latitude"></param>
		/// <param name="longitude"></param>
		/// <param name="relevantEntryArea"></param>
		/// <param name="relevantExitArea"></param>
		/// <param name="catches"></param>
		/// <param name="cumulativeCatches"></param>
		/// <param name="daysFishing"></param>
		/// <param name="svalbardAutentication"></param>
		public CatchOnEntryAndExit(
			DateTime date, 
			double latitude,
			double longitude, 
			string relevantEntryArea,
			string relevantExitArea,
			ArrayList catches,
			ArrayList cumulativeCatches,
			int daysFishing, 
			string svalbardAutentication)
		{
			this.date = date;
			this.latitude = latitude;
			this.longitude = longitude;
			this.relevantEntryArea = relevantEntryArea;
			this.relevantExitArea = relevantExitArea;
			this.catches = catches;
			this.cumulativeCatches = cumulativeCatches;
			this.fishingDays = daysFishing;
			this.requestACK = false;
			this.svalbardAutentication = svalbardAutentication;
		}

		//Methods

		public override string GetReportType()
		{
			return "CatchReport: CatchOnEntryAndExitReport";
		}

		/// <summary>
		/// Svalbard authentication code ("Código de validação" or just "Cód. Val.")
		/// </summary>
		public string GetSvalbardAutentication()
		{
			return this.svalbardAutentication;
		}

		public string GetRelevantEntryArea()
		{
			return this.relevantEntryArea;
		}

		public string GetRelevantExitArea()
		{
			return this.relevantExitArea;
		}

		public ArrayList GetCatches()
		{
			return this.catches;
		}

		public ArrayList GetCumulativeCatches()
		{
			return this.cumulativeCatches;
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
