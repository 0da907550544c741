/*
 * Keeps the vessel's trip state in static fields. Initialize loads the lookup lists through
 * mappers, reads the latest trip from the user database and then all stored trips. Public methods
 * that need this data either call Initialize first or check its flag. At most one trip is current:
 * BeginTrip inserts a trip only when none is open, and EndCurrentTrip marks it ended. Each of
 * these writes an audit record and raises a static event with a null sender. Lookups scan the
 * cached lists by ID, and route-point queries and the area entry and exit scans read the current
 * trip's points through MyRoutePointsMapper.
 */
using BELNETEC.LORVORIX.DataAccess;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;
using BELNETEC.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BELNETEC.LORVORIX.Business
{
    public static class TripManager
    {
        #region TripEventArgs

        /// <summary>
        /// Carries the trip an event is about; for the end event it is the trip that was current
        /// just before mCurrentTrip was cleared.
        /// </summary>
        public class TripEventArgs : EventArgs
        {
            public Trip Trip { get; set; }

            public TripEventArgs(Trip trip)
            {
                Trip = trip;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by BeginTrip after the trip is stored, made current and added to Trips; the
        /// sender argument is always null.
        /// </summary>
        public static event EventHandler<TripEventArgs> BeginTripEvent;
        /// <summary>
        /// Raised by EndCurrentTrip after the ended flag is saved and the audit entry written; the
        /// sender is null.
        /// </summary>
        public static event EventHandler<TripEventArgs> EndCurrentTripEvent;

        #endregion

        #region Fields

        /// <summary>
        /// Set at the end of an Initialize run that threw no exception; once true, Initialize
        /// returns at once without reloading.
        /// </summary>
        private static bool mInitialized = false;

        /// <summary>
        /// Null whenever no trip is open: Initialize drops a last trip that already ended, and
        /// EndCurrentTrip clears it.
        /// </summary>
        private static Trip mCurrentTrip = null;
        /// <summary>
        /// Null until Initialize loads it; after that it holds the same object as mCurrentTrip for
        /// the open trip.
        /// </summary>
        private static List<Trip> mAllTrips = null;
        /// <summary>
        /// The lookup lists start empty, so lookups made before Initialize return null instead of
        /// failing; Initialize replaces each list with the mapper result.
        /// </summary>
        private static List<ReportDestinationEntity> mReportDestinationEntities = new List<ReportDestinationEntity>();
        private static List<ReportDestinationEntityGroup> mReportDestinationEntityGroups = new List<ReportDestinationEntityGroup>();
        private static List<VesselActivity> mVesselActivities = new List<VesselActivity>();
        private static List<NorwegianStockSpecification> mNorwegianStockTypes = new List<NorwegianStockSpecification>();
        private static List<ReportSenderType> mReportSenderTypes = new List<ReportSenderType>();
        private static List<TargetSpecieType> mTargetSpecieTypes = new List<TargetSpecieType>();
        private static List<ControlPoint> mControlPoints = new List<ControlPoint>();
        private static List<ReturnToPortReason> mReturnToPortReasons = new List<ReturnToPortReason>();

        #endregion

        #region Public Properties

        public static Trip CurrentTrip
        {
            get { return mCurrentTrip; }
        }

        /// <summary>
        /// -1 stands for no current trip, and the route-point queries pass it on unchanged as a
        /// trip ID.
        /// </summary>
        public static int CurrentTripID
        {
            get { return mCurrentTrip == null ? -1 : mCurrentTrip.ID; }
        }

        /// <summary>
        /// These properties hand out the cached lists themselves, so changes made by callers are
        /// seen by the lookup methods.
        /// </summary>
        public static List<ReportDestinationEntity> ReportDestinationEntities
        {
            get { return mReportDestinationEntities; }
        }

        public static List<VesselActivity> VesselActivities
        {
            get { return mVesselActivities; }
        }

        public static List<NorwegianStockSpecification> NorwegianStockTypes
        {
            get { return mNorwegianStockTypes; }
        }

        public static List<ReportSenderType> ReportSenderTypes
        {
            get { return mReportSenderTypes; }
        }

        public static List<TargetSpecieType> TargetSpecieTypes
        {
            get { return mTargetSpecieTypes; }
        }

        public static List<ControlPoint> ControlPoints
        {
            get { return mControlPoints; }
        }

        public static List<ReturnToPortReason> ReturnToPortReasons
        {
            get { return mReturnToPortReasons; }
        }

        /// <summary>
        /// The setter replaces the whole cache, and BeginTrip later appends to whatever list was
        /// set here.
        /// </summary>
        public static List<Trip> Trips
        {
            get { return mAllTrips; }
            set { mAllTrips = value; }
        }

        public static bool IsInitialized
        {
            get { return mInitialized; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true with trip null when the table is empty (last ID 0). Returns false only when
        /// reading the last ID or loading that trip fails. The trip is read without its trip
        /// points.
        /// </summary>
        private static bool GetLastTrip(out Trip trip)
        {
            trip = null;

            int lastTripID;

            if (!DataAccessManager.DataAccess.GetLastID(DataAccess.DataAccess.Database.User, "Trip", out lastTripID))
            {
                return false;
            }

            //if there are no trips, return sucess
            if (lastTripID == 0)
            {
                return true;
            }

            return GetTrip(lastTripID, false, out trip);
        }

        private static bool InsertTrip(Trip trip)
        {
            if (!Initialize())
            {
                return false;
            }

            if (!DataAccessManager.DataAccess.InsertTrip(trip))
            {
                return false;
            }

            // The ID used here is read after the insert, which sets it. For trip 12 the message
            // reads Nº12, the localized departure label, the date as yyyy-MM-dd, then the port
            // label and the port's string form.
            string message = "Nº" + trip.ID.ToString() + " " + Resources.DepartureDate + ":" + trip.DepartureDate.ToString("yyyy-MM-dd") + " " + Resources.Port + ": " + trip.DeparturePort ;
            AuditOperationManager.Insert(AuditOperationCode.Trip_Start, message);
            return true;
        }

        /// <summary>
        /// Replaces each port that has a positive ID with the cached Port from AreasManager. An ID
        /// the cache doesn't know gets a new Port built from the ID and its text; for example, ID
        /// 417 gives a port whose second argument is "417". Ports with ID 0 or below are left as
        /// loaded.
        /// </summary>
        private static void GetTripData(Trip trip)
        {
            if (trip.ArrivalPort.ID > 0)
            {
                Port arrivalPort = AreasManager.Instance.GetPort(trip.ArrivalPort.ID);

                if (arrivalPort == null)
                {
                    arrivalPort = new Port(trip.ArrivalPort.ID, trip.ArrivalPort.ID.ToString());
                }
                trip.ArrivalPort = arrivalPort;
            }

            if (trip.DeparturePort.ID > 0)
            {
                Port departurePort = AreasManager.Instance.GetPort(trip.DeparturePort.ID);

                if (departurePort == null)
                {
                    departurePort = new Port(trip.DeparturePort.ID, trip.DeparturePort.ID.ToString());
                }
                trip.DeparturePort = departurePort;
            }
        }

        /// <summary>
        /// After loading, resolves the ports and replaces VesselActivity with the cached instance
        /// of the same ID, which becomes null if mVesselActivities lacks that ID. On a load failure
        /// the out value is whatever the data access call left in it.
        /// </summary>
        private static bool GetTrip(int tripID, bool withTripPoints, out Trip trip)
        {
            if (!DataAccessManager.DataAccess.GetTrip(tripID, out trip, withTripPoints))
            {
                return false;
            }

            GetTripData(trip);

            if (trip.VesselActivity != null)
            {

                trip.VesselActivity = GetVesselActivity(trip.VesselActivity.ID);
            }

            return true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Any exception is logged and gives false without setting the flag, so the next call
        /// retries the whole load.
        /// </summary>
        public static bool Initialize()
        {
            bool success = true;

            if (mInitialized)
            {
                return true;
            }

            try
            {
                mReportDestinationEntities = ReportDestinationEntityMapper.Instance.LoadAll();
                // Puts the entity with ID 28 first and the one with ID 21 second, then orders the
                // rest by Name with string.Compare; a pair equal under != compares as 0. Example:
                // IDs 5 named B, 21, 28 and 3 named A sort as 28, 21, 3, 5.
                mReportDestinationEntities.Sort((e1, e2) => e1 != e2 ? e1.ID != 28 || e2.ID == 21 ? e1.ID == 21 || e2.ID != 28 ? e1.ID != 21 || e2.ID == 28 ? e1.ID == 28 || e2.ID != 21 ? e1.ID != 28 || e2.ID != 21 ? e1.ID != 21 || e2.ID != 28 ?  string.Compare(e1.Name, e2.Name) : 1 : -1 : 1 : -1 : 1 : -1 : 0);
                mReportDestinationEntityGroups = ReportDestinationEntityGroupsMapper.Instance.LoadAll();
                mVesselActivities = VesselActivitiesMapper.Instance.LoadAll();
                mNorwegianStockTypes = NORStockSpecificationsMapper.Instance.LoadAll();
                mTargetSpecieTypes = TargetSpecieTypesMapper.Instance.LoadAll();
                mControlPoints = ControlPointsMapper.Instance.LoadAll();
                mReturnToPortReasons = ReturnToPortReasonsMapper.Instance.LoadAll();
                mReportSenderTypes = ReportSenderTypesMapper.Instance.LoadAll();

                // A failure here only marks the result false; the loads after it still run.
                if (!GetLastTrip(out mCurrentTrip))
                {
                    success = false;
                }

                //if the current trip ended already, it's as good as there being no current trip
                if (mCurrentTrip == null || mCurrentTrip.TripEnded)
                {
                    mCurrentTrip = null;
                }


                if (!DataAccessManager.DataAccess.GetAllTrips(out mAllTrips))
                {
                    success = false;
                }

                //if current trip is not null
                if (mCurrentTrip != null)
                {
                    // Drops the separately loaded copy of the current trip and appends the
                    // mCurrentTrip instance. Trips and CurrentTrip then share one object, so edits
                    // to one show in the other, and the current trip ends up last in the list.
                    mAllTrips = mAllTrips.FindAll(x => x.ID != mCurrentTrip.ID);
                    mAllTrips.Add(mCurrentTrip);
                }

                // Resolves ports for every cached trip so they use the shared Port instances from
                // AreasManager.
                foreach (Trip trip in mAllTrips)
                {
                    GetTripData(trip);
                }

                // Reached even when a load above reported failure, so later calls return true
                // without retrying.
                mInitialized = true;
                return success;
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                return false;
            }
        }

        /// <summary>
        /// Linear scan of the cached list that returns the first match. It returns null when the ID
        /// is absent or Initialize hasn't loaded the list yet.
        /// </summary>
        public static TargetSpecieType GetTargetSpecieType(int ID)
        {
            foreach (TargetSpecieType t in mTargetSpecieTypes)
            {
                if (t.ID == ID)
                {
                    return t;
                }
            }

            return null;
        }

        /// <summary>
        /// Same first-match scan over the control points; null when none matches.
        /// </summary>
        public static ControlPoint GetControlPoint(int ID)
        {
            foreach (ControlPoint t in mControlPoints)
            {
                if (t.ID == ID)
                {
                    return t;
                }
            }

            return null;
        }

        /// <summary>
        /// Same first-match scan over the return-to-port reasons.
        /// </summary>
        public static ReturnToPortReason GetReturnToPortReason(int ID)
        {
            foreach (ReturnToPortReason t in mReturnToPortReasons)
            {
                if (t.ID == ID)
                {
                    return t;
                }
            }

            return null;
        }

        /// <summary>
        /// GetTrip also calls this to swap a loaded trip's activity for the cached instance.
        /// </summary>
        public static VesselActivity GetVesselActivity(int anticipatedActivityID)
        {
            foreach (VesselActivity va in mVesselActivities)
            {
                if (va.ID == anticipatedActivityID)
                {
                    return va;
                }
            }

            return null;
        }

        public static NorwegianStockSpecification GetNorwegianStockType(int norwegianStockTypeID)
        {
            foreach (NorwegianStockSpecification stockType in mNorwegianStockTypes)
            {
                if (stockType.ID == norwegianStockTypeID)
                {
                    return stockType;
                }
            }

            return null;
        }

        public static ReportSenderType GetReportSenderType(int ID)
        {
            foreach (ReportSenderType stockType in mReportSenderTypes)
            {
                if (stockType.ID == ID)
                {
                    return stockType;
                }
            }

            return null;
        }

        /// <summary>
        /// Scans in the order Sort left from Initialize; matching is by ID, so that order doesn't
        /// change the result.
        /// </summary>
        public static ReportDestinationEntity GetReportDestinationEntity(int ID)
        {
            foreach (ReportDestinationEntity e in mReportDestinationEntities)
            {
                if (e.ID == ID)
                {
                    return e;
                }
            }
            return null;
        }

        public static Trip GetTrip(int tripID)
        {
            return GetTrip(tripID, false);
        }

        /// <summary>
        /// Ignores the success flag and returns whatever trip the load produced, giving the caller
        /// no sign of failure.
        /// </summary>
        public static Trip GetTrip(int tripID, bool withTripPoints)
        {
            Trip trp;
            GetTrip(tripID, withTripPoints, out trp);
            return trp;
        }

        public static bool GetTrip(int tripID, out Trip trip)
        {
            return GetTrip(tripID, false, out trip);
        }

        /// <summary>
        /// The order matters. The trip is inserted, getting its ID, before OperationsManager and
        /// ReportsManager handle the start. Only then does it become current, get added to Trips
        /// and get announced. If OperationsManager fails, the inserted trip stays stored but is not
        /// current.
        /// </summary>
        public static bool BeginTrip(Trip trip)
        {
            try
            {
                if (!Initialize())
                {
                    return false;
                }

                //can never have 2 trips simultaneously
                if (!LastTripEnded())
                {
                    throw new Exception("Must finish previous trip first!");
                }

                mCurrentTrip = null;

                if (!InsertTrip(trip)) //set ID there
                {
                    return false;
                }

                if (!OperationsManager.HandleBeginTrip())
                {
                    return false;
                }

                // Its result is not checked, unlike the OperationsManager call before it.
                ReportsManager.HandleBeginTrip();

                mCurrentTrip = trip;
                
                mAllTrips.Add(trip);

                if (BeginTripEvent != null)
                {
                    BeginTripEvent(null, new TripEventArgs(trip));
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                return false;
            }


            return true;
        }

        /// <summary>
        /// Also returns false when Initialize fails, so a failed load reads as an open trip and
        /// makes BeginTrip refuse.
        /// </summary>
        public static bool LastTripEnded()
        {
            if (!Initialize())
            {
                return false;
            }

            return mCurrentTrip == null;
        }

        /// <summary>
        /// Returns false both when Initialize fails and when no trip is open.
        /// </summary>
        public static bool HasCurrentTrip()
        {
            if (!Initialize())
            {
                return false;
            }

            return mCurrentTrip != null;
        }

        /// <summary>
        /// Relies on LastTripEnded to run Initialize before mCurrentTrip is used.
        /// </summary>
        public static bool EndCurrentTrip()
        {
            if (LastTripEnded())
            {
                return false;
            }

            // The flag is set before the update so that it gets saved, and it is set back on
            // failure so the cached trip still reads as open.
            mCurrentTrip.TripEnded = true;
            if (!DataAccessManager.DataAccess.UpdateTrip(mCurrentTrip))
            {
                mCurrentTrip.TripEnded = false;
                return false;
            }

            string message = "Nº" + mCurrentTrip.ID.ToString() + " " + Resources.ArrivalDate + ":" + mCurrentTrip.ArrivalDate.ToString("yyyy-MM-dd") + " " + Resources.Port + ": " + mCurrentTrip.ArrivalPort;
            AuditOperationManager.Insert(AuditOperationCode.Trip_Finish, message);

            // Kept so the event can report the trip after the field is cleared.
            Trip tripToReturn = mCurrentTrip;

            mCurrentTrip = null;

            if (EndCurrentTripEvent != null)
            {
                EndCurrentTripEvent(null, new TripEventArgs(tripToReturn));
            }

            return true;
        }

        /// <summary>
        /// Passes mCurrentTrip as it is, which is null when no trip is open.
        /// </summary>
        public static bool UpdateCurrentTrip()
        {
            return UpdateTrip(mCurrentTrip);
        }

        /// <summary>
        /// Writes the trip, then logs an edit audit entry that carries only its number, for example
        /// Nº12.
        /// </summary>
        public static bool UpdateTrip(Trip trip)
        {
            if (!Initialize())
            {
                return false;
            }

            if (!DataAccessManager.DataAccess.UpdateTrip(trip))
            {
                return false;
            }

            string message = "Nº" + trip.ID.ToString();
            AuditOperationManager.Insert(AuditOperationCode.Trip_EditData, message);

            return true;
        }

        /// <summary>
        /// Only checks that some trip is open; the lookup is by route-point ID and isn't limited to
        /// the current trip.
        /// </summary>
        public static RoutePoint GetCurrentTripRoutePoint(int id)
        {
            if (!HasCurrentTrip())
            {
                return null;
            }

            return MyRoutePointsMapper.Instance.Find(id);
        }

        public static RoutePoint GetCurrentTripRoutePointByDate(DateTime date, TimeSpan range)
        {
            if (!HasCurrentTrip())
            {
                return null;
            }
            // The mapper matches a point near date within range for the current trip ID.
            return MyRoutePointsMapper.Instance.FindForTripIDByDate(CurrentTripID, date, range);
        }

        /// <summary>
        /// Returns null, not an empty list, when no trip is open.
        /// </summary>
        public static List<RoutePoint> GetCurrentTripRoutePointByDateRange(DateTime start, DateTime end)
        {
            if (!HasCurrentTrip())
            {
                return null;
            }

            return MyRoutePointsMapper.Instance.FindForTripIDByDateRange(CurrentTripID, start, end);
        }

        /// <summary>
        /// Estimates where the vessel last left the area during the current trip, working from the
        /// highest index down. A coarse pass checks every 60th point. Once a checked point is
        /// inside the area, or inside an economic zone with the area's zone code, a fine pass walks
        /// down one point at a time to find the highest-index point inside. Cancellation through
        /// the worker ends the search with false.
        /// </summary>
        public static bool GetAreaExitCoordinates(RelevantArea area, out double latitude, out double longitude, out DateTime date, BackgroundWorker worker = null)
        {
            latitude = 0;
            longitude = 0;
            date = DateTime.MinValue;

            if (area == null)
            {
                return false;
            }

            if (CurrentTrip == null)
            {
                return false;
            }

            List<Model.GIS.Area> areas = AreasManager.Instance.GetAreas(area);
            if (areas == null || areas.Count == 0)
            {
                return false;
            }
            // Null turns off the economic-zone match in the predicates below.
            string ezzCode = area.HasEconomicalZone ? area.EconomicalZoneCode : null;

            List<RoutePoint> lstPoints = MyRoutePointsMapper.Instance.FindAllForTripID(CurrentTripID);

            #region Reduce search precision

            // Example with 200 points: the coarse pass checks indices 199, 139, 79 and 19.
            int skip = 60;

            for (int ix = lstPoints.Count - 1; ix >= 0; ix -= skip)
            {
                if (worker != null)
                {
                    if (worker.CancellationPending)
                    {
                        break;
                    }
                }

                RoutePoint point = lstPoints[ix];

                if (point != null)
                {
                    double lat = point.Latitude;
                    double lon = point.Longitude;

                    List<Model.GIS.Area> lstPointAreas = NavigationManager.Instance.GetAreasOnCoordinates(lat, lon);

                    Model.GIS.Area found = lstPointAreas.Find(x => areas.Contains(x) || (ezzCode != null && x.AreaType == AreaType.EconomicZone && ezzCode == x.Code));

                    if (found != null)
                    {
                        // The newest point is inside the area, so no exit has happened yet.
                        if (ix == lstPoints.Count - 1)
                        {
                            return false; //The boat is last passed the area entry, this area can't be exited
                        }

                        RoutePoint last = point;

                        // Starts at the previous coarse index, which was outside or null, so the
                        // first inside point met is the one just before the exit; last then holds
                        // the point above it. This index is never past the end, because the first
                        // coarse index returns before reaching here.
                        for (int ix2 = ix + skip; ix2 >= 0; ix2--)
                        {
                            point = lstPoints[ix2];

                            if (point != null)
                            {
                                lat = point.Latitude;
                                lon = point.Longitude;
                                lstPointAreas = NavigationManager.Instance.GetAreasOnCoordinates(lat, lon);

                                found = lstPointAreas.Find(x => areas.Contains(x) || (ezzCode != null && x.AreaType == AreaType.EconomicZone && ezzCode == x.Code));

                                if (found != null)
                                {
                                    // Accepted only when last's time minus the found point's time
                                    // is under 30 minutes. Otherwise the search stops with false
                                    // rather than trying lower points.
                                    if (last.DateTime - point.DateTime < TimeSpan.FromMinutes(30))
                                    {
                                        latitude = lat;
                                        longitude = lon;
                                        date = point.DateTime;
                                        return true;
                                    }
                                    //For security reasons only approximative.
                                    return false;
                                }

                                last = point;
                            }
                        }
                    }
                }
            }

            #endregion

            // Also reached when no checked point lies in the area, or when the worker asked to
            // cancel.
            return false;
        }

        /// <summary>
        /// Mirror of GetAreaExitCoordinates with the inside test inverted. The newest point must be
        /// inside, and the result is the highest-index point outside the area, the last position
        /// before entering. Example: with 200 points and 79 as the first coarse point outside, the
        /// fine pass walks down from 139. It returns the first outside point it meets if last's
        /// time minus that point's time is under 30 minutes.
        /// </summary>
        public static bool GetAreaEntryCoordinates(RelevantArea area, out double latitude, out double longitude, out DateTime date, BackgroundWorker worker = null)
        {
            latitude = 0;
            longitude = 0;
            date = DateTime.MinValue;

            if (area == null)
            {
                return false;
            }

            if (CurrentTrip == null)
            {
                return false;
            }

            List<Model.GIS.Area> areas = AreasManager.Instance.GetAreas(area);
            if (areas == null || areas.Count == 0)
            {
                return false;
            }
            // Null turns off the economic-zone match in the predicates below.
            string ezzCode = area.HasEconomicalZone ? area.EconomicalZoneCode : null;

            List<RoutePoint> lstPoints = MyRoutePointsMapper.Instance.FindAllForTripID(CurrentTripID);

            #region Reduce search precision

            int skip = 60;
            for (int ix = lstPoints.Count - 1; ix >= 0; ix -= skip)
            {
                if (worker != null)
                {
                    if (worker.CancellationPending)
                    {
                        break;
                    }
                }

                RoutePoint point = lstPoints[ix];
                
                if (point != null)
                {
                    double lat = point.Latitude;
                    double lon = point.Longitude;

                    List<Model.GIS.Area> lstPointAreas = NavigationManager.Instance.GetAreasOnCoordinates(lat, lon);

                    Model.GIS.Area found = lstPointAreas.Find(x => areas.Contains(x) || (ezzCode != null && x.AreaType == AreaType.EconomicZone && ezzCode == x.Code));

                    if (found == null)
                    {
                        if (ix == lstPoints.Count - 1)
                        {
                            // The newest point is outside, so the vessel is not in the area now.
                            return false; //Currently outside the area, this area can't be entered
                        }

                        RoutePoint last = point;
                        // Starts at the previous coarse index, which was inside or null; last
                        // tracks the point above the one being checked.
                        for (int ix2 = ix + skip; ix2 >= 0; ix2--)
                        {
                            point = lstPoints[ix2];

                            if (point != null)
                            {
                                lat = point.Latitude;
                                lon = point.Longitude;
                                lstPointAreas = NavigationManager.Instance.GetAreasOnCoordinates(lat, lon);

                                found = lstPointAreas.Find(x => areas.Contains(x) || (ezzCode != null && x.AreaType == AreaType.EconomicZone && ezzCode == x.Code));

                                if (found == null)
                                {
                                    // Same 30-minute limit on the time between last and the found
                                    // point as in the exit search; a larger gap gives false.
                                    if (last.DateTime - point.DateTime < TimeSpan.FromMinutes(30))
                                    {
                                        latitude = lat;
                                        longitude = lon;
                                        date = point.DateTime;
                                        return true;
                                    }

                                    //For security reasons only approximative.
                                    return false;
                                }
                                last = point;
                            }
                        }
                    }
                }
            }

            #endregion

            // Also reached when every checked point is inside the area, or when the worker asked
            // to cancel.
            return false;
        }

        /// <summary>
        /// Checks the flag without calling Initialize, so it returns null until some other call has
        /// initialized. With maxRange, only points from UtcNow minus the range up to UtcNow are
        /// read; for example, two hours gives the last two hours.
        /// </summary>
        public static List<RoutePoint> GetTripRoutePoints(int tripID, TimeSpan? maxRange = null)
        {
            if (!mInitialized)
            {
                return null;
            }

            if (!maxRange.HasValue)
            {
                return MyRoutePointsMapper.Instance.FindAllForTripID(tripID);
            }
            else
            {
                return MyRoutePointsMapper.Instance.FindForTripIDByDateRange(tripID, DateTime.UtcNow - maxRange.Value, DateTime.UtcNow);
            }
        }

        /// <summary>
        /// With no open trip, CurrentTripID is -1 and that ID is what gets queried.
        /// </summary>
        public static List<RoutePoint> GetCurrentTripRoutePoints(TimeSpan? maxRange = null)
        {
            if (!mInitialized)
            {
                return null;
            }

            return GetTripRoutePoints(CurrentTripID, maxRange);
        }
        #endregion
    }
}
