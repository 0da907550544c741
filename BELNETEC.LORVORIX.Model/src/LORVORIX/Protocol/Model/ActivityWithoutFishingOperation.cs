/*
 * Models an operation for activity without fishing that carries no catch. Its report lives in the
 * shared base field. It reports no fishing activity, no observations and no species, and it cannot
 * be reported more than once.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [System.Serializable]
    public class ActivityWithoutFishingOperation : StockOperation
    {
        /// <summary>
        /// Casts the base report field to ActivityWithoutFishingReport. The getter throws an
        /// InvalidCastException if another Report subtype is stored there.
        /// </summary>
        public ActivityWithoutFishingReport OperationData
        {
            get { return (ActivityWithoutFishingReport)mOperationData; }
            set { mOperationData = value; }
        }

        /// <summary>
        /// Always null, so callers must not assume every operation exposes a fishing activity.
        /// </summary>
        public FishingActivity FishingActivity
        {
            get
            {
                return null;
            }
        }

        public override StockOperationType Type
        {
            get { return StockOperationType.ActivityWithoutFishing; }
        }

        public override string Observations
        {
            get
            {
                return string.Empty;
            }
        }

        public override bool CanBeReportedMultipleTimes
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Always null, so the base SpeciesDescription falls back to the without-captures text. Any
        /// list assigned here is discarded.
        /// </summary>
        public override System.Collections.Generic.List<Specie> Species
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
    }
}
