/*
 * Records a landing: the port, who sent the report, the landed species and the species on board,
 * the start and end dates, and transport data. LandingDate, the start, serves as the activity time
 * for the Report base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class LandingReport : Report
    {
        #region FIELDS
        private Port mPort;
        private List<Specie> mSpeciesLanded;
        private DateTime mLandingDate;
        private ReportSenderType mReportSenderType;
        /// <summary>
        /// OptionalField: binary data without this field leaves Transport null on deserialization
        /// rather than failing.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private TransportData mTransport;
        /// <summary>
        /// The same applies to the end date, which is then DateTime.MinValue. Nothing here checks
        /// it against LandingDate.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private DateTime mLandingEndDate;
        #endregion

        #region PROPERTIES
        public Port Port
        {
            get { return mPort; }
            set { mPort = value; }
        }

        public ReportSenderType ReportSenderType
        {
            get { return mReportSenderType; }
            set { mReportSenderType = value; }
        }

        /// <summary>
        /// Species landed (eventually discarded)
        /// </summary>
        public List<Specie> SpeciesLanded
        {
            get { return mSpeciesLanded; }
            set { mSpeciesLanded = value; }
        }

        public List<Specie> SpeciesOnBoard { get; set; }

        public DateTime LandingDate
        {
            get { return mLandingDate; }
            set { mLandingDate = value; }
        }

        public DateTime LandingEndDate
        {
            get { return mLandingEndDate; }
            set { mLandingEndDate = value; }
        }

        public TransportData Transport
        {
            get { return mTransport; }
            set { mTransport = value; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationLanding; }
        }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.Landing; }
        }

        public override DateTime ActivityDateTimeUTC
        {
            // Uses the start date, not LandingEndDate, so a landing spanning several days is
            // placed at its first date.
            get { return this.LandingDate; }
        }
        #endregion
    }
}
