#region

using System;
using System.Configuration;
using System.Data.Common;

#endregion

namespace BELNETEC.DataAccess
{
    /// <summary>
    /// Provides mechanism to use DBProvider based on required server(user or entities)
    /// </summary>
    public class DBConnectionsManager
    {
        #region Singleton Pattern

        private static DBConnectionsManager instance;

        /// <summary>
        /// Lazy creation here has no locking, so two threads reading it together may each construct
        /// an instance.
        /// </summary>
        public static DBConnectionsManager Insatance
        {
            get
            {
                if(instance==null)
                {
                    instance=new DBConnectionsManager();
                }
                return instance;
            }
        }

        protected DBConnectionsManager() {}


        #endregion

        /// <summary>
        /// Gets the user DB connection
        /// </summary>
        public DBProvider UserDBConn { get; private set; }

        /// <summary>
        /// Gets the entities DB connection
        /// </summary>
        public DBProvider EntitiesDBConn { get; private set; }

        /// <summary>
        /// Initializes the database connections.
        /// </summary>
        /// <param name="userDBConnSettings">The user DB conn settings.</param>
        /// <param name="entitiesDBConnSettings">The entities DB conn settings.</param>
        public void InitializeDBConnections(ConnectionStringSettings userDBConnSettings,
                                                     ConnectionStringSettings entitiesDBConnSettings)
        {
            // Entities are set up first; if that throws, UserDBConn keeps its previous value.
            EntitiesDBConn = InitDBConnection(entitiesDBConnSettings);
            UserDBConn = InitDBConnection(userDBConnSettings);
        }

        /// <summary>
        /// Initializes the database connection.
        /// </summary>
        /// <param name="connSettings">The conn settings.</param>
        public DBProvider InitDBConnection(ConnectionStringSettings connSettings)
        {
            DBProvider ret = new DBProvider();
            try
            {
                // This check sits inside the try, so a null argument also surfaces as
                // SettingConnectionException wrapping ArgumentNullException.
                if (connSettings == null)
                {
                    throw new ArgumentNullException("connSettings");
                }

                DbProviderFactory factory = DbProviderFactories.GetFactory(connSettings.ProviderName);
                ret.Connection = factory.CreateConnection();
                ret.DataAdapter = factory.CreateDataAdapter();
                ret.Connection.ConnectionString = connSettings.ConnectionString;
                // Opening here only proves the settings work; the finally block closes the
                // connection again, so callers receive a closed connection.
                ret.Connection.Open();

                return ret;
            }
            catch (Exception e)
            {
                // Any failure, from an unknown provider name to a refused open, is rethrown
                // wrapped in this one exception type.
                throw new SettingConnectionException(e);
            }
            finally
            {
                if (ret.Connection != null)
                {
                    ret.Connection.Close();
                }
            }
        }
    }
}
