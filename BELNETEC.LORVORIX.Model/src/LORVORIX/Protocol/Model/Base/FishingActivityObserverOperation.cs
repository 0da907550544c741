/*
 * Represents observation of a fishing activity, with a FishingActivityObserverReport payload.
 * Species maps to the report's CapturedSpecies list, read and written in place, so the base
 * description and reporting see the report's own list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public class FishingActivityObserverOperation
        : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.FishingActivityObserver; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }

        public FishingActivityObserverReport OperationData
        {
            get { return (FishingActivityObserverReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Goes straight to the report, so OperationData must be set first; with it null, both
            // accessors throw NullReferenceException.
            get { return OperationData.CapturedSpecies; }
            set { OperationData.CapturedSpecies = value; }
        }
    }
}
