using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de captura à entrada da rede
    /// </summary>
    public class CatchOnEntryOperation : StockOperation
    {                
        #region Overrides
        
        public override StockOperationType Type
        {
            get {return StockOperationType.CatchOnEntry;}
        }

        public override bool CanBeReported
        {
            get { return true; }
        }
        /// <summary>
        /// Propriedade para aceder á informação associada á Captura à Entrada da Rede.
        /// </summary>
        public CatchOnEntryReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (CatchOnEntryReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Species reads and writes the species on board in the report, and throws while
            // OperationData is null.
            get { return OperationData.SpeciesOnBoard; }
            set { OperationData.SpeciesOnBoard = value; }
        }
        #endregion Overrides
    }
}
