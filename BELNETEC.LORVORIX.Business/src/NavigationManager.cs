/*
 * Tracks the vessel's position from incoming GPS reports. Each valid report raised by
 * CommunicationsManager is resolved, through the GIS control and AreasManager, into the current
 * port and the areas that contain the point, is stored as a route point, and becomes the latest
 * report. The report, the area lists and the port each sit behind their own lock. A
 * BackgroundWorker polls a flag every half second and raises NewGPSReport from its ProgressChanged
 * handler, so subscribers run on the context captured by RunWorkerAsync rather than on the thread
 * that delivered the report. Initialize must run before lookups, and Close cancels the polling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BELNETEC.Mobile.GIS;
using BELNETEC.LORVORIX.DataAccess;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.Utilities;
namespace BELNETEC.LORVORIX.Business
{
    public class NavigationManager
    {
        /// <summary>
        /// Milliseconds the polling loop sleeps between checks, so a report can be announced up to
        /// about this long after it arrives.
        /// </summary>
        private const int workerTimeInterval = 500;
        private BELNETEC.Mobile.GIS.InterfaceGISControl interfaceGIS;
        /// <summary>
        /// Single shared instance, created on first read of Instance because the constructor is
        /// protected.
        /// </summary>
        private static NavigationManager instance;

        BELNETEC.LORVORIX.DataAccess.DataAccess dataAcess;
        /// <summary>
        /// All known areas containing the last valid position; currRelAreas holds the
        /// logbook-relevant subset. Both are replaced together under lockArea.
        /// </summary>
        System.Collections.Generic.List<BELNETEC.LORVORIX.Model.GIS.Area> currAreas = new System.Collections.Generic.List<BELNETEC.LORVORIX.Model.GIS.Area>();
        System.Collections.Generic.List<BELNETEC.LORVORIX.Model.GIS.Area> currRelAreas = new System.Collections.Generic.List<BELNETEC.LORVORIX.Model.GIS.Area>();
        System.ComponentModel.BackgroundWorker workCheckGPSRepIncoming;
        bool isStarted;
        /// <summary>
        /// Set by the GPS event handler and cleared by the polling loop, always under
        /// lockGpsReport.
        /// </summary>
        bool thereIsNewGPSRep;
        Interface.GPS_Report currGpsReport;
        BELNETEC.LORVORIX.Protocol.Model.Port currPort;

        /// <summary>
        /// Separate locks let the port, area and report updates proceed without holding one
        /// another; each guards only the fields in its name.
        /// </summary>
        object lockGpsReport;
        object lockArea;
        object lockPort;


        public static NavigationManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NavigationManager();
                }

                return instance;
            }
        }

        /// <summary>
        /// Finishes object construction
        /// </summary>
        protected NavigationManager()
        {
            // The worker is built here so Initialize can start it; lock objects must exist before
            // any event can arrive.
            workCheckGPSRepIncoming = CreateWorker();

            lockGpsReport = new object();
            lockArea = new object();
            lockPort = new object();

            
        }

        /// <summary>
        /// First method to call after creating an object of this type
        /// </summary>
        public void Initialize(BELNETEC.Mobile.GIS.InterfaceGISControl gis)
        {
            // se ja estivermos inicializados nao acontece nada
            if (isStarted)
                return;

            if (gis == null)
                throw new System.ArgumentNullException("gis");

            interfaceGIS = gis;

            // Removing before adding keeps exactly one subscription when Initialize runs again
            // after Close has reset isStarted.
            CommunicationsManager.Instance.GPSReportEvent -= new CommunicationsManager.GPSReportEventHandler(monicapComm_GPSReportEvent);
            CommunicationsManager.Instance.GPSReportEvent += new CommunicationsManager.GPSReportEventHandler(monicapComm_GPSReportEvent);

            // Throws while leaving isStarted false, so a later Initialize call retries the whole
            // sequence.
            if (!DataAccessManager.IsDataAccessCreated)
                throw new System.ApplicationException(Resources.CommNotLoaded);

            dataAcess = DataAccessManager.DataAccess;

            // After Close the old loop may still be sleeping before it sees the cancellation, and
            // RunWorkerAsync on a busy worker throws InvalidOperationException, so a fresh worker
            // replaces it.
            if (workCheckGPSRepIncoming.IsBusy)
                workCheckGPSRepIncoming = CreateWorker();
            workCheckGPSRepIncoming.RunWorkerAsync();



            isStarted = true;


        }

        public void Close()
        {
            if (!isStarted)
                return;


            // CancelAsync only sets CancellationPending; the loop ends at its next check, after
            // its current sleep.
            workCheckGPSRepIncoming.CancelAsync();

            isStarted = false;
        }

        /// <summary>
        /// The current gps report
        /// </summary>
        public Interface.GPS_Report CurrentGPSReport
        {
            get
            {
                // A clone is handed out so callers cannot alter the stored report; null until the
                // first valid report has been stored.
                lock (lockGpsReport)
                    if (currGpsReport != null)
                        return (Interface.GPS_Report)currGpsReport.Clone();
                    else
                        return null;
            }

        }


        /// <summary>
        /// The current aread list
        /// </summary>
        public IList<Area> CurrentAreas
        {
            get
            {
                // The copy is taken under the lock and wrapped read-only, so a later update by the
                // event handler does not change what the caller holds.
                lock (lockArea)
                    return new List<Area>(currAreas).AsReadOnly();
            }

        }

        /// <summary>
        /// The current relevant area list
        /// </summary>
        public IList<Area> CurrentRelevantAreas
        {
            get
            {
                lock (lockArea)
                    return new List<Area>(currRelAreas).AsReadOnly();
            }

        }

        /// <summary>
        /// The current port
        /// </summary>
        public Port CurrentPort
        {
            get
            {
                // Returns the shared Port object itself; only the reference read is locked.
                lock (lockPort)
                    return currPort;
            }

        }

        /// <summary>
        /// Is the current position on a port
        /// </summary>
        public bool IsOnPort
        {
            // Goes through CurrentPort so the read takes lockPort.
            get { return this.CurrentPort != null; }
        }

        /// <summary>
        /// Does any of the current areas need a report
        /// </summary>
        public bool CurrentAreaNeedsReport
        {
            get
            {
                // CurrentAreas always returns a new list, so this test always passes; the search
                // then runs on the live list under lockArea.
                if (CurrentAreas != null)
                    lock (lockArea)
                        return currAreas.Find(x => x.NeedsReport == true) != null;
                else
                    return false;
            }
        }

        /// <summary>
        /// Occurs when a new Gerenic Gps Report arrives
        /// </summary>
        public event NewGPSReportEventHandler NewGPSReport;


        /// <summary>Worker for check if any gps report is arrive</summary>
        private void workCheckGPSRepIncoming_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Each CurrentGPSReport read makes a separate clone, so the subscriber gets the report
            // current at the moment of the call, which may be newer than the one tested.
            if (NewGPSReport != null && CurrentGPSReport != null)
            {
                NewGPSReport(this, CurrentGPSReport);
            }
        }

        /// <summary>Worker for check if any gps report is arrive</summary>
        private void workCheckGPSRepIncoming_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bool newGPSRep = false;
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;

            // Runs until Close cancels it; each pass checks the flag once and then sleeps.
            while (!worker.CancellationPending)
            {
                try
                {
                    newGPSRep = false;

                    // Test and clear happen in one locked step, so a report stored between them is
                    // not lost. Several reports within one interval collapse into one notification
                    // carrying the latest.
                    lock (lockGpsReport)
                    {
                        if (thereIsNewGPSRep)
                        {
                            thereIsNewGPSRep = false;
                            newGPSRep = true;
                        }
                    }

                    // Called outside the lock because the progress handler takes lockGpsReport
                    // itself when it reads CurrentGPSReport.
                    if (newGPSRep)
                        worker.ReportProgress(0);
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop keeps running.
                    this.HandleException(ex);
                }

                System.Threading.Thread.Sleep(workerTimeInterval);
            }
        }

        /// <summary>
        /// Receives a new GPSReport from monicap comm, and search's areas in GIS
        /// </summary>
        private void monicapComm_GPSReportEvent(Interface.GPS_Report gpsReport)
        {
            // Null or invalid reports are dropped without touching state or notifying anyone.
            if (gpsReport == null)
                return;

            if (!gpsReport.valid)
                return;

            Interface.GPS_Report newReport = gpsReport;

            try
            {
                // Go to GIS dll to search the port, with larger priority that the other areas
                int portId = interfaceGIS.PortOnLocation(newReport.latitude, newReport.longitude);

                // Adquire the lock, update de the current port
                lock (lockPort)
                {
                    // The GIS returns -1 when the point is on no port.
                    if (portId == -1)
                        currPort = null;
                    else
                        currPort = AreasManager.Instance.GetPort(portId);
                }

                // Adquire the lock, update de the areas
                lock (lockArea)
                {
                    // Both lists are emptied before the query. If the GIS call throws they stay
                    // empty, and readers never see a half-built list because they share lockArea.
                    currAreas.Clear();
                    currRelAreas.Clear();

                    List<AreaInfo> aread = interfaceGIS.AreasOnCoordinates(
                        newReport.latitude,
                        newReport.longitude);

                    foreach (AreaInfo a in aread)
                    {
                        Area realArea = AreasManager.Instance.GetArea(a.id, a.type);
                        if (realArea == null)
                            continue;

                        currAreas.Add(realArea);

                        // Only these area types count as relevant; economic zones count only when
                        // their ID is 4 or 6, as commented below.
                        switch (realArea.AreaType)
                        {
                            // Guarda na areas relevantes, as areas que tem influencia no diario de bordo!
                            case AreaType.FRO:
                            case AreaType.EffortZone:
                            case AreaType.StatisticalRectangle:
                            case AreaType.Fisheries:
                            case AreaType.StaticGearFishing:
                                currRelAreas.Add(realArea);
                                break;
                            case AreaType.EconomicZone:
                                // ID == 6 - NEAFC  ||  ID == 4 - Intermediate Fishinf Zone (EU Intermediate Fishing Zone) 
                                if (realArea.ID == 4 ||
                                    realArea.ID == 6)
                                    currRelAreas.Add(realArea);
                                break;
                        }
                    }

                }

                // Insert points
                RoutePoint rp;
                // The route point is tagged with the current trip id; its ID is read only after
                // Insert and passed to the GIS position marker.
                rp = new RoutePoint(newReport.latitude, newReport.longitude, newReport.date, TripManager.CurrentTripID);
                MyRoutePointsMapper.Instance.Insert(rp);
                // The date goes to the GIS as a month-day-year string, and the time in the current
                // culture's short format.
                interfaceGIS.SetMyCurrentPosition(rp.ID, newReport.latitude, newReport.longitude,
                                                  newReport.date.ToString("MM-dd-yyyy"),
                                                  newReport.date.ToShortTimeString(), newReport.bearing,
                                                  newReport.speed);
            }
            catch (System.Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                // Adquire the lock, update de the gps report
                lock (lockGpsReport)
                {
                    // Runs in finally, so the report is stored and announced even when the port,
                    // area or route-point steps failed; port and areas may then be stale or empty.
                    currGpsReport = newReport;
                    thereIsNewGPSRep = true;
                }
            }
        }

        /// <summary>
        /// Same resolution as the event handler, but without touching shared state. Any failure,
        /// including a missing GIS control before Initialize, is logged and yields the areas
        /// collected so far.
        /// </summary>
        public List<BELNETEC.LORVORIX.Model.GIS.Area> GetAreasOnCoordinates(double latitude, double longitude)
        {
            List<BELNETEC.LORVORIX.Model.GIS.Area> result = new List<BELNETEC.LORVORIX.Model.GIS.Area>();

            try
            {
                List<AreaInfo> aread = interfaceGIS.AreasOnCoordinates(latitude, longitude);

                foreach (AreaInfo a in aread)
                {
                    BELNETEC.LORVORIX.Model.GIS.Area ana = AreasManager.Instance.GetArea(a.id, a.type);
                    if (ana != null)
                        result.Add(ana);
                }
            }
            catch (System.Exception erro)
            {
                BELNETEC.Utilities.Logger.WriteError("Error getting areas on coordinates", erro);
            }



            return result;

        }

        /// <summary>
        /// Applies the same relevance filter as the event handler; returns an empty list when
        /// Initialize has not supplied a GIS control.
        /// </summary>
        public List<BELNETEC.LORVORIX.Model.GIS.Area> GetRelevantAreasOnCoordinates(double latitude, double longitude)
        {
            List<BELNETEC.LORVORIX.Model.GIS.Area> result = new List<BELNETEC.LORVORIX.Model.GIS.Area>();


            if (interfaceGIS == null)
                return result;

            try
            {
                List<AreaInfo> aread = interfaceGIS.AreasOnCoordinates(latitude, longitude);


                foreach (AreaInfo a in aread)
                {
                    BELNETEC.LORVORIX.Model.GIS.Area realArea = AreasManager.Instance.GetArea(a.id, a.type);
                    if (realArea == null)
                        continue;


                    switch (realArea.AreaType)
                    {
                        // Guarda na areas relevantes, as areas que tem influencia no diario de bordo!
                        case AreaType.FRO:
                        case AreaType.EffortZone:
                        case AreaType.StatisticalRectangle:
                        case AreaType.Fisheries:
                        case AreaType.StaticGearFishing:
                            result.Add(realArea);
                            break;
                        case AreaType.EconomicZone:
                            // ID == 6 - NEAFC  ||  ID == 4 - Intermediate Fishinf Zone (EU Intermediate Fishing Zone) 
                            if (realArea.ID == 4 ||
                                realArea.ID == 6)
                                result.Add(realArea);
                            break;
                    }
                }
            }
            catch (System.Exception erro)
            {
                BELNETEC.Utilities.Logger.WriteError("Error getting areas on coordinates", erro);
            }

            return result;
        }

        /// <summary>
        /// Fills one slot per category from all areas at the point; a later area of the same type
        /// overwrites an earlier one. For example, with two statistical rectangles the one listed
        /// last by the GIS wins. Fisheries and StaticGearFishing areas both go into the
        /// economical-zone fields, and types without a case are ignored.
        /// </summary>
        public RelevantArea GetRelevantAreaOnCoordinates(double latitude, double longitude)
        {
            RelevantArea result = new RelevantArea();

            List<BELNETEC.LORVORIX.Model.GIS.Area> relArea = GetAreasOnCoordinates(latitude, longitude);

            if(relArea.Count > 0)
            {
                foreach (BELNETEC.LORVORIX.Model.GIS.Area area in relArea)
                {
                    switch (area.AreaType)
                    {
                        // Guarda na areas relevantes, as areas que tem influencia no diario de bordo!
                        case AreaType.FRO:
                            result.FROID = area.ID;
                            result.FROCode = area.Code;
                            result.FROName = area.Name;
                            break;

                        case AreaType.EffortZone:
                            result.EffortZoneID = area.ID;
                            result.EffortZoneCode = area.Code;
                            result.EffortZoneName = area.Name;
                            break;

                        case AreaType.StatisticalRectangle:
                            result.StatisticalRectangleID = area.ID;
                            result.StatisticalRectangleCode = area.Code;
                            result.StatisticalRectangleName = area.Name;
                            break;

                        case AreaType.Fisheries:
                        case AreaType.StaticGearFishing:
                            result.EconomicalZoneID = area.ID;
                            result.EconomicalZoneCode = area.Code;
                            result.EconomicalZoneName = area.Name;
                            break;
                    }        
                }
            }


            return result;
        }

        public Port GetPortOnCoordinates(double latitude, double longitude)
        {
            // Unlike the area queries, nothing is caught here; any negative id is treated as no
            // port.
            int portId = interfaceGIS.PortOnLocation(latitude, longitude);

            if (portId >= 0)
                return AreasManager.Instance.GetPort(portId);
            else
                return null;
        }


        /// <summary>
        /// Progress reporting and cancellation are switched on because ReportProgress and
        /// CancelAsync throw InvalidOperationException without them.
        /// </summary>
        private System.ComponentModel.BackgroundWorker CreateWorker()
        {
            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(workCheckGPSRepIncoming_DoWork);
            worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(workCheckGPSRepIncoming_ProgressChanged);
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            return worker;
        }

        /// <summary>
        /// Exceptions from the polling loop and the GPS handler are logged here; none are rethrown.
        /// </summary>
        private void HandleException(System.Exception ex)
        {
            BELNETEC.Utilities.Logger.WriteError(ex);
        }
    }
}
