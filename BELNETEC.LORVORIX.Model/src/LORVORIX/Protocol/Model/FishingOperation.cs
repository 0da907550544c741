/*
 * Fishing operation backed by a FishingActivityReport. Everything it exposes comes from the first
 * FishingActivity in that report: the gear shot and retrieval operations, the species caught and
 * the fishing time. Unlike the base default, it can be reported several times. OperationData must
 * be set and hold at least one activity before any other member is read.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [System.Serializable]
    public class FishingOperation : StockOperation
    {
        public FishingActivityReport OperationData
        {
            get { return (FishingActivityReport)mOperationData; }
            set { mOperationData = value; }
        }

        public FishingActivity FishingActivity
        {
            get
            {
                // Only index 0 is used; every other member here goes through this property, so
                // further activities in the report are never reached.
                return OperationData.FishingActivities[0];
            }
        }

        public FishingGearOperation GearShotOperation {
            get {
                return this.FishingActivity.GearShotOperation;
            }
            set {
                this.FishingActivity.GearShotOperation = value;
            }
        }
        
        public FishingGearOperation GearRetrievedOperation {
            get {
                return this.FishingActivity.GearRetrievedOperation;
            }
            set {
                this.FishingActivity.GearRetrievedOperation = value;
            }
        }

        /// <summary>
        /// Returns the whole hours between gear shot and gear retrieval, using their UTC times. It
        /// throws a plain Exception if either gear operation is missing.
        /// </summary>
        public int FishingTimeHours
        {
            get
            {
                if (this.FishingActivity.GearShotOperation == null || this.FishingActivity.GearRetrievedOperation == null)
                {
                    throw new System.Exception();
                }
                // Math.Round rounds half to even by default. Shot at 08:00 and retrieved at 10:30
                // is 2.5 hours, which gives 2; 3.5 hours gives 4. A retrieval time earlier than
                // the shot time yields a negative count.
                return (int)System.Math.Round((this.FishingActivity.GearRetrievedOperation.LatLongTime.TimeUTC - this.FishingActivity.GearShotOperation.LatLongTime.TimeUTC).TotalHours);
            }
        }

        public override StockOperationType Type
        {
            get { return StockOperationType.Fishing; }
        }

        public override System.Collections.Generic.List<Specie> Species
        {
            get { return this.FishingActivity.Species; }
            set { this.FishingActivity.Species = value; }
        }

        /// <summary>
        /// With species present, the text lists them. With none, it names the gear from the shot
        /// operation instead, which needs GearShotOperation to be set.
        /// </summary>
        public override string Observations
        {
            get {
                if (Species != null && Species.Count > 0) {
                    return "Espécies capturadas: " + SpeciesDescription;
                }
                return "Arte de pesca usada: " + this.FishingActivity.GearShotOperation.FishingGear.ToString();
            }
        }

        /// <summary>
        /// Overrides the base false, so one fishing operation may be sent in more than one report.
        /// </summary>
        public override bool CanBeReportedMultipleTimes
        {
            get
            {
                return true;
            }
        }
    }
}
