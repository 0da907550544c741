/*
 * Area-crossing operation whose payload is an AreaCrossingReport kept in the base report field. It
 * is reportable and holds no species: the Species getter returns null and the setter ignores
 * assignments.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class AreaCrossingOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.AreaCrossing; }
        }

        public override bool CanBeReported
        {
            get
            {
                return true;
            }
        }

        public AreaCrossingReport OperationData
        {
            // The cast throws if the base field holds another Report subtype.
            get { return (AreaCrossingReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override System.Collections.Generic.List<Specie> Species
        {
            get { return null; }
            set { }
        }
    }
}
