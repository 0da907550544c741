using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de passagem de área fora de actividade de pesca
    /// </summary>
    public class AreaCrossingOperation : StockOperation
    {
        #region Overrides
        
        public override StockOperationType Type
        {
            get { return StockOperationType.AreaCrossing; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }
        /// <summary>
        /// Propriedade para aceder ao relatório da Informação relativa à operação de Passagem de Área.
        /// </summary>
        public AreaCrossingReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (AreaCrossingReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // Area crossings carry no species: reading always gives null and assigned lists are
            // dropped, so callers must check for null.
            get { return null; }
            set { /* DO NOTHING */ }
        }
        #endregion Overrides
    }
}
