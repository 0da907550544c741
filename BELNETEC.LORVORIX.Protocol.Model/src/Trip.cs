/*
 * Describes one vessel trip: id, name, area, route points, departure and arrival ports and dates,
 * vessel activity, an ended flag and the destination entities. The Get* accessors return the same
 * fields as the properties, and the helper methods check whether a destination entity ID belongs
 * to the trip.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class Trip
    {
        private int mID;
        private string mName;
        private RelevantArea mRelevantArea;
        /// <summary>
        /// Untyped ArrayList, so callers must cast its elements themselves; it is null until set.
        /// </summary>
        private ArrayList mRoutePoints;
        /// <summary>
        /// Both dates default to DateTime.MinValue, which is what callers read when no date has
        /// been set.
        /// </summary>
        private DateTime mDepartureDate = DateTime.MinValue;
        private DateTime mArrivalDate = DateTime.MinValue;
        private Port mDeparturePort;
        private Port mArrivalPort;
        private VesselActivity mVesselActivity;
        /// <summary>
        /// Unlike the list in Report, this list starts null; GetReportDestinationEntitiesIDs treats
        /// null as having no entities.
        /// </summary>
        private List<ReportDestinationEntity> mReportDestinationEntities;
        private bool mTripEnded;

        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public RelevantArea RelevantArea
        {
            get { return mRelevantArea; }
            set { mRelevantArea = value; }
        }

        public ArrayList RoutePoints
        {
            get { return mRoutePoints; }
            set { mRoutePoints = value; }
        }

        public DateTime DepartureDate
        {
            get { return mDepartureDate; }
            set { mDepartureDate = value; }
        }

        public DateTime ArrivalDate
        {
            get { return mArrivalDate; }
            set { mArrivalDate = value; }
        }

        public bool TripEnded
        {
            get { return mTripEnded; }
            set { mTripEnded = value; }
        }

        public VesselActivity VesselActivity
        {
            get { return mVesselActivity; }
            set { mVesselActivity = value; }
        }

        public Port DeparturePort
        {
            get { return mDeparturePort; }
            set { mDeparturePort = value; }
        }

        public Port ArrivalPort
        {
            get { return mArrivalPort; }
            set { mArrivalPort = value; }
        }

        public List<ReportDestinationEntity> ReportDestinationEntities
        {
            get { return mReportDestinationEntities; }
            set { mReportDestinationEntities = value; }
        }

        // *****************************************************
        // public key access
        public int GetTripNumber()
        {
            // Returns the same value as ID. GetTripStartDate, GetTripEndDate and GetRoutePoints
            // likewise return the backing fields of DepartureDate, ArrivalDate and RoutePoints.
            return (mID);
        }
       
        public DateTime GetTripStartDate()
        {
            return (mDepartureDate);
        }
        
        public DateTime GetTripEndDate()
        {
            return mArrivalDate;
        }
        
        public ArrayList GetRoutePoints()
        {
            // Returns the trip's own ArrayList instance, so changes the caller makes to it affect
            // the trip.
            return (mRoutePoints);
        }
        // *****************************************************

        // Metodos auxiliares para se ver se uma entidade de destino está contida nesta viagem

        public List<int> GetReportDestinationEntitiesIDs()
        {
            // Collects each entity's ID into a new list on every call, in list order and with
            // duplicates kept.
            List<int> reportDestinationEntitiesIDs = new List<int>();
            if (mReportDestinationEntities != null)
            {
                foreach (ReportDestinationEntity rde in mReportDestinationEntities)
                {
                    reportDestinationEntitiesIDs.Add(rde.ID);
                }
            }
            return reportDestinationEntitiesIDs;
        }

        public bool ContainsReportDestinationEntity(int entityID)
        {
            // Rebuilds the ID list on each call, so the check is linear in the number of entities.
            return GetReportDestinationEntitiesIDs().Contains(entityID);
        }

        public override string ToString()
        {
            // A trip named "North" with ID 7 prints "North, ID: 7"; a null name gives ", ID: 7".
            return Name + ", ID: " + ID.ToString();
        }
    }
}
