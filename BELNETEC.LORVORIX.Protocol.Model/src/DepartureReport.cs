/*
 * Records a departure: the port, the master's name and address, the vessel activity, the gear on
 * board and the species already on board. InitialSpecies holds bait and non-bait species together,
 * and two XML-ignored properties split it into fresh lists on each read. The departure time
 * doubles as the activity time. The raw master address text can be parsed into a structured
 * MasterAddress on demand.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
	[Serializable()]
	public class DepartureReport : Report
	{
        #region FIELDS
		private Port _departurePort;
		private VesselActivity _anticipatedActivity;
        private List<FishingGear> mFishingGearOnBoard;
        private List<Specie> mInitialSpecies;
        private DateTime mDepartureDateTime;
        private String mMasterName;
        private String mMasterAddress;
		#endregion

        #region PROPERTIES

        /// <summary>
        /// Version of the application
        /// </summary>
        public String LORVORIXAppVersion { get; set; }

        public string MasterName 
        { 
            get { return mMasterName; } 
            set { mMasterName = value; } 
        }

        public string MasterAddress 
        { 
            get { return mMasterAddress; } 
            set { mMasterAddress = value; } 
        }

        public Port DeparturePort
        {
            get { return _departurePort; }
            set { _departurePort = value; }
        }

		public VesselActivity VesselActivity
		{
			get{ return _anticipatedActivity;}
			set{ _anticipatedActivity = value;}
		}

        public List<FishingGear> FishingGearOnBoard
        {
            get{ return mFishingGearOnBoard; }
            set{ mFishingGearOnBoard = value; }
        }

        public List<Specie> InitialSpecies
        {
            get { return mInitialSpecies; }
            set { mInitialSpecies = value; }
        }

        [XmlIgnore]
        public List<Specie> InitialSpeciesWithoutBait 
        { 
            get 
            {
                // Shallow copy: the list is new but holds the same Specie objects, so the removals
                // don't touch InitialSpecies. A null InitialSpecies makes the List constructor
                // throw. For example, [A bait, B, C bait] gives [B].
                List<Specie> l = new List<Specie>(mInitialSpecies);
                l.RemoveAll(delegate(Specie x) { return x.IsBait; });
                return l; 
            } 
        }

        [XmlIgnore]
        public List<Specie> InitialBaitSpecies 
        { 
            get 
            {
                // The complement of the list above, keeping only bait: [A bait, B, C bait] gives
                // [A, C]. Together the two lists partition InitialSpecies.
                List<Specie> l = new List<Specie>(mInitialSpecies);
                l.RemoveAll(delegate(Specie x) { return !x.IsBait; });
                return l; 
            } 
        }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.Departure; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationDeparture; }
        }

        public DateTime DepartureDateTime
        {
            get { return mDepartureDateTime; }
            set { mDepartureDateTime = value; }
        }

        public override DateTime ActivityDateTimeUTC
        {
            // Returned as stored, with no conversion to UTC. An unset departure time yields
            // DateTime.MinValue.
            get { return DepartureDateTime; }
        }
		#endregion

		#region CONSTRUCTORS
		public DepartureReport()
		{
            // Starts as an empty string, so the version string is present even when it is never
            // assigned.
            this.LORVORIXAppVersion = String.Empty;
		}
        #endregion

        public MasterAddress GetMasterAddress()
        {
            // Parses the raw address text again on every call; the result is not kept.
            return Protocol.Model.MasterAddress.Parse(this.MasterAddress);
        }
    }
}
