/*
 * Departure operation backed by a DepartureReport in the base report field. The report's
 * initial-species list serves as the operation's species, so reading or replacing Species acts on
 * that report.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class DepartureOperation : StockOperation
    {
        public DepartureReport OperationData
        {
            get { return (DepartureReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override StockOperationType Type
        {
            get { return StockOperationType.Departure; }
        }

        public override bool CanBeReported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Requires OperationData to be set; with a null report both accessors throw a
        /// NullReferenceException.
        /// </summary>
        public override System.Collections.Generic.List<Specie> Species
        {
            get { return OperationData.InitialSpecies; }
            set { OperationData.InitialSpecies = value; }
        }
    }
}
