/*
 * Records a discard: which species were discarded, where and when, and an XML-ignored list of
 * species on board. The activity time comes from the operation position when one is set and from
 * the creation time otherwise.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class DiscardReport : Report
    {
        #region FIELDS
        private List<Specie> mSpeciesDiscarded;
        /// <summary>
        /// Not initialized, so a new report has no position and takes its activity time from
        /// CreationDateTimeUTC.
        /// </summary>
        private LatLongTime mOperationLatLongTime;

        /// <summary>
        /// OptionalField: binary data written without this field deserializes with it left null
        /// instead of failing.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private List<Specie> mSpeciesOnBoard;
		#endregion

        #region PROPERTIES

        public List<Specie> SpeciesDiscarded
        {
            get { return mSpeciesDiscarded; }
            set { mSpeciesDiscarded = value; }
        }

        /// <summary>
        /// Species that were on board and went overboard
        /// </summary>
        [XmlIgnore]
        public List<Specie> SpeciesOnBoard
        {
            get { return mSpeciesOnBoard; }
            set { mSpeciesOnBoard = value; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.ReportDiscard; }
        }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.Discard; }
        }

        /// <summary>
        /// Coordenada/posicao da baleireada
        /// </summary>
        public LatLongTime OperationLatLongTime
        {
            get { return mOperationLatLongTime; }

            set { mOperationLatLongTime = value; }
        }

        public override DateTime ActivityDateTimeUTC
        {
            // Falls back only when the position object is null. A position whose time was never
            // set still returns DateTime.MinValue.
            get { return OperationLatLongTime?.TimeUTC ?? CreationDateTimeUTC; }
        }
        #endregion

        public DiscardReport()
        {
        }
    }
}
