/*
 * Represents catch on entry with a CatchOnEntryReport payload. Species reads and writes the
 * report's SpeciesOnBoard list directly, so the base class's species description and report logic
 * see the report's own list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public class CatchOnEntryOperation
        : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.CatchOnEntry; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }

        public CatchOnEntryReport OperationData
        {
            get { return (CatchOnEntryReport)mOperationData; }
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
