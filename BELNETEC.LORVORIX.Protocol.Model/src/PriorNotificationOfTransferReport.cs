/*
 * Prior notification of a transfer operation involving a tugboat. It records the tug's identity
 * (CFR, radio call, country, name, ICCAT), the estimated position and time, the number of cages
 * towed and the species involved.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class PriorNotificationOfTransferReport : Report
    {
        /// <summary>
        /// OtherVesselCFR - CFR of the tugboat
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _otherVesselCFR;

        /// <summary>
        /// RCVesselType - Radio call of the tugboat
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _otherVesselRC;

        /// <summary>
        /// OtherVesselCountry - Country of the tugboat
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        Country _otherVesselCountry;

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.PriorNotificationOfTransfer; }
        }

        public override string TypeAsString
        {
            get { return global::BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationPriorNotificationOfTransfer; }
        }

        public LatLongTime EstimatedOperationLatLongTime { get; set; }

        /// <summary>
        /// The TugBoat properties are named differently from their backing fields. Those fields are
        /// optional for streams older than version 2 and read null when absent.
        /// </summary>
        public string TugBoatCFR
        {
            get { return _otherVesselCFR; }
            set { _otherVesselCFR = value; }
        }

        public string TugBoatlRC
        {
            get { return _otherVesselRC; }
            set { _otherVesselRC = value; }
        }

        public Country TugBoatCountry
        {
            get { return _otherVesselCountry; }
            set { _otherVesselCountry = value; }
        }

        public string TugBoatName { get; set; }

        public string TugBoatICCAT { get; set; }

        public int NumberOfCagesTowed { get; set; }

        public List<Specie> Species { get; set; }
        /// <summary>
        /// Activity time is the creation time, not EstimatedOperationLatLongTime.
        /// </summary>
        public override DateTime ActivityDateTimeUTC { get => CreationDateTimeUTC; }

        public PriorNotificationOfTransferReport()
        {
            // Species starts as an empty list so callers can add to it without a null check; the
            // other reference properties stay null.
            Species = new List<Specie>();
        }
        
    }
}
