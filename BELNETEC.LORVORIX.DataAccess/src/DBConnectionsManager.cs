/*
 * Keeps one lazily created manager holding two DBProvider objects, one for user data and one for
 * entities, built from configuration connection-string settings. Each provider gets a connection
 * and data adapter from the factory named by the settings' provider name, and its connection is
 * opened and closed once as a check.
 */
using System;
using System.Data.Common;

using BELNETEC.DataAccess;
using System.Configuration;

namespace BELNETEC.LORVORIX.DataAccess
{
    public class DBConnectionsManager
    {
        #region Properties and Fields

        private static DBConnectionsManager instance;

        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards; the
        /// protected constructor keeps outside code from creating others.
        /// </summary>
        public static DBConnectionsManager Insatance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DBConnectionsManager();
                }

                return instance;
            }
        }

        protected DBConnectionsManager() { }

        public DBProvider UserDBConn { get; private set; }
        public DBProvider EntitiesDBConn { get; private set; }

        #endregion Properties and Fields

        #region Public Methods


        public void InitializeDBConnections(ConnectionStringSettings userDBConnSettings, ConnectionStringSettings entitiesDBConnSettings)
        {
            //Monicap Connection
            EntitiesDBConn = this.InitDBConnection(entitiesDBConnSettings);
            // EntitiesDBConn is assigned first, so if this call fails it stays set while
            // UserDBConn keeps its earlier value.
            UserDBConn = this.InitDBConnection(userDBConnSettings);
        }

        #endregion Public Methods

        #region Other Methods

        public DBProvider InitDBConnection(ConnectionStringSettings connSettings)
        {
            DBProvider dbProvider = new DBProvider();

            try
            {
                if (connSettings == null)
                {
                    throw new ArgumentNullException("connSettings");
                }


                    DbProviderFactory dbFactory = DbProviderFactories.GetFactory(connSettings.ProviderName);

                    dbProvider.Connection = dbFactory.CreateConnection();
                    dbProvider.DataAdapter = dbFactory.CreateDataAdapter();

                    dbProvider.Connection.ConnectionString = connSettings.ConnectionString;
                    // The finally block closes the connection again, so the returned provider
                    // holds a closed connection whose connection string is already set.
                    dbProvider.Connection.Open();

                    return dbProvider;
                
            }
            catch (Exception ex)
            {
                // Every failure, including the null check above, reaches callers wrapped in
                // SettingConnectionException.
                throw new SettingConnectionException(ex);
            }
            finally
            {
                if (dbProvider.Connection != null)
                {
                    dbProvider.Connection.Close();
                }
            }


        }
        #endregion Other Methods
    }
}
