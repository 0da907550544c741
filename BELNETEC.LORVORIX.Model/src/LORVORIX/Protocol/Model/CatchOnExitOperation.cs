/*
 * Catch-on-exit operation that stores a CatchOnExitReport in the base report field. The report's
 * species-on-board list serves as the operation's species, so changes made through Species land in
 * the report itself.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class CatchOnExitOperation : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.CatchOnExit; }
        }

        public override bool CanBeReported
        {
            get
            {
                return true;
            }
        }

        public CatchOnExitReport OperationData
        {
            get { return (CatchOnExitReport)mOperationData; }
            set { mOperationData = value; }
        }

        /// <summary>
        /// Needs OperationData to be set beforehand; with a null report both accessors throw a
        /// NullReferenceException.
        /// </summary>
        public override System.Collections.Generic.List<Specie> Species
        {
            get { return OperationData.SpeciesOnBoard; }
            set { OperationData.SpeciesOnBoard = value; }
        }
    }
}
