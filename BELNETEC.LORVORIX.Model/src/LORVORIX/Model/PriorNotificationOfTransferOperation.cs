/*
 * Represents the prior-notification-of-transfer stock operation. OperationData casts the shared
 * base field mOperationData to PriorNotificationOfTransferReport, and Species reads and writes
 * that report's list.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de notificação prévia de transbordo
    /// </summary>
    public class PriorNotificationOfTransferOperation : StockOperation
    {
        #region Overrides
        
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
            // OperationData must be set first, because this dereferences it; a report of another
            // type makes the cast throw.
            get { return OperationData.Species; }
            set { OperationData.Species = value; }
        }

        #endregion Overrides
    }
}
