/*
 * Control-point operation whose payload is a ControlPointReport held in the base report field. It
 * is reportable and carries no species: Species reads as null and assignments to it are dropped.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class ControlPointOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.ControlPoint; }
        }

        public override bool CanBeReported
        {
            get
            {
                return true;
            }
        }

        public ControlPointReport OperationData
        {
            // The cast fails if the base field holds a report of another type.
            get { return (ControlPointReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override System.Collections.Generic.List<Specie> Species
        {
            get { return null; }
            set { }
        }
    }
}
