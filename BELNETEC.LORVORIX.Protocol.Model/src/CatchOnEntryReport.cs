/*
 * Models a catch report made on entering an area: the entry position and time, the area, the
 * target species type, the target FAO species, the species on board and an observer flag. The time
 * lives inside the EntryLatLongTime object. OperationDateTimeUTC reads and writes that time, and
 * ActivityDateTimeUTC hands it on to the Report base. Only RelevantArea raises a change
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
	[Serializable()]
	public class CatchOnEntryReport : Report
	{
        #region FIELDS
		/// <summary>
		/// Created up front so that OperationDateTimeUTC works on a new report. The species lists,
		/// by contrast, stay null until they are assigned.
		/// </summary>
		private LatLongTime mEntryLatLongTime = new LatLongTime();
        private TargetSpecieType mTargetSpecieType;
        private List<FAOSpecie> mTargetFAOSpecies;
        private List<Specie> mSpeciesOnBoard;
        private RelevantArea mRelevantArea;
		#endregion

        #region PROPERTIES
        public RelevantArea RelevantArea
        {
            get
            {
                return mRelevantArea;
            }
            set
            {
                // Notifies through the base only when the new area differs by !=, so assigning the
                // same area again raises nothing.
                if(value != mRelevantArea)
                {
                    mRelevantArea = value;
                    OnPropertyChanged("RelevantArea");
                }
            }
        }

        /// <summary>
        /// Gets the target specie type
        /// </summary>
        public TargetSpecieType TargetSpecieType
        {
            get { return mTargetSpecieType; }
            set { mTargetSpecieType = value; }
        }

        public List<Specie> SpeciesOnBoard
        {
            get { return mSpeciesOnBoard; }
            set { mSpeciesOnBoard = value; }
        }

        /// <summary>
        /// Gets the type of the execution/operation report
        /// </summary>
        public override ReportTypeEnum Type 
        { 
            get { return ReportTypeEnum.CatchOnEntry; } 
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationCatchOnEntry; }
        }

        public LatLongTime EntryLatLongTime
        {
            get { return mEntryLatLongTime; }
            set { mEntryLatLongTime = value; }
        }

        /// <summary>
		/// Gets or sets the target species
		/// </summary>
        public List<FAOSpecie> TargetFAOSpecies
        {
            get { return mTargetFAOSpecies; }
            set { mTargetFAOSpecies = value; }
        }

        /// <summary>
        /// Left out of XML because the same time is already serialized inside EntryLatLongTime.
        /// </summary>
        [XmlIgnore]
        public DateTime OperationDateTimeUTC
        {
            get
            {
                if ( EntryLatLongTime != null )
                {
                    return EntryLatLongTime.TimeUTC;
                }
                else
                {
                    // With no entry position there is no time to read, so DateTime.MinValue is
                    // returned instead of throwing.
                    return DateTime.MinValue;
                }
            }
            set
            {
                // Recreates the position if it was set to null, so the time can still be stored.
                // The new position has only its time filled in.
                if ( EntryLatLongTime == null )
                {
                    EntryLatLongTime = new LatLongTime();
                }
                EntryLatLongTime.TimeUTC = value;
            }
        }

        public Boolean ObserverOnBoard { get; set; }

        public override DateTime ActivityDateTimeUTC
        {
            get { return OperationDateTimeUTC; }
        }
        #endregion
    }
}
