using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
	public class FishingActivityObserverOperation : StockOperation
	{
		#region Overrides
		
		public override StockOperationType Type
		{
			get { return StockOperationType.FishingActivityObserver; }
		}

		public override bool CanBeReported
		{
			get { return true; }
		}
		/// <summary>
		/// Propriedade para aceder ao relatório da Informação relativa á operação de Observação da Atividade de Pesca.
		/// </summary>
		public FishingActivityObserverReport OperationData
		{
			// The cast throws if mOperationData holds a report of any other type.
			get { return (FishingActivityObserverReport)mOperationData; }
			set { mOperationData = value; }
		}

        public override List<Specie> Species
        {
            // Reads and writes go straight to the report, so they throw while OperationData is
            // null.
            get { return OperationData.CapturedSpecies; }
            set { OperationData.CapturedSpecies = value; }
        }
		#endregion Overrides
	}
}
