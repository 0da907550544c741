using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de pescado desembarcado
    /// </summary>
    [Serializable]
    public class LandingOperation : StockOperation
    {
        #region Overrides
        
        public override StockOperationType Type
        {
            get {return StockOperationType.Landing;}
        }
        /// <summary>
        /// Propriedade para aceder á informação associada á operação de Pescado Desembarcado.
        /// </summary>
        public LandingReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (LandingReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Species reads and writes the landed species in the report, so it throws while
            // OperationData is null.
            get { return OperationData.SpeciesLanded; }
            set { OperationData.SpeciesLanded = value; }
        }


        public override string Observations
        {
            // The summary is built from SpeciesDescription on each read, so it always follows the
            // current list.
            get { return "Pescado desembarcado: " + this.SpeciesDescription; }
        }
        #endregion Overrides
    }
}
