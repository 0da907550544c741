/*
 * Observer operation backed by an ObserverReport in the base report field. It is reportable, and
 * the report's captured-species list is exposed as the operation's species.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class ObserverOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.Observer; }
        }

        public override bool CanBeReported
        {
            get
            {
                return true;
            }
        }

        public ObserverReport OperationData
        {
            get { return (ObserverReport)mOperationData; }
            set { mOperationData = value; }
        }

        /// <summary>
        /// Both accessors dereference OperationData, which must be set first or they throw.
        /// </summary>
        public override System.Collections.Generic.List<Specie> Species
        {
            get { return OperationData.CapturedSpecies; }
            set { OperationData.CapturedSpecies = value; }
        }
    }
}
