/*
 * Represents a prior notification of transfer, with a PriorNotificationOfTransferReport payload.
 * Species is the report's Species list, read and written in place. The reporting flags keep their
 * base defaults: it can be reported, but only once.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public class PriorNotificationOfTransferOperation
        : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.PriorNotificationOfTransfer; }
        }

        public PriorNotificationOfTransferReport OperationData
        {
            get { return (PriorNotificationOfTransferReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Goes straight to the report, so OperationData must be set first; with it null, both
            // accessors throw NullReferenceException.
            get { return OperationData.Species; }
            set { OperationData.Species = value; }
        }
    }
}
