/*
 * Wraps a FishingActivityReport and treats the first entry of its FishingActivities list as the
 * operation's activity. Gear shot and retrieval, species and fishing time all read through that
 * activity. This is the operation type that may be reported multiple times. Observations shows
 * either the captured species or the gear used.
 */
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    [Serializable]
    public class FishingOperation
        : StockOperation
    {
        public FishingActivityReport OperationData
        {
            get { return (FishingActivityReport)mOperationData; }
            set { mOperationData = value; }
        }
        /// <summary>
        /// Reads index 0; a null report or list throws NullReferenceException, and an empty list
        /// throws ArgumentOutOfRangeException. Every member below goes through this property.
        /// </summary>
        public FishingActivity FishingActivity
        {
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
        /// <summary>
        /// Needs both gear operations and throws a plain Exception if either is missing. It rounds
        /// the span between the retrieval and shot UTC times. For example, a shot at 08:00 and a
        /// retrieval at 13:40 give 5.67 h, which rounds to 6. Math.Round uses banker's rounding by
        /// default, so 2.5 h gives 2, and a retrieval before the shot gives a negative count.
        /// </summary>
        public int FishingTimeHours
        {
            get
            {
                if (FishingActivity.GearShotOperation == null || FishingActivity.GearRetrievedOperation == null)
                    throw new Exception();
                var hours = (FishingActivity.GearRetrievedOperation.LatLongTime.TimeUTC - FishingActivity.GearShotOperation.LatLongTime.TimeUTC).TotalHours;
                return (int)Math.Round(hours);
            }
        }
        public override StockOperationType Type
        {
            get { return StockOperationType.Fishing; }
        }

        public override List<Specie> Species
        {
            get { return FishingActivity.Species; }
            set { FishingActivity.Species = value; }
        }

        /// <summary>
        /// Lists the species when there are any; otherwise it names the FishingGear of the shot
        /// operation.
        /// </summary>
        public override String Observations
        {
            get
            {
                if (Species != null && Species.Count > 0)
                    return "Espécies capturadas: " + SpeciesDescription;

                return "Arte de pesca usada: " + FishingActivity.GearShotOperation.FishingGear;
            }
        }

        public override bool CanBeReportedMultipleTimes
        {
            get { return true; }
        }
    }
}
