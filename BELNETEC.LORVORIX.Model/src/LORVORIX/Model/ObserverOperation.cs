using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
	/// <summary>
	/// Representa uma operação de observação de pescado desembarcado
	/// </summary>
	public class ObserverOperation : StockOperation
	{
		#region Overrides
		
		public override StockOperationType Type
		{
			get { return StockOperationType.Observer; }
		}

		public override bool CanBeReported
		{
			get { return true; }
		}
		/// <summary>
		/// Propriedade para aceder á informação associada á operaçõa em causa.
		/// </summary>
		public ObserverReport OperationData
		{
			// The cast throws if mOperationData holds a report of any other type.
			get { return (ObserverReport)mOperationData; }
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
