/*
 * Represents catch on exit with a CatchOnExitReport payload. Species is the report's
 * SpeciesOnBoard list, read and written in place, so the base class's species description works on
 * the report's own data.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public class CatchOnExitOperation
        : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.CatchOnExit; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }

        public CatchOnExitReport OperationData
        {
            get { return (CatchOnExitReport)mOperationData; }
            set { mOperationData = value; }
        }

        /// <summary>
        /// Goes straight to the report, so OperationData must be set first; with it null, both
        /// accessors throw NullReferenceException.
        /// </summary>
        public override List<Specie> Species
        {
            get { return OperationData.SpeciesOnBoard; }
            set { OperationData.SpeciesOnBoard = value; }
        }
    }
}
