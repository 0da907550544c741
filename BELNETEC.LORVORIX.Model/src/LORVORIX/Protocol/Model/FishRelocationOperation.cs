/*
 * Fish relocation operation backed by a FishRelocationReport, whose species list serves as the
 * operation's species. It keeps the base CanBeReported, which returns true.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class FishRelocationOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.Relocation; }
        }

        public override System.Collections.Generic.List<Specie> Species
        {
            // Both accessors require OperationData to be set; with a null report they throw.
            get { return OperationData.Species; }
            set { OperationData.Species = value; }
        }

        public FishRelocationReport OperationData
        {
            get { return (FishRelocationReport)mOperationData; }
            set { mOperationData = value; }
        }
    }
}
