/*
 * Holds one fishing operation inside a fishing activity report: its area, the gear shot and
 * retrieve operations, the species caught, and any gear lost or recovered with its position and
 * number of units. It is a plain data holder on DomainObject with no logic of its own.
 * FishingActivityReport reads the last of these entries to get its area, species and activity
 * time.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model
{
	[Serializable()]
    public class FishingActivity : DomainObject
	{
        #region FIELDS
        private RelevantArea mRelevantArea;
        /// <summary>
        /// Either operation may be null. FishingActivityReport tries the retrieve time first and
        /// the shot time second.
        /// </summary>
        private FishingGearOperation mGearShotOperation;
        private FishingGearOperation mGearRetrievedOperation;
        private List<Specie> mSpecies;
        /// <summary>
        /// Defaults to null and 0, so an activity with no gear loss needs nothing set. The position
        /// and the unit count are not checked against each other.
        /// </summary>
        private LatLongTime mGearLossLatLongTime;
        private int mGearLossNumberOfUnits;
        /// <summary>
        /// Recovery works the same way as loss: a null position and 0 units by default, with no
        /// link enforced between them or to the loss data.
        /// </summary>
        private LatLongTime mGearRecoveryLatLongTime;
        private int mGearRecoveryNumberOfUnits;
		#endregion

		#region PROPERTIES
        public RelevantArea RelevantArea
        {
            get { return mRelevantArea; }
            set { mRelevantArea = value; }
        }

        /// <summary>
		/// Fishing gear shot operation
		/// </summary>
        public FishingGearOperation GearShotOperation
		{
            get { return mGearShotOperation;}
            set { mGearShotOperation = value;}
		}

		/// <summary>
		/// Fishing gear retrieved operation
		/// </summary>
        public FishingGearOperation GearRetrievedOperation
		{
            get { return mGearRetrievedOperation; }
            set { mGearRetrievedOperation = value;}
		}

        public List<Specie> Species
        {
            get { return mSpecies; }
            set { mSpecies = value; }
        }

        // Gear loss/(lost)
        public LatLongTime GearLossLatLongTime
        {
            get { return mGearLossLatLongTime; }
            set { mGearLossLatLongTime = value; }
        }

        // Gear loss/(lost)
        public int GearLossNumberOfUnits
        {
            get { return mGearLossNumberOfUnits; }
            set { mGearLossNumberOfUnits = value; }
        }

        // Gear recovery/(Desaparecido)
        public LatLongTime GearRecoveryLatLongTime
        {
            get { return mGearRecoveryLatLongTime; }
            set { mGearRecoveryLatLongTime = value; }
        }

        // Gear recovery/(Desaparecido)
        public int GearRecoveryNumberOfUnits
        {
            get { return mGearRecoveryNumberOfUnits; }
            set { mGearRecoveryNumberOfUnits = value; }
        }
		#endregion
	}
}
