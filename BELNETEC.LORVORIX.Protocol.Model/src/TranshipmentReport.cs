using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// A transhipment in either direction. A single flag decides the direction, and the other
    /// vessel is identified by CFR, radio call sign and country.
    /// </summary>
    [Serializable]
    public class TranshipmentReport : Report
    {
        private bool mIsTranshipmentTo;
		
		/// <summary>
        /// OtherVesselCFR 
        /// </summary>
        private string _otherVesselCFR;

        /// <summary>
        /// OtherVesselRC 
        /// </summary>
        private string _otherVesselRC;

        /// <summary>
        /// OtherVesselCountry 
        /// </summary>
        private Country _otherVesselCountry;
		
        private Port mPort;

        private RelevantArea mRelevantArea;
        
        private List<Specie> mSpecies;
        private List<Specie> mSpeciesOnBoard;
        
        private LatLongTime mOperationLatLongTime;

        /// <summary>
        /// OtherVesselPortDestination
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private Port mOtherVesselPortDestination;

        /// <summary>
        /// OtherVesselAreaDestination
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private RelevantArea mOtherVesselAreaDestination;

        /// <summary>
        /// IsNotification
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private bool mIsNotification;

        public RelevantArea RelevantArea
        {
            get { return mRelevantArea; }
            set { mRelevantArea = value; }
        }
 
        public Port Port
        {
            get { return mPort; }
            set { mPort = value; }
        }
		
        /// <summary>
        /// Other vessel CFR
        /// </summary>
        public string OtherVesselCFR
        {
            get { return _otherVesselCFR; }
            set { _otherVesselCFR = value; }
        }

        /// <summary>
        /// Other vessel RC
        /// </summary>
        public string OtherVesselRC
        {
            get { return _otherVesselRC; }
            set { _otherVesselRC = value; }
        }

        /// <summary>
        /// Other vessel country
        /// </summary>
        public Country OtherVesselCountry
        {
            get { return _otherVesselCountry; }
            set { _otherVesselCountry = value; }
        }
		
        
        /// <summary>
        /// False by default, so a new report is a transhipment from the other vessel until this is
        /// set.
        /// </summary>
        public bool IsTranshipmentTo
        {
            get { return mIsTranshipmentTo; }
            set { mIsTranshipmentTo = value; }
        }

        /// <summary>
        /// The inverse view of the same field. Setting either property also changes the other.
        /// </summary>
        public bool IsTranshipmentFrom
        {
            get { return !mIsTranshipmentTo; }
            set { mIsTranshipmentTo = !value; }
        }

        /// <summary>
        /// Report type
        /// </summary>
        public override ReportTypeEnum Type { get { return ReportTypeEnum.Transhipment; } }

        /// <summary>
        /// Report type as string
        /// </summary>
        public override string TypeAsString { get { return global::BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.ReportTranshipment; } }

        public List<Specie> SpeciesOnBoard
        {
            get { return mSpeciesOnBoard; }
            set { mSpeciesOnBoard = value; }
        }

        public List<Specie> Species
        {
            get { return mSpecies; }
            set { mSpecies = value; }
        }

        public LatLongTime OperationLatLongTime
        {
            get { return mOperationLatLongTime; }
            set { mOperationLatLongTime = value; }
        }

        /// <summary>
        /// OtherVesselPortDestination.
        /// For Tranship TO, it is the destination port
        /// for Tranship FROM it is the destination port of the other vessel
        /// </summary>
        public Port OtherVesselPortDestination
        {
            get { return mOtherVesselPortDestination; }
            set { mOtherVesselPortDestination = value; }
        }

        /// <summary>
        /// OtherVesselAreaDestination.
        /// For Tranship TO, it is the destination RelevantArea
        /// for Tranship FROM it is the destination RelevantArea of the other vessel
        /// </summary>
        public RelevantArea OtherVesselAreaDestination
        {
            get { return mOtherVesselAreaDestination; }
            set { mOtherVesselAreaDestination = value; }
        }

        /// <summary>
        /// Indica se o report é de notificação (true)
        /// </summary>
        public bool IsNotification
        {
            get { return mIsNotification; }
            set { mIsNotification = value; }
        }

        /// <summary>
        /// Uses the time of the operation position when it is set, and falls back to the creation
        /// time when OperationLatLongTime is null.
        /// </summary>
        public override DateTime ActivityDateTimeUTC { get => OperationLatLongTime?.TimeUTC ?? CreationDateTimeUTC; }
    }
}
