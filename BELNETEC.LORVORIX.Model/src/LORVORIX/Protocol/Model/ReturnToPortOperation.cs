using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Return to port carries no species; Species is always null and assignments are dropped.
    /// </summary>
    public class ReturnToPortOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.ReturnToPort; }
        }
        public override bool CanBeReported
        {
            get
            {
                return true;
            }
        }

        public ReturnToPortReport OperationData
        {
            // The cast requires mOperationData to be a ReturnToPortReport.
            get { return (ReturnToPortReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override System.Collections.Generic.List<Specie> Species
        {
            // Null makes SpeciesDescription fall back to the no-captures text.
            get { return null; }
            set { }
        }
    }
}
