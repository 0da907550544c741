using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de ponto de controlo
    /// </summary>
    public class ControlPointOperation : StockOperation
    {
        #region Overrides
        
        public override StockOperationType Type
        {
            get { return StockOperationType.ControlPoint; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }
        /// <summary>
        /// Propriedade para aceder ao relatório da Informação relativa á operação de entrada ou saida de uma Área de Controlo
        /// </summary>
        public ControlPointReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (ControlPointReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Control points carry no species: reading always gives null and assigned lists are
            // dropped, so callers must check for null.
            get { return null; }
            set { /* DO NOTHING */ }
        }
        #endregion Overrides
    }
}
