/*
 * Holds one process-wide data access object and connects each listed data mapper to the database
 * it reads. CreateDataAccess builds that object from the two folder paths and lets it copy and
 * initialise the databases. It then checks whether the entity database file can be written and
 * builds connection settings named UserDB and EntitiesDB from the object's connection strings.
 * SetDBConnectionForDataMappers gives both settings to the connections manager, then gives each
 * mapper singleton either the user settings or the entities settings. Until CreateDataAccess has
 * run, DataAccess returns null and IsDataAccessCreated returns false.
 */
using System.Configuration;
using BELNETEC.LORVORIX.DataAccess;
using BELNETEC.LORVORIX.DataAccess.DataMappers;

namespace BELNETEC.LORVORIX.Business
{
    public static class DataAccessManager
    {
        /// <summary>
        /// Static state shared by every caller; each call to CreateDataAccess replaces this
        /// instance and sets every listed mapper's connection settings again.
        /// </summary>
        static BELNETEC.LORVORIX.DataAccess.DataAccess dataAccess;

        /// <summary>
        /// Lets callers test for setup without reading DataAccess, which is null until
        /// CreateDataAccess assigns the field.
        /// </summary>
        public static bool IsDataAccessCreated
        {
            get
            {
                if (dataAccess == null) return false;
                return true;
            }
        }

        /// <summary>
        /// Gets the data access instance
        /// </summary>
        public static BELNETEC.LORVORIX.DataAccess.DataAccess DataAccess
        {
            get
            {
                // Nothing is created lazily here: callers get null until CreateDataAccess has run.
                return dataAccess;
            }
        }

        /// <summary>
        /// Inits the data acces class
        /// </summary>
        /// <param name="dBsOriginalFolderPath"></param>
        /// <param name="dBsFolderPath"></param>
        /// <returns></returns>
        public static BELNETEC.LORVORIX.DataAccess.DataAccess CreateDataAccess(string dBsOriginalFolderPath, string dBsFolderPath, bool forceEntDBCopy, out bool dbFilesWithoutWritePermissions, out bool needUserDBRecovery)
        {
            // Forwards an empty vessel ID to the full overload, and both out values come straight
            // from it.
            return CreateDataAccess(dBsOriginalFolderPath, dBsFolderPath, forceEntDBCopy, "", out dbFilesWithoutWritePermissions, out needUserDBRecovery);
        }

        /// <summary>
        /// Inits the data acces class
        /// </summary>
        /// <param name="dBsOriginalFolderPath"></param>
        /// <param name="dBsFolderPath"></param>
        /// <returns></returns>
        public static BELNETEC.LORVORIX.DataAccess.DataAccess CreateDataAccess(string dBsOriginalFolderPath, string dBsFolderPath, bool forceEntDBCopy, string vesselID, out bool dbFilesWithoutWritePermissions, out bool needUserDBRecovery)
        {

            // The field is set first, then InitAndCopyDBs receives forceEntDBCopy and fills
            // needUserDBRecovery, which is passed back to the caller unchanged.
            dataAccess = new BELNETEC.LORVORIX.DataAccess.DataAccess(dBsOriginalFolderPath, dBsFolderPath, vesselID);
            dataAccess.InitAndCopyDBs(forceEntDBCopy, out needUserDBRecovery);

            // Only the entity database file is checked, and the result is negated, so true means
            // CheckFileWriteAttribute reported that file as not writable.
            dbFilesWithoutWritePermissions = !dataAccess.CheckFileWriteAttribute(BELNETEC.LORVORIX.DataAccess.DataAccess.Database.Entity);

            //Create database connections
            ConnectionStringSettings userDBConn = new ConnectionStringSettings("UserDB", dataAccess.UserDBConnectionString, dataAccess.DBsConnectionProviderString);
            // Both settings share one provider string and differ only in their name and connection
            // string.
            ConnectionStringSettings entitiesDBConn = new ConnectionStringSettings("EntitiesDB", dataAccess.EntitiesDBConnectionString, dataAccess.DBsConnectionProviderString);

            //Set dbconnection for all mappers
            SetDBConnectionForDataMappers(userDBConn, entitiesDBConn);

            // This is the same object now held in the static field, so callers can use either the
            // return value or the DataAccess property.
            return dataAccess;
        }

        /// <summary>
        /// Init database connections
        /// </summary>
        private static void SetDBConnectionForDataMappers(ConnectionStringSettings userDBConnSettings, ConnectionStringSettings entitiesDBConnSettings)
        {
            // The connections manager receives both settings before any mapper is configured.
            DBConnectionsManager.Insatance.InitializeDBConnections(userDBConnSettings, entitiesDBConnSettings);

            //Init User Database Connections
            UserEventMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);
            OperationEventMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);
            UserMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);

            //Init Entities Database Connections
            AreaFROMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaEconomicZoneMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaEffortZoneMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaStatisticalRectangleMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaPortMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaCountryMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaOtherMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaDelimitationMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaPointsMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaReportPeriodesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            AreaColorMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            ReportDestinationEntityMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            ReportDestinationEntityGroupsMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            FAOVesselTypesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            FAOGearTypesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            GearTrawlTypesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            GearProblemTypesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            FAOSpeciesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            TargetSpecieTypesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            // MostUsedSpeciesMapper sits among the reference-data mappers but is given the user
            // database settings.
            MostUsedSpeciesMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);
            VesselActivitiesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            ReportSenderTypesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            ReturnToPortReasonsMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            NORStockSpecificationsMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            ControlPointsMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            FishFreshnessCategoriesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            FishPreservationStatesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            FishPresentationTypesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            FishPackagingTypesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            FishConversionFactorsMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            BasicFishProcessingTypesMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            DiscardReasonsMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            CCIReportResponseErrorsMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);

            //Mobile messaging
            OutboxMessageMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);
            // The outbox and chat message mappers both read from the user database.
            ChatTextMessageMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);

            // Report export and report data mappers are also bound to the user database.
            ReportExportOperationMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);
            ReportDBDataMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);

            //Settings
            ApplicationSettingsMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
            // Application settings come from the entities database, while user settings come from
            // the user database.
            UserSettingsMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);

            // The audit operation mapper uses the user database settings.
            AuditOperationMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);


            //RouteBIN
            MyRoutePointsMapper.Instance.SetDBConnectionSettings(userDBConnSettings, true);
            // MyRoutePointsMapper uses the user database and MARStateTypeMapper uses the entities
            // database; any mapper added to this method has to be given one of the two settings
            // objects.
            MARStateTypeMapper.Instance.SetDBConnectionSettings(entitiesDBConnSettings, true);
        }
    }
}
