/*
 * Models a catch report made on leaving an area: the exit position and time, the area, the target
 * species type, the species on board, the fishing days and the catches since the last catch
 * report. The time lives inside the ExitLatLongTime object. OperationDateTimeUTC reads and writes
 * that time, and ActivityDateTimeUTC passes it to the Report base. Only RelevantArea raises a
 * change notification.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
	[Serializable()]
	public class CatchOnExitReport : Report
	{
        #region FIELDS
		/// <summary>
		/// Created up front so that setting OperationDateTimeUTC on a new report needs no null
		/// check. The species lists stay null until they are assigned.
		/// </summary>
		private LatLongTime mExitLatLongTime = new LatLongTime();
        private TargetSpecieType mTargetSpecieType;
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
                // Raises the base notification only when the value differs by !=, so assigning the
                // same area again fires nothing.
                if (value != mRelevantArea)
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
            get { return ReportTypeEnum.CatchOnExit; } 
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationCatchOnExit; }
        }

        public LatLongTime ExitLatLongTime
        {
            get { return mExitLatLongTime; }
            set { mExitLatLongTime = value; }
        }

        /// <summary>
        /// A plain count that defaults to 0; nothing here checks it against the exit time.
        /// </summary>
        public Int32 FishingDays { get; set; }

        /// <summary>
        /// Atividade capturada desde a ultima atividade de captura
        /// </summary>
        public List<Specie> CatchesSinceLastCatchReport { get; set; }

        /// <summary>
        /// Excluded from XML because the time is already carried inside ExitLatLongTime.
        /// </summary>
        [XmlIgnore]
        public DateTime OperationDateTimeUTC
        {
            get
            {
                if ( ExitLatLongTime != null )
                {
                    return ExitLatLongTime.TimeUTC;
                }
                else
                {
                    // DateTime.MinValue is returned when there is no exit position, so readers get
                    // a value rather than an exception.
                    return DateTime.MinValue;
                }
            }
            set
            {
                // If the position was nulled, a fresh one is made so the time is not lost. Only
                // its time is set.
                if ( ExitLatLongTime == null )
                {
                    ExitLatLongTime = new LatLongTime();
                }
                ExitLatLongTime.TimeUTC = value;
            }
        }

        public override DateTime ActivityDateTimeUTC
        {
            get { return OperationDateTimeUTC; }
        }
		#endregion
    }
}
