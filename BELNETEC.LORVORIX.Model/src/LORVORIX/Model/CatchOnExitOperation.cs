using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de captura à saída da rede
    /// </summary>
    public class CatchOnExitOperation : StockOperation
    {
        #region Overrides
        
        public override StockOperationType Type
        {
            get {return StockOperationType.CatchOnExit;}
        }

        public override bool CanBeReported
        {
            get { return true; }
        }
        /// <summary>
        /// Propriedade para aceder á informação associada á Captura à saída da Rede.
        /// </summary>
        public CatchOnExitReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (CatchOnExitReport)mOperationData; }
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
