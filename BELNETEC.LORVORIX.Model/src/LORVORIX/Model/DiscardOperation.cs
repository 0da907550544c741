using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de pescado rejeitado
    /// </summary>
    [Serializable]
    public class DiscardOperation : StockOperation
    {
        #region Overrides
        
        public override StockOperationType Type
        {
            get {return StockOperationType.Discard;}
        }

        /// <summary>
        /// Propriedade para aceder á informação associada á operação de Pescado Rejeitado ao mar.
        /// </summary>
        public DiscardReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (DiscardReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Species reads and writes the discarded species in the report, so it throws while
            // OperationData is null.
            get { return OperationData.SpeciesDiscarded; }
            set { OperationData.SpeciesDiscarded = value; }
        }

        public override string Observations
        {
            // The summary is built from SpeciesDescription on each read, so it always follows the
            // current list.
            get { return "Pescado rejeitado: " + this.SpeciesDescription; }
        }
        #endregion Overrides
    }
}
