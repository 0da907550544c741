using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de Deslocação de Pescado.
    /// </summary>
    public class FishRelocationOperation : StockOperation
    {
        #region Overrides

        public override StockOperationType Type
        {
            get
            {
                return StockOperationType.Relocation;
            }
        }


        public override List<Specie> Species
        {
            // Reads and writes go to the relocation report, so they throw while OperationData is
            // null.
            get { return this.OperationData.Species; }
            set { this.OperationData.Species = value; }
        }

        /// <summary>
        /// Propriedade para aceder á informação associada á operação de Deslocação de Pescado.
        /// </summary>
        public FishRelocationReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (FishRelocationReport)mOperationData; }
            set { mOperationData = value; }
        }

        #endregion Overrides
    }
}
