using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de regresso a porto
    /// </summary>
    public class ReturnToPortOperation : StockOperation
    {
        #region Overrides
        
        public override StockOperationType Type
        {
            get { return StockOperationType.ReturnToPort; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }
        /// <summary>
        /// Propriedade para aceder ao relatório da Informação relativa á operação de Regresso ao Porto.
        /// </summary>
        public ReturnToPortReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (ReturnToPortReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Port returns carry no species: reading always gives null and assigned lists are
            // dropped, so callers must check for null.
            get { return null; }
            set { /* DO NOTHING */ }
        }

        #endregion Overrides
    }
}
