using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de fim de pesca
    /// </summary>
    public class EndOfFishingOperation : StockOperation
    {
        #region Overrides
        
        public override StockOperationType Type
        {
            get { return StockOperationType.EndOfFishing; }
        }
        
        public override bool CanBeReported
        {
            get { return true; }
        }
        /// <summary>
        /// Propriedade para aceder á informação associada á operação de Fim de Pesca.
        /// </summary>
        public EndOfFishingReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (EndOfFishingReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // End of fishing carries no species: reading always gives null and assigned lists are
            // dropped.
            get { return null; }
            set { /* DO NOTHING */ }
        }
        #endregion Overrides
    }
}
