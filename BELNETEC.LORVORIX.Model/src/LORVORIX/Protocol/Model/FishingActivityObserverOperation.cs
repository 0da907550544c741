/*
 * Observer-of-fishing-activity operation backed by a FishingActivityObserverReport held in the
 * base report field. It is reportable, and the report's captured-species list is used as the
 * operation's species.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class FishingActivityObserverOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.FishingActivityObserver; }
        }

        public override bool CanBeReported
        {
            get
            {
                return true;
            }
        }

        public FishingActivityObserverReport OperationData
        {
            get { return (FishingActivityObserverReport)mOperationData; }
            set { mOperationData = value; }
        }

        /// <summary>
        /// Reads and writes the report's list directly, so OperationData must be assigned before
        /// Species is used.
        /// </summary>
        public override System.Collections.Generic.List<Specie> Species
        {
            get { return OperationData.CapturedSpecies; }
            set { OperationData.CapturedSpecies = value; }
        }
    }
}
