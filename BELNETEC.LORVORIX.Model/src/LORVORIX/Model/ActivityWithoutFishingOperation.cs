using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
	/// <summary>
	/// Representa uma operação de mudança de actividade (ex: trabalhar no porão)
	/// </summary>
    [Serializable]
	public class ActivityWithoutFishingOperation : StockOperation
    {
		#region Overrides

        /// <summary>
        /// Propriedade para aceder á informação associada á operação de relatorio de actividade sem pesca.
        /// </summary>
        public ActivityWithoutFishingReport OperationData
        {
            // The cast throws if mOperationData holds a report of any other type.
            get { return (ActivityWithoutFishingReport)mOperationData; }
            set { mOperationData = value; }
        }

        /// <summary>
        /// Propriedade para aceder á Actividade de Pesca Sem qualquer tipo de Retorno associada a esta operação.
        /// </summary>
        public FishingActivity FishingActivity { get { return null; } }
        
        public override StockOperationType Type
		{
			get { return StockOperationType.ActivityWithoutFishing; }
		}

		/// <summary>
		/// Always empty, so no summary text is shown for this operation in the overview.
		/// </summary>
		public override string Observations
		{
			get { return String.Empty; }
		}

		/// <summary>
		/// Multiplas operações de mudança de actividade não implicam fazer um relatório novo
		/// </summary>
		public override bool CanBeReportedMultipleTimes
		{
			// Returning false means several activity changes do not each give rise to a new
			// report.
			get { return false; }
        }

        public override List<Specie> Species
        {
            // Carries no species: reading always gives null and assigned lists are dropped.
            get { return null; }
            set { /* DO NOTHING */ }
        }

		#endregion Overrides
	}
}
