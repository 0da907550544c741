/*
 * Prior-notification-of-transfer operation backed by a PriorNotificationOfTransferReport, whose
 * species list serves as the operation's species. It relies on the base CanBeReported, which
 * returns true.
 */
using System.Collections.Generic;
namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class PriorNotificationOfTransferOperation : StockOperation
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

        /// <summary>
        /// Both accessors need OperationData to be set; with a null report they throw a
        /// NullReferenceException.
        /// </summary>
        public override List<Specie> Species
        {
            get
            {
                return OperationData.Species;
            }
            set
            {
                OperationData.Species = value;
            }
        }
    }
}
