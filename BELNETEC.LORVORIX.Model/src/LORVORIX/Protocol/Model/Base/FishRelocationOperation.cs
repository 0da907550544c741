/*
 * Represents moving fish, with a FishRelocationReport payload. Species is the report's Species
 * list, read and written in place. The reporting flags keep their base defaults: it can be
 * reported, but only once.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public class FishRelocationOperation
        : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.Relocation; }
        }

        public override List<Specie> Species
        {
            // Goes straight to the report, so OperationData must be set first; with it null, both
            // accessors throw NullReferenceException.
            get { return OperationData.Species; }
            set { OperationData.Species = value; }
        }

        public FishRelocationReport OperationData
        {
            get { return (FishRelocationReport)mOperationData; }
            set { mOperationData = value; }
        }
    }
}
