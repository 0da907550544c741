using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de actividade de pesca (lances e recolhas)
    /// </summary>
    [Serializable]
    public class FishingOperation : StockOperation
    {
        /// <summary>
        /// Propriedade para aceder á informação associada á operação de Atividade de Pesca.
        /// </summary>
        public FishingActivityReport OperationData
        {
            get { return (FishingActivityReport)mOperationData; }
            set { mOperationData = value; }
        }
        /// <summary>
        /// Propriedade para aceder ás informações de captura associada a esta operação de Fishing.
        /// </summary>
        public FishingActivity FishingActivity
        {
            // Only the first fishing activity of the report is used; this throws if the report or
            // its list is null or empty.
            get { return OperationData.FishingActivities[0]; }
        }

        public FishingGearOperation GearShotOperation
        {
            get { return FishingActivity.GearShotOperation; }
            set { FishingActivity.GearShotOperation = value; }
        }

        public FishingGearOperation GearRetrievedOperation
        {
            get { return FishingActivity.GearRetrievedOperation; }
            set { FishingActivity.GearRetrievedOperation = value; }
        }

        public int FishingTimeHours
        {
            get
            {
                // Both the shot and the retrieval must exist; if either is missing this throws
                // instead of returning a duration.
                if (FishingActivity.GearShotOperation == null || FishingActivity.GearRetrievedOperation == null)
                    throw new Exception();

                // Rounded to the nearest whole hour of UTC time, e.g. shot at 02:10 and retrieval
                // at 05:45 gives 3.58 hours, shown as 4.
                return (int)Math.Round((FishingActivity.GearRetrievedOperation.LatLongTime.TimeUTC -
                   FishingActivity.GearShotOperation.LatLongTime.TimeUTC).TotalHours);
            }
        }
        
        public override StockOperationType Type
        {
            get {return StockOperationType.Fishing;}
        }

        public override List<Specie> Species
        {
            get { return FishingActivity.Species; }
            set { FishingActivity.Species = value; }
        }

        public override string Observations
		{
			get
			{
                // When no species are recorded yet, the summary falls back to the gear used, which
                // needs the shot operation and its gear to be present.
                if (this.Species != null && this.Species.Count > 0)
                {
                    return "Espécies capturadas: " + this.SpeciesDescription;
                }
                else
                {
                    return "Arte de pesca usada: " + this.FishingActivity.GearShotOperation.FishingGear.ToString();
                }
			}
		}

        /// <summary>
        /// Os lances e recolhas podem ser reportados várias vezes (exportados em novos relatórios)
        /// </summary>
        public override bool CanBeReportedMultipleTimes
        {
            // Returning true allows a shot or retrieval to be exported again in later reports.
            get { return true; }
        }
    }
}
