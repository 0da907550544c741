using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de notificação prévia de regresso a porto
    /// </summary>
    public class PriorNotificationOfReturnOperation : StockOperation
    {
        #region Overrides
        
        public override StockOperationType Type
        {
            get { return StockOperationType.PriorNotificationOfReturn; }
        }
        
        public override bool CanBeReported
        {
            get { return true; }
        }
        /// <summary>
        /// Propriedade para aceder á informação associada á Notificacao prévia de Regresso ao Porto.
        /// </summary>
        public PriorNotificationOfReturnReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (PriorNotificationOfReturnReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // The prior notification of return carries no species here: reading always gives null
            // and assigned lists are dropped, so callers must check for null.
            get { return null; }
            set { /* DO NOTHING */ }
        }
        #endregion Overrides
    }
}
