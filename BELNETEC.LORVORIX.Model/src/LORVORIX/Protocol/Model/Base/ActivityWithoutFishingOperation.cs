/*
 * Represents an activity that involved no fishing, with an ActivityWithoutFishingReport as its
 * payload. The typed OperationData casts the shared base field, so storing any other report type
 * there makes its getter throw InvalidCastException. Observations is empty, there are no species,
 * and it may be reported only once.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    [Serializable]
    public class ActivityWithoutFishingOperation
        : StockOperation
    {
        public ActivityWithoutFishingReport OperationData
        {
            get { return (ActivityWithoutFishingReport)mOperationData; }
            set { mOperationData = value; }
        }

        /// <summary>
        /// Always null here; FishingOperation's property of the same name instead reads the first
        /// activity of its report.
        /// </summary>
        public FishingActivity FishingActivity { get { return null; } }

        public override StockOperationType Type
        {
            get { return StockOperationType.ActivityWithoutFishing; }
        }

        public override string Observations
        {
            get { return String.Empty; }
        }

        public override bool CanBeReportedMultipleTimes
        {
            get { return false; }
        }

        public override List<Specie> Species
        {
            get { return null; }
            // Assigned values are discarded, so Species stays null and SpeciesDescription falls
            // back to the WithoutCaptures text.
            set {  }
        }
    }
}
