using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using System.Linq;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Model.Operations;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.Business
{
	/// <summary>
	/// OperationsManager guarda todas as operações da viagem. Uma operação corresponde a um hexágono no diagrama de operações, 
	/// como por exemplo, DEP ou COE
	/// </summary>
	public static class OperationsManager
	{
        #region Constantes
        /// <summary>
        /// Percentual máximo permitido de diferença entre o somatório dos pesos de todas as espécies de um COI e o peso total
        /// informado no header. Veja use-cases "MA71 - Introdução de limites de erro para as pesagens COI" e 
        /// "MA78 - Confirmação de COI face a erros normais de somatórios".
        /// </summary>
        public const float MAX_FISH_WEIGHT_DIFERENCE_ON_LAND_PERCENT = 10;

        public const int MAX_TIME_BETWEEN_COX_COE_PAIR_MIN = 30;
        #endregion

        #region Statics

        /// <summary>
        /// Operations manager instatiated flag
        /// </summary>
        private static bool mInitialized = false;

		/// <summary>
		/// List of saved trip operations
		/// </summary>
		private static List<StockOperation> mOperations = new List<StockOperation>();

        /// <summary>
        /// Espécies temporárias na quentão da viagem para desembarque nível 3 com quentão.
        /// </summary>
        private static List<Specie> mSpeciesOnBoardTemp;

        #endregion

        #region Properties

        /// <summary>
        /// Operations being made
        /// </summary>
        public static List<StockOperation> Operations
        {
            get { return mOperations; }

        }

        /// <summary>
        /// All fishing operations
        /// </summary>
        public static List<FishingOperation> FishingOperations
        {
            get
            {
                List<FishingOperation> fishingOperations = new List<FishingOperation>();

                foreach (StockOperation operation in mOperations)
                {
                    if (operation.Type == StockOperationType.Fishing)
                    {
                        fishingOperations.Add(operation as FishingOperation);
                    }
                }

                return fishingOperations;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Get operation data from DB
        /// </summary>
        /// <param name="operation"></param>
        /// <returns>Status flag</returns>
        private static bool GetOperationDataFromDB(int operationID, StockOperation operation)
        {
            if (!DataAccessManager.DataAccess.GetStockOperationData(operationID, operation))
            {
                return false;
            }

            // Get areas
            if (operation.RelevantArea != null)
            {
                if (operation.RelevantArea.HasFRO)
                {
                    BELNETEC.LORVORIX.Model.GIS.Area fro = AreasManager.Instance.GetArea(operation.RelevantArea.FROID, BELNETEC.LORVORIX.Model.GIS.AreaType.FRO);
                    if (fro != null)
                    {
                        operation.RelevantArea.FROCode = fro.Code;
                        operation.RelevantArea.FROName = fro.Name;
                    }
                }

                if (operation.RelevantArea.HasEffortZone)
                {
                    BELNETEC.LORVORIX.Model.GIS.Area area = AreasManager.Instance.GetArea(operation.RelevantArea.EffortZoneID, BELNETEC.LORVORIX.Model.GIS.AreaType.EffortZone);
                    if (area != null)
                    {
                        operation.RelevantArea.EffortZoneCode = area.Code;
                        operation.RelevantArea.EffortZoneName = area.Name;
                    }
                }

                if (operation.RelevantArea.HasStatisticalRectangle)
                {
                    BELNETEC.LORVORIX.Model.GIS.Area area = AreasManager.Instance.GetArea(operation.RelevantArea.StatisticalRectangleID, BELNETEC.LORVORIX.Model.GIS.AreaType.StatisticalRectangle);
                    if (area != null)
                    {
                        operation.RelevantArea.StatisticalRectangleCode = area.Code;
                        operation.RelevantArea.StatisticalRectangleName = area.Name;
                    }
                }

                if (operation.RelevantArea.HasEconomicalZone)
                {
                    BELNETEC.LORVORIX.Model.GIS.Area area = AreasManager.Instance.GetArea(operation.RelevantArea.EconomicalZoneID, BELNETEC.LORVORIX.Model.GIS.AreaType.EconomicZone);
                    if (area != null)
                    {
                        operation.RelevantArea.EconomicalZoneCode = area.Code;
                        operation.RelevantArea.EconomicalZoneName = area.Name;
                    }
                }
            }

            operation.Reports = ReportsManager.GetOperationReports(operation.ID);
            
            return true;
        }

        /// <summary>
        /// Insert or update operation species in db.
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        private static bool InsertOrUpdateOperationSpecies(StockOperation operation)
        {
            if (operation.Species != null)
            {
                // Species rows are saved before they are linked to the operation, because the link
                // uses their IDs.
                if (!DataAccessManager.DataAccess.InsertOrUpdateSpecies(operation.Species))
                {
                    return false;
                }

                if (!DataAccessManager.DataAccess.InsertStockOperationSpeciesIDs(operation.ID, operation.Species))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Insert operation to DB
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        private static bool InsertOperationToDB(StockOperation operation)
        {
            if (!Initialize())
            {
                return false;
            }

            // The creation time is always stamped in UTC at insert. Position is set only when a
            // GPS fix is available and otherwise keeps whatever the operation already held.
            operation.CreationLatLongTime.TimeUTC = System.DateTime.Now.ToUniversalTime();
            if (NavigationManager.Instance.CurrentGPSReport != null)
            {
                operation.CreationLatLongTime.LatitudeDegrees = NavigationManager.Instance.CurrentGPSReport.latitude;
                operation.CreationLatLongTime.LongitudeDegrees = NavigationManager.Instance.CurrentGPSReport.longitude;
            }

            if (!DataAccessManager.DataAccess.InsertStockOperation(operation))
            {
                return false;
            }

            if (!InsertOrUpdateOperationSpecies(operation))
            {
                return false;
            }

            // Audit entries identify the operation by its per-trip GUIID and its type text.
            AuditOperationManager.Insert(AuditOperationCode.LogBook_Entry_Create, "Nº" + operation.GUIID + " - " + operation.TypeAsString);

            return true;
        }

        /// <summary>
        /// Update operation in DB
        /// </summary>
        /// <param name="operation"></param>
        /// <returns>Status flag</returns>
        private static bool UpdateOperationInDB(StockOperation operation, AuditOperationCode operationCode)
        {
            if (!Initialize())
            {
                return false;
            }

            if (!DataAccessManager.DataAccess.UpdateStockOperation(operation))
            {
                return false;
            }

            if (!InsertOrUpdateOperationSpecies(operation))
            {
                return false;
            }

            // None skips the audit entry. Linking a sent report uses this so that it is not
            // logged as an edit.
            if (operationCode != AuditOperationCode.None)
            {
                AuditOperationManager.Insert(operationCode, "Nº" + operation.GUIID + " - " + operation.TypeAsString);
            }
            return true;
        }

        private static bool GetSpecieData(Specie specie)
        {
            // The FAO species is mandatory. Processing and gear are looked up only when present,
            // and any lookup that fails returns false.
            specie.FAOSpecie = FAOSpeciesMapper.Instance.Find(specie.FAOSpecie.ID);
            if (specie.FAOSpecie == null)
            {
                return false;
            }

            if (specie.FishProcessing != null)
            {
                specie.FishProcessing = FishProcessingManager.GetProcessing(specie.FishProcessing.ID);
                if (specie.FishProcessing == null)
                {
                    return false;
                }

            }
            if (specie.FAOGearType != null)
            {
                specie.FAOGearType = FishingGearManager.GetGearType(specie.FAOGearType.ID);
                if (specie.FAOGearType == null)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Public methods

        /// <summary>
		/// Initialize instance
		/// </summary>
		/// <returns>Status flag</returns>
		public static bool Initialize()
		{
			bool status = true;

			// Already initilialized
			if (mInitialized)
			{
				return true;
			}

			try
			{
                // This sets the correction window for all reports to 12 hours during
                // initialization.
                ReportDBData.MaxHoursToCorrectReports = 12;

                // Initialize statics
                if (!FishingGearManager.Initialize())
                {
                    status = false;
                }
                if (!FishProcessingManager.Initialize())
                {
                    status = false;
                }
                // Without a current trip there is nothing to load. Initialization then stops
                // before loading reports and before subscribing to the login event.
                if (!TripManager.Initialize())
                {
                    status = false;
                }
                else if (!TripManager.HasCurrentTrip())
				{
					mInitialized = true;
					return true;
				}

                ReportsManager.Initialize();

                // Load saved operations for current trip
                if (!LoadOperationsFromDB(TripManager.CurrentTrip.ID, out mOperations))
                {
                    status = false;
                }
                
                // Login handler
                BELNETEC.LORVORIX.Business.UserManager.UserLoginEvent += new EventHandler<UserManager.UserLoginEventArgs>(UserManager_UserLoginEvent);

				// The manager is marked initialized even when some step failed, so a later
				// Initialize call will not retry.
				mInitialized = true;
				return status;
			}
			catch (Exception ex)
			{
				Logger.WriteError(ex);
				return false;
			}
		}

		/// <summary>
		/// Load operations from DB
		/// </summary>
		/// <param name="tripID"></param>
		/// <param name="operations"></param>
		/// <returns>Status flag</returns>
		public static bool LoadOperationsFromDB(int tripID, out List<StockOperation> operations)
		{
			bool status = true;
			operations = new List<StockOperation>();
			List<int> operationIDs;
			List<int> operationTypes;

			if (!DataAccessManager.DataAccess.GetOperationsIDsAndTypes(tripID, out operationIDs, out operationTypes))
			{
				status = false;
			}

            // This loop runs even when reading the IDs failed, and the status is then reported as
            // false. An operation that fails to load is still checked and added.
            for (int i = 0; i < operationIDs.Count; i++)
            {
                StockOperation operation;
                if (!GetOperationFromDB((StockOperationType)operationTypes[i], operationIDs[i], out operation))
                {
                    status = false;
                }

                // Observer events and observer fishing activities are loaded only for an observer
                // user. Other operation types are loaded only for a non-observer user, so the two
                // users see disjoint sets.
                if (!(operation.Type == StockOperationType.Observer ||
                        operation.Type == StockOperationType.FishingActivityObserver) || UserManager.IsLoggedUserObserver)
                {
                    if (!UserManager.IsLoggedUserObserver || (operation.Type == StockOperationType.Observer ||
                        operation.Type == StockOperationType.FishingActivityObserver))
                    {
                        operations.Add(operation);
                    }
                }
            }

            return status;
        }

        public static bool GetOperationFromDB(StockOperationType operationType, int operationID, out StockOperation operation)
        {
            switch (operationType)
            {
                case StockOperationType.Fishing:
                    operation = new FishingOperation();
                    break;
                case StockOperationType.Discard:
                    operation = new DiscardOperation();
                    break;
                case StockOperationType.Landing:
                    operation = new LandingOperation();
                    break;
                case StockOperationType.Departure:
                    operation = new DepartureOperation();
                    break;
                case StockOperationType.TranshipmentFrom:
                    operation = new TranshipmentOperation(StockOperationType.TranshipmentFrom);
                    break;
                case StockOperationType.TranshipmentTo:
                    operation = new TranshipmentOperation(StockOperationType.TranshipmentTo);
                    break;
                case StockOperationType.EndOfFishing:
                    operation = new EndOfFishingOperation();
                    break;
                case StockOperationType.CatchOnEntry:
                    operation = new CatchOnEntryOperation();
                    break;
                case StockOperationType.CatchOnExit:
                    operation = new CatchOnExitOperation();
                    break;
                case StockOperationType.AreaCrossing:
                    operation = new AreaCrossingOperation();
                    break;
                case StockOperationType.TransZonalFishing:
                    operation = new TransZonalFishingOperation();
                    break;
                case StockOperationType.ControlPoint:
                    operation = new ControlPointOperation();
                    break;
                case StockOperationType.PriorNotificationOfReturn:
                    operation = new PriorNotificationOfReturnOperation();
                    break;
                case StockOperationType.ReturnToPort:
                    operation = new ReturnToPortOperation();
                    break;
                case StockOperationType.ActivityWithoutFishing:
                    operation = new ActivityWithoutFishingOperation();
                    break;
                case StockOperationType.FishingActivityObserver:
                    operation = new FishingActivityObserverOperation();
                    break;
                case StockOperationType.Observer:
                    operation = new ObserverOperation();
                    break;
                case StockOperationType.Relocation:
                    operation = new FishRelocationOperation();
                    break;
                case StockOperationType.PriorNotificationOfTransfer:
                    operation = new PriorNotificationOfTransferOperation();
                    break;
                case StockOperationType.MAR:
                    operation = new BELNETEC.LORVORIX.Model.Operations.MAROperation();
                    break;
                case BELNETEC.LORVORIX.Model.StockOperationType.Production:
                    operation = new BELNETEC.LORVORIX.Model.Operations.ProductionOperation();
                    break;
                default:
                    throw new NotImplementedException();
            }

            return GetOperationDataFromDB(operationID, operation);
        }

        /// <summary>
		/// Insert operation
		/// </summary>
		/// <param name="operation"></param>
		/// <param name="tripID"></param>
		/// <returns>Status flag</returns>
        public static bool InsertOperation(StockOperation operation, int tripID)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}

			// Get GUIID
			int operationGUIID;
			if (!DataAccessManager.DataAccess.GetLastStockOperationGUIID(tripID, out operationGUIID))
			{
				return false;
			}

			// The new GUIID is one above the highest one stored for the trip, so numbers run in
			// sequence within each trip.
			operation.GUIID = operationGUIID + 1;
            operation.TripID = tripID;

            // Insert operation in DB
            if (!InsertOperationToDB(operation))
            {
                return false;
            }

			// Add operation if current trip
			if (tripID == TripManager.CurrentTripID)
			{
				mOperations.Add(operation);
			}

            // Production operations do not raise the started-operation event.
            if (operation.Type != StockOperationType.Production)
            {
                // Notify
                EventsManager.OperationsEvents.RaiseStartedOperationEvent(operation);
            }
            
			return true;
		}

        /// <summary>
        /// Insert temporary operations
        /// </summary>
        /// <param name="operations"></param>
        public static void InsertTempOperations(List<StockOperation> operations)
        {
            if (operations == null)
            {
                throw new ArgumentNullException("operations");
            }

            if (!mInitialized)
            {
                throw new Exception("Operations manager not initialized");
            }

            mOperations.AddRange(operations);
        }


        /// <summary>
        /// Clear operations
        /// </summary>
        public static void ClearTempOperation()
        {
            if (!mInitialized)
            {
                throw new Exception("Operations manager not initialized");
            }

            mOperations.Clear();
        }

        /// <summary>
        /// Update operation
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="operationCode"></param>
        /// <returns></returns>
        public static bool UpdateOperation(StockOperation operation, AuditOperationCode operationCode)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}

            return UpdateOperationInDB(operation, operationCode);
		}

        /// <summary>
        /// Get fishing operation
        /// </summary>
        /// <param name="operationID"></param>
        /// <param name="fishingOperation"></param>
        /// <returns></returns>
        public static bool GetFishingOperation(int operationID, out FishingOperation fishingOperation)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}

			fishingOperation = null;

            StockOperation operation;
            if (!GetOperation(operationID, out operation))
			{
				return false;
			}

			fishingOperation = operation as FishingOperation;

			return true;
		}

		/// <summary>
		/// Get operation
		/// </summary>
		/// <param name="operationID"></param>
		/// <param name="operation"></param>
		/// <returns></returns>
		public static bool GetOperation(int operationID, out StockOperation operation)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}
			operation = null;
			foreach (StockOperation tmp in mOperations)
			{
				if (tmp.ID == operationID)
				{
					operation = tmp;
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// Handle report sent event
        /// </summary>
        /// <param name="operations"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        public static bool HandleReportSent(System.Collections.IList operations, ReportDBData report)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}

			// Add report to operation and update it
            foreach (StockOperation operation in operations)
			{
				// The report is added in memory before the update. If the update fails, earlier
				// operations in the list stay updated and the rest are not processed.
				if (operation.Reports == null)
				{
					operation.Reports = new List<ReportDBData>();
				}
				operation.Reports.Add(report);
				if (!UpdateOperation(operation, AuditOperationCode.None))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Get operations
		/// </summary>
		/// <param name="trip"></param>
		/// <param name="operationType">Operations type</param>
		/// <param name="startDate">Range start date</param>
		/// <param name="endDate">Range end date</param>
		/// <param name="includeOperationsDeleted">If set to true include all deleted operations</param>
		/// <param name="includeOperationsWithValidReport">If set to false exclude operations with valid report</param>
		/// <returns></returns>
		public static List<StockOperation> SearchOperations(Trip trip, StockOperationType operationType,
			DateTime startDate, DateTime endDate, bool includeOperationsDeleted, bool includeOperationsWithValidReport)
		{
			return SearchOperations(trip.ID, operationType, startDate, endDate, includeOperationsDeleted, includeOperationsWithValidReport);
		}

		/// <summary>
		/// Get operations
		/// </summary>
		/// <param name="tripID">Trip identifier</param>
		/// <param name="operationType">Operations type</param>
		/// <param name="startDate">Range start date</param>
		/// <param name="endDate">Range end date</param>
		/// <param name="includeOperationsDeleted">If set to true include all deleted operations</param>
		/// <param name="includeOperationsWithValidReport">If set to false exclude operations with valid report</param>
		/// <returns></returns>
		public static List<StockOperation> SearchOperations(int tripID, StockOperationType operationType, 
			DateTime startDate, DateTime endDate, bool includeOperationsDeleted, bool includeOperationsWithValidReport)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}

			List<StockOperation> ops;

			// The current trip is searched in memory. Any other trip is reloaded from the database
			// on each call, with the logged-in user's observer filter applied.
			if (tripID == TripManager.CurrentTripID)
			{
				ops = mOperations;
			}
			else
			{
				if (!LoadOperationsFromDB(tripID, out ops))
				{
					throw new Exception(string.Format(Resources.ErrorLoadingTripRegs, tripID));
				}
			}
			
			List<StockOperation> retOperations = new List<StockOperation>();

			foreach (StockOperation operation in ops)
			{
				// Unspecified matches every type except production, so production operations appear
				// only when they are asked for explicitly.
				if (((operationType == StockOperationType.Unspecified && operation.Type != StockOperationType.Production) ||
                    (operation.Type == operationType)) &&
					(operation.CreationLatLongTime.TimeUTC >= startDate &&
					 operation.CreationLatLongTime.TimeUTC <= endDate) &&
					(includeOperationsDeleted || operation.StateEnum != StockOperationStateEnum.Deleted) &&
					(includeOperationsWithValidReport || operation.NeedsToBeReported || operation.StateEnum == StockOperationStateEnum.Deleted || operation.StateEnum == StockOperationStateEnum.InProcess))
				{
					retOperations.Add(operation);
				}
			}
			return retOperations;
		}

        /// <summary>
        /// Get operations
        /// </summary>
        /// <param name="operationType">Operation type</param>
        /// <param name="withDeleted">Return deleted operations too</param>
        /// <param name="operations">Operations (return)</param>
        /// <returns>Always true</returns>
        public static bool GetOperations(StockOperationType operationType, bool withDeleted, out List<StockOperation> operations)
        {
            if (!mInitialized)
            {
                throw new Exception("Operations manager not initialized");
            }

            operations = mOperations.FindAll(x => {
                return (operationType == StockOperationType.Unspecified || operationType == x.Type) &&
                (withDeleted || !(x.StateEnum == StockOperationStateEnum.Deleted));
            });

            return true;
        }

        /// <summary>
        /// Retorna todas as operices do último DEP, se não tiver um DEP, retorna lista vazia.
        /// </summary>
        /// <param name="operationType">Operation type</param>
        /// <param name="withDeleted">Return deleted operations too</param>
        /// <param name="operations">Operations (return)</param>
        /// <returns>Always true</returns>
        public static bool GetOperationsFromLastDEP(StockOperationType operationType, bool withDeleted, out List<StockOperation> operations)
        {
            return GetOperationsFromLastOperationType(operationType, StockOperationType.Departure, withDeleted, out operations);
        }

        /// <summary>
        /// Retorna todas as operices do último operação equivalente a "lastOperationType", se não tiver uma operação dessa,
        /// retorna lista vazia.
        /// </summary>
        /// <param name="operationType">Operation type</param>
        /// <param name="withDeleted">Return deleted operations too</param>
        /// <param name="operations">Operations (return)</param>
        /// <returns>Always true</returns>
        public static bool GetOperationsFromLastOperationType(StockOperationType operationType, StockOperationType lastOperationType, bool withDeleted, out List<StockOperation>operations)
        {
            if (!mInitialized)
            {
                throw new Exception("Operations manager not initialized");
            }

            // The latest operation is taken by list position, not by activity date. Invalidated
            // ones are included.
            StockOperation dep = mOperations.FindLast(x => {
                return x.Type == lastOperationType;
            });
            
            operations = mOperations.FindAll(x => {
                // Only operations whose activity time is at or after the latest operation of
                // lastOperationType are returned. If there is no such operation, the list is
                // empty.
                if (dep != null && x.ActivityDateTimeUTC >= dep.ActivityDateTimeUTC && (operationType == StockOperationType.Unspecified || operationType == x.Type))
                {
                    return (withDeleted || !(x.StateEnum == StockOperationStateEnum.Deleted));
                }
                return false;
            });

            return true;
        }

        /// <summary>
        /// Get the first operation of a given type
        /// </summary>
        /// <returns></returns>
        public static StockOperation GetOperation(StockOperationType operationType)
        {
            if (!mInitialized)
            {
                throw new Exception("Operations manager not initialized");
            }

            foreach (StockOperation operation in mOperations)
            {
                if (operationType == operation.Type)
                    return operation;
            }

            return null;
        }

		/// <summary>
		/// Get the operation type of last operation by date
		/// </summary>
		/// <returns>Unspecified if no operations</returns>
		public static StockOperationType GetLastOperationTypeByActivityDate(int? tripID = null)
		{
			StockOperation scanLastOperation = GetLastOperationByActivityDate(tripID);

			return scanLastOperation == null ? StockOperationType.Unspecified : scanLastOperation.Type;
		}

		public static StockOperation GetLastOperationByActivityDate(int? tripID = null)
		{
			List<StockOperation> operations;
			if (!tripID.HasValue)
			{
				GetOperations(StockOperationType.Unspecified, false, out operations);
			}
			else
			{
				// Searching a trip other than the current one reloads it from the database.
				operations = SearchOperations(tripID.Value, StockOperationType.Unspecified, DateTime.MinValue, DateTime.MaxValue, false, true);
			}
			
			StockOperation lastOperation = null;
			if (operations != null)
			{
				foreach (StockOperation operation in operations)
				{
					// On a tie in activity time, the earliest operation in the list is kept.
					if (lastOperation == null || operation.ActivityDateTimeUTC > lastOperation.ActivityDateTimeUTC)
					{
						lastOperation = operation;
					}
				}
			}
			return lastOperation;
		}

        /// <summary>
        /// Returns null when there is no catch on exit. Otherwise it returns true if a valid catch
        /// on entry falls within the window.
        /// </summary>
        public static bool? AnyCOEAfterLastCOX()
        {
            if (!mInitialized)
            {
                throw new Exception("Operations manager not initialized");
            }

            StockOperation cox = mOperations?.FindLast(x => {
                return x.Type == StockOperationType.CatchOnExit;
            });

            if (cox == null)
            {
                return null;
            }

            List<StockOperation> coe = mOperations.FindAll(x => {
                // A catch on entry counts as following the last catch on exit if both its activity
                // time and its creation time are no more than MAX_TIME_BETWEEN_COX_COE_PAIR_MIN
                // (30) minutes earlier than those of that exit, or any time later.
                return x.ActivityDateTimeUTC >= cox.ActivityDateTimeUTC.AddMinutes(-MAX_TIME_BETWEEN_COX_COE_PAIR_MIN) && x.CreationLatLongTime?.TimeUTC >= cox.CreationLatLongTime?.TimeUTC.AddMinutes(-MAX_TIME_BETWEEN_COX_COE_PAIR_MIN) &&
                x.Type == StockOperationType.CatchOnEntry && x.StateEnum != StockOperationStateEnum.Deleted;
            });
            
            return coe.Count > 0;
        }

        /// <summary>
        /// Indicates if the trip has a operation of a certain type
        /// </summary>
        /// <returns></returns>
        public static bool HasValidOperation(StockOperationType operationType)
        {
            List<StockOperation> ops;
            // Only valid operations since the latest departure count.
            GetOperationsFromLastDEP(operationType, false, out ops);

            return ops != null && ops.Count > 0;
        }

		/// <summary>
		/// Respond to new trip event
		/// </summary>
		/// <returns>Status flag</returns>
		public static bool HandleBeginTrip()
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}
			// Starting a trip drops the in-memory operations but does not reset the temporary
			// on-board stock.
			mOperations = new List<StockOperation>();
			return true;
		}

		/// <summary>
		/// Get stock available for current trip. As from current date.
		/// </summary>
		/// <returns></returns>
		public static List<Protocol.Model.Specie> GetStock()
		{
			return GetStock(0);
		}
        /// <summary>
        /// Get stock available for current trip. As from current date.
        /// </summary>
        /// <param name="filterOnlyProductionOperations">set to true to filter operation.Type = StockOperationType.Production, if filterProduction = false everything but filterProduction  wil be filtered.false as default in all other call of get stock </param>
		/// <returns></returns>
		public static List<Protocol.Model.Specie> GetStock(bool ignoreBait, bool filterOnlyProductionOperations, bool ignoreOperationsWithoutReport = true)
        {
            return GetStockByTrip(TripManager.CurrentTripID, 0, 0, ignoreBait, filterOnlyProductionOperations, ignoreOperationsWithoutReport);
        }

        /// <summary>
        /// Get stock available for current trip. As from current date. 
        /// </summary>
        /// <returns></returns>
        public static List<Protocol.Model.Specie> GetStock(bool ignoreBait)
        {
            return GetStock(0, 0, ignoreBait);
        }

        /// <summary>
		/// Get stock available for current trip
		/// </summary>
		/// <param name="ignoreThisOperationID">When create/edit a operation it's backup stock exclude the StockOperation reported operations</param>
		/// <returns></returns>
		public static List<Protocol.Model.Specie> GetStock(int ignoreThisOperationID)
		{
			return GetStock(ignoreThisOperationID, 0);
		}

        public static StockOperation GetCurrentTripBeginDepartureOperation()
        {
            return GetTripBeginDepartureOperation(mOperations);
        }

        public static StockOperation GetTripBeginDepartureOperation(List<StockOperation> tripOperations)
        {
            // The first departure in list order is taken as the one that begins the trip.
            return tripOperations.Find(x =>
            {
                return x.Type == StockOperationType.Departure;
            });
        }

		/// <summary>
		/// Get stock to restore for supervisors 
		/// </summary>
		/// <param name="ignoreThisOperationID">When create/edit a operation it's backup stock exclude the StockOperation reported operations</param>
		/// <param name="removeQuantitiesFromThisOperationID">Backup stock as from past and removing edit StockOperation operations</param>
		/// <returns></returns>
		public static List<Protocol.Model.Specie> GetStock(int ignoreThisOperationID, int removeQuantitiesFromThisOperationID)
		{
			return GetStockByTrip(TripManager.CurrentTripID, ignoreThisOperationID, removeQuantitiesFromThisOperationID);
		}

		/// <summary>
		/// Get stock to restore for supervisors 
		/// </summary>
		/// <param name="ignoreThisOperationID">When create/edit a operation it's backup stock exclude the StockOperation reported operations</param>
		/// <param name="removeQuantitiesFromThisOperationID">Backup stock as from past and removing edit StockOperation operations</param>
		/// <returns></returns>
		public static List<Protocol.Model.Specie> GetStock(int ignoreThisOperationID, int removeQuantitiesFromThisOperationID, bool ignoreBait)
		{
			return GetStockByTrip(TripManager.CurrentTripID, ignoreThisOperationID, removeQuantitiesFromThisOperationID, ignoreBait, false);
		}

		/// <summary>
		/// Get stock by trip
		/// </summary>
		/// <param name="tripID"></param>
		/// <returns></returns>
		public static List<Protocol.Model.Specie> GetStockByTrip(int tripID)
		{
			return GetStockByTrip(tripID, 0, 0);
		}

		/// <summary>
        /// Get stock to restore for supervisors 
        /// </summary>
        /// <param name="tripID">Trip whose stock we want</param>
        /// <param name="ignoreThisOperationID">When create/edit a operation it's backup stock exclude the StockOperation reported operations</param>
        /// <param name="removeQuantitiesFromThisOperationID">Backup stock as from past and removing edit StockOperation operations</param>
        /// <returns></returns>
        public static List<Protocol.Model.Specie> GetStockByTrip(int tripID, int ignoreThisOperationID, int removeQuantitiesFromThisOperationID)
        {
            return GetStockByTrip(tripID, ignoreThisOperationID, removeQuantitiesFromThisOperationID, true, false, true);
        }

        /// <summary>
        /// Get stock to restore for supervisors 
        /// </summary>
        /// <param name="tripID">Trip whose stock we want</param>
        /// <param name="ignoreThisOperationID">When create/edit a operation it's backup stock exclude the StockOperation reported operations</param>
        /// <param name="removeQuantitiesFromThisOperationID">Backup stock as from past and removing edit StockOperation operations</param>
        /// <param name="filterOnlyProductionOperations">true to filter operation.Type = StockOperationType.Production, if filterProduction = false everything but filterProduction  wil be filtered.false as default in all other call of get stock</param>
        /// <returns></returns>
        public static List<Protocol.Model.Specie> GetStockByTrip(int tripID, int ignoreThisOperationID, 
			int removeQuantitiesFromThisOperationID, bool ignoreBait, bool filterOnlyProductionOperations = false, bool ignoreOperationsWithoutReport = true)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}
            // While SetStock has stored a temporary on-board list, that list overrides every stock
            // query whatever the trip or filters. Clones are returned so that callers cannot
            // change the stored list.
            if (mSpeciesOnBoardTemp != null)
            {
                List<Specie> speciesOnBoard = new List<Specie>();
                foreach (Specie specie in mSpeciesOnBoardTemp)
                {
                    speciesOnBoard.Add(specie.Clone() as Specie);
                }
                return speciesOnBoard;
            }
            
            List<StockOperation> operations;
            if (tripID == TripManager.CurrentTripID)
			{
				operations = mOperations;
			}
			else
			{
				if (!LoadOperationsFromDB(tripID, out operations))
				{
					throw new Exception("Error loading operations for trip nº" + tripID);
				}
			}

            // Unify catches to compute the stock according to production needs: description, area, gear and processing
			List<BELNETEC.LORVORIX.Protocol.Model.Specie> fishingSpecies = new List<BELNETEC.LORVORIX.Protocol.Model.Specie>();
			List<BELNETEC.LORVORIX.Protocol.Model.Specie> baitSpecies = new List<BELNETEC.LORVORIX.Protocol.Model.Specie>();
			foreach (StockOperation so in operations)
			{
				
				if (so.Species != null && so.StateEnum == StockOperationStateEnum.Finished)
				{
					// Stock is built from the trip's reported operations only. When an operation
					// is being edited, its ID can be passed both as the one to ignore and as the
					// one to remove. In that case it is still included so that its quantities can
					// be subtracted below.
					if (so.ID != ignoreThisOperationID || so.ID == removeQuantitiesFromThisOperationID)
					{
						// Production is counted either alone or not at all, never mixed with the
						// other operation types.
						if (filterOnlyProductionOperations)
						{
							if (!(so.Type == StockOperationType.Production))
							{
								continue;
							}
						}
						else
						{
							if (so.Type == StockOperationType.Production)
							{
								continue;
							}
						}

						// Production operations are counted even when they have no data or
						// correction report. Other operations need such a report unless
						// ignoreOperationsWithoutReport is false.
						if (!ignoreOperationsWithoutReport || filterOnlyProductionOperations || so.HasDataOrCorrectionReports)
						{
							foreach (Specie specie in so.Species)
							{
								if (specie.IsBait)
								{
									// Bait is kept apart from fish and never has its weight
									// converted or negated. Every bait entry is added as a
									// positive quantity.
									baitSpecies.Add(specie);
								}
								else
								{
									Specie tmpSpecie = specie.Clone() as Specie;

									tmpSpecie.MoveNetValuesToVessel();

									// Adjust specie weight according to production needs
									if (so.Type == StockOperationType.TranshipmentTo ||
										so.Type == StockOperationType.TranshipmentFrom ||
										so.Type == StockOperationType.Landing ||
                                        so.Type == StockOperationType.Relocation ||
										so.Type == StockOperationType.Production)
									{
										// Withdrawn, received and produced weights are stored as
										// processed weight. They are divided by the conversion
										// factor to get back to live weight before they are summed
										// with catches. For example, 150 kg with a factor of 1.5
										// becomes 100 kg. A factor of zero leaves the weight
										// unchanged to avoid dividing by zero.
										if (tmpSpecie.WeigthConversionFactor != 0)
										{
											tmpSpecie.WeightOfFishKg = (int)(Math.Round((double)tmpSpecie.WeightOfFishKg / (double)tmpSpecie.WeigthConversionFactor));
										}
									}

									// Add specie according to operation type
									if (so.Type == StockOperationType.Fishing)
									{
										fishingSpecies.Add(tmpSpecie);
									}
									else if (((so.Type == StockOperationType.TranshipmentFrom || so.Type == StockOperationType.Production) || (so.Type == StockOperationType.Departure && GetTripBeginDepartureOperation(operations) == so)) && so.ID != removeQuantitiesFromThisOperationID)
									{
										fishingSpecies.Add(tmpSpecie);
									}
									else if ((so.Type == StockOperationType.Discard ||
											  so.Type == StockOperationType.TranshipmentTo ||
											  so.Type == StockOperationType.Landing ||
                                              so.Type == StockOperationType.Relocation) ||
											  so.ID == removeQuantitiesFromThisOperationID)
									{
										tmpSpecie.MakeQuantitiesNegative();
										fishingSpecies.Add(tmpSpecie);
									}
								}
							}
						}
					}
				}
			}

			// Agrupar após concatenação das espécies para garantir o desconto das retiradas de pescado.
			List<SpecieGroup> specieGroupsFishing = SpecieGroup.CreateGroupsByFaoSpecieAreaGearAndProcessing(fishingSpecies);
			List<Specie> speciesFishing =SpecieGroup.ConvertToSpeciesMergingNegativeQuantities(specieGroupsFishing);

			if (!ignoreBait)
			{
				List<SpecieGroup> specieGroupsBait = SpecieGroup.CreateGroupsByFaoSpecieAreaGearAndProcessing(baitSpecies);
				baitSpecies = SpecieGroup.ConvertToSpeciesMergingNegativeQuantities(specieGroupsBait);
				// The merged bait groups are flagged as bait again before they are appended after
				// the fish.
				baitSpecies.ForEach(x => x.IsBait = true);
				speciesFishing.AddRange(baitSpecies);
			}
			
			return speciesFishing;
		}

		/// <summary>
		/// Adiciona stock a peste entrado para avaliar a validação do desembarque NV3.
		/// </summary>
		/// <param name="stock">Espécies de stock.</param>
		/// <param name="production">Espécies detidas na AD.</param>
		/// <returns></returns>
		public static List<Specie> PassWeightOfFishToProcessed(List<Specie> stock, List<Specie> production)
		{
			foreach (Specie stockSpecie in stock)
			{
				stockSpecie.TotalProcessed = 0;
				foreach (Specie prodSpecie in production)
				{
					if (stockSpecie.HasCompatibleProperties(prodSpecie, false, false, true))
					{
						// Production is converted back to the stock's weight basis by multiplying
						// by the conversion factor. For example, 40 kg with a factor of 2.5 gives
						// 100 kg processed. The total is reset first so that repeated calls do not
						// accumulate.
						stockSpecie.TotalProcessed += (int)Math.Round((double)prodSpecie.WeightOfFishTotalKg * (double)prodSpecie.WeigthConversionFactor);
					}
				}
			}

			return stock;
		}

		/// <summary>
		/// Adiciona peste vendido aperté rendimento do produto, incrementando as quantidades detidas do produto.
		/// </summary>
		/// <param name="stock"> Espécies de stock.</param>
		/// <param name="production">Espécies detidas na AD.</param>
		/// <returns></returns>
		public static List<Specie> MergeStockWithProduction(List<Specie> stock, List<Specie> production)
		{
			foreach (Specie stockSpecie in stock)
			{
				foreach (Specie prodSpecie in production)
				{
					// Every compatible production entry overwrites the conversion factor and
					// processing. When several match, the last one wins, while landed weight and
					// packing units add up.
					if (stockSpecie.HasCompatibleProperties(prodSpecie, false, false, true))
					{
						if(prodSpecie.FishProcessing != null)
						{
							// A processing ID of zero clears the processing. A null processing
							// leaves it as it was.
							if (prodSpecie.FishProcessing.ID != 0)
							{
								stockSpecie.FishProcessing = FishProcessingManager.GetProcessing(prodSpecie.FishProcessing.ID);
							}
							else
							{
								stockSpecie.FishProcessing =  null;
							}
						}
						stockSpecie.WeigthConversionFactor = prodSpecie.WeigthConversionFactor;
						stockSpecie.LandedOrTranshipedWeightKg += prodSpecie.WeightOfFishKg;
						stockSpecie.NumberOfPackingUnits += prodSpecie.NumberOfPackingUnits;
						
					}
				}
			}

			return stock;
		}

		public static void SetStock(List<Specie> species)
        {
			// The list is copied but the species objects are shared. Passing a list fixes the
			// stock for every later stock query.
			mSpeciesOnBoardTemp = species == null ? null : new List<Specie>(species);
        }

		/// <summary>
		/// Verify if specie is on board
		/// </summary>
		/// <param name="specie"></param>
		/// <returns></returns>
		public static bool IsSpecieOnBoard(Specie specie)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}
			return true;
		}

		/// <summary>
		/// Get operations GUUIDs for a report
		/// </summary>
		/// <param name="reportID"></param>
		/// <returns></returns>
		/// <exception cref="Exception"></exception>
		public static List<int> GetReportOperationsGUIIDs(int reportID)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}

			List<int> operationsGUIIDs;
			if (!DataAccessManager.DataAccess.GetReportOperationsGUIIDs(reportID, out operationsGUIIDs))
			{
				throw new Exception("Error getting report operations GUIIDs");
			}
			return operationsGUIIDs;
		}

		public static List<StockOperation> GetReportOperationsForCurrentTripOnly(int reportID)
		{
			if (!mInitialized)
			{
				throw new Exception("Operations manager not initialized");
			}

            List<StockOperation> operations = new List<StockOperation>();
			foreach (StockOperation operation in mOperations)
			{
				// Only operations held in memory for the current trip are searched.
				if (operation.ReportsIDs.Contains(reportID))
				{
					operations.Add(operation);
				}
			}

			return operations;
		}

		public static bool ReloadOperation(StockOperation operation)
		{
			return GetOperationDataFromDB(operation.ID, operation);
		}

		public static bool ReloadOperations()
		{
			// Without a current trip, nothing is reloaded and the call reports success.
			if (TripManager.HasCurrentTrip() && !LoadOperationsFromDB(TripManager.CurrentTrip.ID, out mOperations))
            {
                return false;
            }
            return true;
        }

        #region Private Methods

        /// <summary>
		/// Test quantity specie backup negative quantity specie.
		/// </summary>
		/// <param name="negativeQuantitySpecie"></param>
		/// <returns></returns>
		public static bool TestNegativeQuantityStock(out Specie negativeQuantitySpecie)
        {
            // True when more of a species was withdrawn (landed, discarded, transhipped...) than the stock held.
            negativeQuantitySpecie = GetStock().Find(x => x.HasAnyNegativeQuantity);
            return negativeQuantitySpecie != null;
        }
        

        /// <summary>
        /// Get Stock total quantity by specie, area, fishing method and processing at change of trip
        /// and set production on BP based on fishing gear declared on trip
        /// </summary>
        /// <returns></returns>
        public static List<Protocol.Model.Specie> GetStockToNewTrip()
        {
            List<Protocol.Model.Specie> stock = new List<Protocol.Model.Specie>();

            if (TripManager.Trips != null && TripManager.Trips.Count > 0)
            {
                // Obter última viagem não editada por supervisor
                Trip trip = TripManager.Trips[TripManager.Trips.Count - 1];

                // registos de operações da viagem
                List<StockOperation> operations;

                // Prior Notification of Return, about USB information about catches
                StockOperation priorNotificationOfReturn = null;


                // To making sure that a return was made to port, otherwise all the registers on the trip should be gathered.
                bool desembarqueFoiFeito = false;

                // Quando não foi feito o DES, Get stock is from stock of trip.
                if (LoadOperationsFromDB(trip.ID, out operations))
                {
                    // Percorrer de trás para frente as operações realizadas
                    operations.Reverse();


                    foreach (StockOperation operation in operations)
                    {
                        // Procurar DES
                        if (operation.Type == StockOperationType.Landing && operation.StateEnum != StockOperationStateEnum.Deleted)
                        {
                            desembarqueFoiFeito = true;
                        }

                        // Procurar NPR para subtrair as capturas e retiradas de pescado do total da viagem, caso DES tenha sido efectuado
                        if (operation.Type == StockOperationType.PriorNotificationOfReturn && operation.StateEnum != StockOperationStateEnum.Deleted)
                        {
                            priorNotificationOfReturn = operation;
                            break;
                        }
                    }
                }

                // If TripEnded and temporary QuantityRegister deleted the stock to the new trip is from preview trip
                // On BP is possible to change Fishing Method for next Trip, REVIEWS this funcionality!!!
                if (priorNotificationOfReturn != null && desembarqueFoiFeito)
                {
					// Aplicado o ajuste a partir das quantidades efectivamente desembarcadas, não viando os desembarques TRA.
					PriorNotificationOfReturnReport nprData = priorNotificationOfReturn.OperationData as PriorNotificationOfReturnReport;
                    if (nprData != null && nprData.SpeciesOnBoard != null)
                    {
                        foreach (Specie specie in nprData.SpeciesOnBoard)
                        {
                            // What was landed or transhipped is subtracted from the notified
                            // quantities. For example, 500 kg on board with 320 kg landed leaves
                            // 180 kg for the next trip. Species with nothing left are dropped.
                            // These species objects belong to the loaded notification and are
                            // changed in place.
                            specie.WeightOfFishKg -= specie.LandedOrTranshipedWeightKg;
                            specie.NumberOfFish -= specie.LandedOrTranshipedNumberOfFish;
                            specie.LandedOrTranshipedWeightKg = 0;
                            specie.LandedOrTranshipedNumberOfFish = 0;

                            if (specie.WeightOfFishKg > 0)
                            {
                                stock.Add(specie);
                            }
                        }                        
                    }
                }
                else
                {
                    // Caso não tenha sido feito o desembarque optar sempre pelas quantidades da viagem.
                    stock = GetStockByTrip(trip.ID);
                }

                // Limpar multiplas passagens de pescado já consumido
                stock.RemoveAll(x => x.WeightOfFishKg <= 0);
            }

            return stock;
        }

        #endregion

        #endregion

        #region Events handlers

        static void UserManager_UserLoginEvent(object sender, UserManager.UserLoginEventArgs e)
        {
            // Operations are reloaded only when users switch. The observer filter depends on who
            // is logged in.
            if (e.IsSwitchUser)
            {
                if (!ReloadOperations())
                {
                    throw new ApplicationException(Resources.ErrorReloadingOperations);
                }
            }
        }
        #endregion
    }
}
