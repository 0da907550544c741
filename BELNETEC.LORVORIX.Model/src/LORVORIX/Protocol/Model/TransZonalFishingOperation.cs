/*
 * Trans-zonal fishing operation whose payload is a TransZonalFishingReport in the base report
 * field. It is reportable but exposes no species: the getter returns null and the setter discards
 * its value.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class TransZonalFishingOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.TransZonalFishing; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }

        public TransZonalFishingReport OperationData
        {
            // The cast throws if the base field holds a report of another type.
            get { return (TransZonalFishingReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override System.Collections.Generic.List<Specie> Species
        {
            get
            {
                return null;
            }
            set { }
        }
    }
}
