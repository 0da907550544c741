/*
 * End-of-fishing operation whose payload is an EndOfFishingReport in the base report field. It is
 * reportable and has no species: Species returns null and assignments are ignored.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class EndOfFishingOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.EndOfFishing; }
        }

        public override bool CanBeReported
        {
            get
            {
                return true;
            }
        }

        public EndOfFishingReport OperationData
        {
            // The cast throws when the base field holds another Report subtype.
            get { return (EndOfFishingReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override System.Collections.Generic.List<Specie> Species
        {
            get { return null; }
            set { }
        }
    }
}
