/*
 * Represents an observer operation, with an ObserverReport payload. Species maps to the report's
 * CapturedSpecies list, read and written in place. CanBeReported returns true, as in the base.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public class ObserverOperation
        : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.Observer; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }

        public ObserverReport OperationData
        {
            get { return (ObserverReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Goes straight to the report, so OperationData must be set first; with it null, both
            // accessors throw NullReferenceException.
            get { return OperationData.CapturedSpecies; }
            set { OperationData.CapturedSpecies = value; }
        }
    }
}
