using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de passagem de ZEE para pesca em águas estrangeiras
    /// </summary>
    public class TransZonalFishingOperation : StockOperation
    {
        #region Overrides
        
        public override StockOperationType Type
        {
            get { return StockOperationType.TransZonalFishing; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }
        /// <summary>
        /// Propriedade para aceder á informação associada á operação de relatorio de Trans Zonal.
        /// </summary>
        public TransZonalFishingReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (TransZonalFishingReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Carries no species: reading always gives null and assigned lists are dropped, so
            // callers must check for null.
            get { return null; }
            set { /* DO NOTHING */ }
        }
        #endregion Overrides
    }
}
