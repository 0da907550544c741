/*
 * Carries a vessel's prior notification of return to port: the target port, predicted arrival and
 * landing times, species to be landed and species on board, and the relevant area with the point
 * where it is entered or left. Purpose of call and trip start date were added in serialization
 * version 2. The base Report supplies the shared header, versioning and XML output, while this
 * class fixes Type to PriorNotificationOfReturn and supplies its resource label.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class PriorNotificationOfReturnReport : Report
    {
        private Port mPort;
        private DateTime mPredictedDateTimeOfArrivalToPort;
        private DateTime mPredictedDateTimeOfLanding;
        private List<Specie> mSpeciesToBeLanded;
        private List<Specie> mSpeciesOnBoard;
        private RelevantArea mRelevantArea;
        /// <summary>
        /// This is the only reference field given a default instance; the port, area and both
        /// species lists stay null until assigned.
        /// </summary>
        private LatLong mAreaEnterOrLeaveLatLong = new LatLong();
        /// <summary>
        /// Marked optional so that streams serialized before these two fields existed still
        /// deserialize, leaving the fields at their defaults.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        PurposeOfCallType mPurposeOfCall;
        [OptionalField(VersionAdded = 2)]
        DateTime mDateTripStarted;
        
        public Port Port
        {
            get { return mPort; }
            set { mPort = value; }
        }

        public DateTime PredictedDateTimeOfArrivalToPort
        {
            get { return mPredictedDateTimeOfArrivalToPort; }
            set { mPredictedDateTimeOfArrivalToPort = value; }
        }

        public DateTime PredictedDateTimeOfLanding
        {
            get { return mPredictedDateTimeOfLanding; }
            set { mPredictedDateTimeOfLanding = value; }
        }

        public List<Specie> SpeciesOnBoard
        {
            get { return mSpeciesOnBoard; }
            set { mSpeciesOnBoard = value; }
        }

        public LatLong AreaEnterOrLeaveLatLong
        {
            get { return mAreaEnterOrLeaveLatLong; }
            set { mAreaEnterOrLeaveLatLong = value; }
        }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.PriorNotificationOfReturn; }
        }

        public override string TypeAsString
        {
            get { return global::BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationPriorNotificationOfReturn; }
        }

        public List<Specie> SpeciesToBeLanded
        {
            get { return this.mSpeciesToBeLanded; }
            set { this.mSpeciesToBeLanded = value; }
        }

        public RelevantArea RelevantArea
        {
            get { return mRelevantArea; }
            set { mRelevantArea = value; }
        }

        public PurposeOfCallType PurposeOfCall
        {
            get	{ return mPurposeOfCall;	}
            set	{ mPurposeOfCall = value;	}
        }

        public DateTime DateTripStarted
        {
            get	{ return mDateTripStarted;	}
            set	{ mDateTripStarted = value;	}
        }
        /// <summary>
        /// Activity time is the report's creation time rather than the predicted arrival or landing
        /// time.
        /// </summary>
        public override DateTime ActivityDateTimeUTC { get => CreationDateTimeUTC; }
    }
}
