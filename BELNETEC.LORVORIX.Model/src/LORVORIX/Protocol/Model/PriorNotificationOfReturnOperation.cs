/*
 * Prior-notification-of-return operation whose payload is a PriorNotificationOfReturnReport in the
 * base report field. It is reportable and holds no species: the getter returns null and the setter
 * discards what it is given.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class PriorNotificationOfReturnOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.PriorNotificationOfReturn; }
        }
        public override bool CanBeReported
        {
            get
            {
                return true;
            }
        }

        public PriorNotificationOfReturnReport OperationData
        {
            // The cast throws if the base field holds another Report subtype.
            get { return (PriorNotificationOfReturnReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override System.Collections.Generic.List<Specie> Species
        {
            get { return null; }
            set { }
        }
    }
}
