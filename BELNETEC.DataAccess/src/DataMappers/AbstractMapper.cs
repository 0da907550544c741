using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.DBConfigurator;

namespace BELNETEC.DataAccess.DataMappers
{
    /// <summary>
    /// Base class for all Data Mappers
    /// </summary>
    public abstract class AbstractMapper
    {
        #region Attributes

        /// <summary>
        /// Flag indicading if a transaction is currently open.
        /// </summary>
        protected static bool inTransaction = false;

        /// <summary>
        /// Global Data Base Connection
        /// </summary>
        protected static DbConnection globalDBConn = null;

        /// <summary>
        /// Global Data Base Data Adapter
        /// </summary>
        protected static DbDataAdapter globalDBDAdapter = null;

        /// <summary>
        /// Global transaction
        /// </summary>
        protected static DbTransaction globalTransaction = null;

        /// <summary>
        /// Objects inserted in the current transaction, with their mapper, dropped from its cache on rollback
        /// </summary>
        private static List<KeyValuePair<AbstractMapper, int>> insertedInTransaction = new List<KeyValuePair<AbstractMapper, int>>();

        /// <summary>
        /// general cache of objects
        /// </summary>
        protected Hashtable loadedMap;

        /// <summary>
        /// DB connection object used in AUTOMATIC operation mode
        /// </summary>
        private DbConnection dbConnection = null;

        /// <summary>
        /// DB data adapter object used in AUTOMATIC operation mode
        /// </summary>
        private DbDataAdapter dbDataAdapter = null;

        #endregion

        #region Lock Objects

        /// <summary>
        /// Lock Object for use in critical code
        /// </summary>
        protected static object lockObject = new object();

        #endregion

        #region Abstract Properties

        /// <summary>
        /// Name of the associated DB table
        /// </summary>
        protected abstract string TableName { get; }

        /// <summary>
        /// Name of the DB table columns
        /// </summary>
        protected abstract string[] TableColumnsNames { get; }

        /// <summary>
        /// Type of Domain object to handle
        /// </summary>
        protected abstract Type DomainObjectType { get; }

        /// <summary>
        /// Id generation operation mode flag
        /// </summary>
        public abstract bool AutoID { get; }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Loads a <see cref="DomainObject"/> from the database.
        /// </summary>
        /// <param name="id">The id (OID) for the object to load</param>
        /// <param name="dataReader">Data Reader object after a SELECT operation</param>
        /// <returns>The loaded <see cref="DomainObject"/></returns>
        protected abstract DomainObject DoLoad(long id, DbDataReader dataReader);

        /// <summary>
        /// Execute the code needed to insert/update the domain object in the database.
        /// It must also get the right SQL parameter collection for the operation.
        /// </summary>
        /// <param name="subject">Domain object to insert/update</param>
        /// <param name="dbParams">Array with Parameters</param>
        protected abstract void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams);

        #endregion

        #region Protected Methods

        /// <summary>
        /// Constructor
        /// </summary>
        protected AbstractMapper()
        {
            this.loadedMap = new Hashtable();
        }

        /// <summary>
        /// Defined the DBConnection properly
        /// </summary>
        public bool IsDBConnectionDefined
        {
            get { return DBConnection != null; }
        }

        /// <summary>
        /// Retrieves the DBConnection property but accounting for inTransaction mode
        /// </summary>
        protected DbConnection DBConnection
        {
            get
            {
                if (inTransaction)
                {
                    return globalDBConn;
                }

                return this.dbConnection;
            }
        }

        /// <summary>
        /// Retrieves the DBDataAdapter property but accounting for inTransaction mode
        /// </summary>
        protected DbDataAdapter DBDataAdapter
        {
            get
            {
                if (inTransaction)
                {
                    return globalDBDAdapter;
                }

                return this.dbDataAdapter;
            }
        }

        #endregion

        #region Protected Virtual Properties

        /// <summary>
        /// SQL Delete statement
        /// </summary>
        protected virtual string DeleteStatement
        {
            get
            {
                return "DELETE FROM [" + this.TableName + "] WHERE ID = @ID";
            }
        }

        /// <summary>
        /// SQL Load all statement
        /// </summary>
        protected virtual string LoadAllStatement
        {
            get
            {
                return "SELECT * FROM [" + this.TableName + "]";
            }
        }

        /// <summary>
        /// SQL Find statement
        /// </summary>
        protected virtual string FindStatement
        {
            get
            {
                return "SELECT * FROM [" + this.TableName + "] WHERE ID = @ID";
            }
        }

        /// <summary>
        /// SQL Insert statement
        /// </summary>
        protected virtual string InsertStatement
        {
            get
            {
                string sql = "INSERT INTO [" + this.TableName + "] VALUES (@ID,";

                foreach (string columnName in this.TableColumnsNames)
                {
                    sql += "@" + columnName + ",";
                }

                sql = sql.Remove(sql.Length - 1);
                sql += ")";

                return sql;
            }
        }

        /// <summary>
        /// SQL Update statement
        /// </summary>
        protected virtual string UpdateStatement
        {
            get
            {
                string sql = "UPDATE [" + this.TableName + "] SET ";

                foreach (string columnName in this.TableColumnsNames)
                {
                    sql += columnName + " = @" + columnName + ",";
                }

                sql = sql.Remove(sql.Length - 1, 1);
                sql += " WHERE ID = @ID";

                return sql;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Set SQL DB connection settings
        /// </summary>
        /// <param name="connSettings">DB connection settings info</param>
        public void SetDBConnectionSettings(ConnectionStringSettings connSettings)
        {
            //Lock semaphore
            lock (lockObject)
            {
                try
                {
                    if (connSettings == null)
                    {
                        throw new ArgumentNullException("connSettings");
                    }

                    DbProviderFactory dbFactory = DbProviderFactories.GetFactory(connSettings.ProviderName);
                    this.dbConnection = dbFactory.CreateConnection();
                    this.dbDataAdapter = dbFactory.CreateDataAdapter();
                    this.DBConnection.ConnectionString = connSettings.ConnectionString;
                    this.DBConnection.Open();
                }
                catch (Exception ex)
                {
                    throw new SettingConnectionException(ex);
                }
                finally
                {
                    this.DBConnection.Close();
                }
            } //Unlock semaphore
        }

        /// <summary>
        /// Inserts a <see cref="DomainObject"/> into the database
        /// </summary>
        /// <param name="subject">Domain object being inserted</param>
        /// <returns>The ID of the inserted object</returns>
        public virtual long Insert(DomainObject subject)
        {
            //Lock semaphore
            lock (lockObject)
            {
                // Validate subject
                if (subject == null)
                {
                    throw new ArgumentNullException("subject");
                }

                // Validate subject type
                if (subject.GetType() != this.DomainObjectType)
                {
                    throw new InvalidDomainObjectException();
                }

                if (this.DBConnection == null)
                {
                    throw new ConnectionSettingsNotSetException();
                }

                //Create command for use in finnaly
                DbCommand dbCommand = null;

                try
                {
                    if (this.AutoID)
                    {
                        // Get new id for the domain object
                        subject.ID = (int)FindNextDBID();
                    }

                    // Open Connection
                    if (!inTransaction)
                    {
                        this.DBConnection.Open();
                    }

                    // Create command
                    dbCommand = this.DBConnection.CreateCommand();

                    // Configure command
                    if (inTransaction)
                    {
                        dbCommand.Transaction = globalTransaction;
                    }
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = this.InsertStatement;

                    // Create the ID parameter
                    DbParameter param = dbCommand.CreateParameter();
                    param.ParameterName = "@ID";
                    param.Value = subject.ID;
                    param.DbType = DbType.Int32;
                    dbCommand.Parameters.Add(param);

                    // Load Parameters array
                    DBParameter[] dbParams;
                    this.DoInsertOrUpdate(subject, out dbParams);

                    // Add parameters
                    foreach (DBParameter currDBParam in dbParams)
                    {
                        param = dbCommand.CreateParameter();
                        param.ParameterName = currDBParam.Name;

                        if (currDBParam.Value == null)
                        {
                            param.Value = DBNull.Value;
                        }
                        else
                        {
                            param.Value = currDBParam.Value;
                        }

                        param.DbType = currDBParam.Type;

                        dbCommand.Parameters.Add(param);
                    }

                    // Execute command
                    int rowsAffected = dbCommand.ExecuteNonQuery();

                    // The the result is < or <> then 1, throw an exception
                    if (rowsAffected != 1)
                    {
                        // Throw an exception
                        throw new NoRowsAffectedException(subject);
                    }

                    // Add the subject object to the loaded map
                    this.loadedMap.Add(subject.ID, subject);
                    if (inTransaction)
                    {
                        insertedInTransaction.Add(new KeyValuePair<AbstractMapper, int>(this, subject.ID));
                    }

                    // Reset the added flag
                    subject.DomainObjectState.Added = false;

                    return subject.ID;
                }
                catch (Exception ex)
                {
                    throw new DBInsertException(ex, TableName, dbCommand);
                }
                finally
                {
                    // Close connection if it is not in a transaction
                    if (!inTransaction)
                    {
                        this.DBConnection.Close();
                    }
                }
            } //Unlock semaphore
        }

        /// <summary>
        /// Updates a <see cref="DomainObject"/> in the database
        /// </summary>
        /// <param name="subject">Domain object being updated</param>
        public virtual void Update(DomainObject subject)
        {
            //Lock semaphore
            lock (lockObject)
            {
                // Validate subject
                if (subject == null)
                {
                    throw new ArgumentNullException("subject");
                }

                // Validate subject type
                if (subject.GetType() != this.DomainObjectType)
                {
                    throw new InvalidDomainObjectException();
                }

                if (this.DBConnection == null)
                {
                    throw new ConnectionSettingsNotSetException();
                }

                //Create command for use in finnaly
                DbCommand dbCommand = null;

                try
                {
                    // Open Connection
                    if (!inTransaction)
                    {
                        this.DBConnection.Open();
                    }

                    // Create command
                    dbCommand = this.DBConnection.CreateCommand();

                    // Configure command
                    if (inTransaction)
                    {
                        dbCommand.Transaction = globalTransaction;
                    }
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = this.UpdateStatement;

                    // Load Parameters array
                    DBParameter[] dbParams;
                    this.DoInsertOrUpdate(subject, out dbParams);

                    // Add parameters
                    foreach (DBParameter currDBParam in dbParams)
                    {
                        DbParameter param = dbCommand.CreateParameter();
                        param.ParameterName = currDBParam.Name;

                        if (currDBParam.Value == null)
                        {
                            param.Value = DBNull.Value;
                        }
                        else
                        {
                            param.Value = currDBParam.Value;
                        }

                        param.DbType = currDBParam.Type;

                        dbCommand.Parameters.Add(param);
                    }

                    // Create the ID parameter
                    DbParameter param2 = dbCommand.CreateParameter();
                    param2.ParameterName = "@ID";
                    param2.Value = subject.ID;
                    param2.DbType = DbType.Int32;
                    dbCommand.Parameters.Add(param2);

                    // Execute command
                    int rowsAffected = dbCommand.ExecuteNonQuery();

                    // The the result is < or <> then 1, throw an exception
                    if (rowsAffected != 1)
                    {
                        // Throw an exception
                        throw new NoRowsAffectedException(subject);
                    }

                    // Update cache if the objec is cached
                    DomainObject obj = (DomainObject)this.loadedMap[subject.ID];
                    if (obj != null && obj != subject)
                    {
                        obj.CopyFrom(subject);
                    }

                    // Reset the updated flag
                    subject.DomainObjectState.Updated = false;
                }
                catch (Exception ex)
                {
                    throw new DBUpdateException(ex, TableName, dbCommand);
                }
                finally
                {
                    // Close connection if it is not in a transaction
                    if (!inTransaction)
                    {
                        this.DBConnection.Close();
                    }
                }
            } //Unlock semaphore
        }

        /// <summary>
        /// Deletes a <see cref="DomainObject"/> from the database
        /// </summary>
        /// <param name="id">ID of <see cref="DomainObject"/> being deleted</param>
        public void Delete(int id)
        {
            //Lock semaphore
            lock (lockObject)
            {
                if (this.DBConnection == null)
                {
                    throw new ConnectionSettingsNotSetException();
                }

                //Create command for use in finnaly
                DbCommand dbCommand = null;

                try
                {
                    // Open Connection
                    if (!inTransaction)
                    {
                        this.DBConnection.Open();
                    }

                    // Create command
                    dbCommand = this.DBConnection.CreateCommand();

                    // Configure command
                    if (inTransaction)
                    {
                        dbCommand.Transaction = globalTransaction;
                    }
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = this.DeleteStatement;

                    // Create parameter
                    DbParameter param = dbCommand.CreateParameter();
                    param.ParameterName = "@ID";
                    param.Value = id;
                    param.DbType = DbType.Int32;
                    dbCommand.Parameters.Add(param);

                    // Execute command
                    int rowsAffected = dbCommand.ExecuteNonQuery();

                    // The the result is < or <> then 1, throw an exception
                    if (rowsAffected != 1)
                    {
                        // Throw an exception
                        throw new NoRowsAffectedException(id);
                    }

                    // Remove subject object from loaded map
                    this.loadedMap.Remove(id);
                }
                catch (Exception ex)
                {
                    throw new DBDeleteException(ex, TableName, dbCommand);
                }
                finally
                {
                    // Close connection if it is not in a transaction
                    if (!inTransaction)
                    {
                        this.DBConnection.Close();
                    }
                }
            } //Unlock semaphore
        }

        /// <summary>
        /// Deletes a <see cref="DomainObject"/> from the database
        /// </summary>
        /// <param name="subject">Domain object being deleted</param>
        public void Delete(DomainObject subject)
        {
            // Validate subject
            if (subject == null)
            {
                throw new ArgumentNullException("subject");
            }

            // Validate subject type
            if (subject.GetType() != this.DomainObjectType)
            {
                throw new InvalidDomainObjectException();
            }

            if (this.DBConnection == null)
            {
                throw new ConnectionSettingsNotSetException();
            }

            // Delete
            this.Delete(subject.ID);
        }

        #endregion

        #region Find Methods

        /// <summary>
        /// Search a domain object with a specific ID.
        /// This method first searches for the object in the Loaded Map collection, if is not
        /// available, it loads the object from the database
        /// </summary>
        /// <param name="id">Domain object ID to find</param>
        /// <returns>Searched domain object</returns>
        protected DomainObject AbstractFind(long id)
        {
            //Lock semaphore
            lock (lockObject)
            {
                if (this.DBConnection == null)
                {
                    throw new ConnectionSettingsNotSetException();
                }

                DomainObject subject = (DomainObject)loadedMap[(int)id];

                // If object was found in the cache, return it
                if (subject != null)
                {
                    return subject;
                }

                DbDataReader dataReader = null;
                DbCommand dbCommand = null;
                try
                {
                    // Open Connection
                    if (!inTransaction)
                    {
                        this.DBConnection.Open();
                    }

                    // Create command
                    dbCommand = this.DBConnection.CreateCommand();

                    // Configure command
                    if (inTransaction)
                    {
                        dbCommand.Transaction = globalTransaction;
                    }
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = this.FindStatement;

                    // Create parameter
                    DbParameter parameter = dbCommand.CreateParameter();
                    parameter.ParameterName = "@ID";
                    parameter.Value = id;
                    parameter.DbType = DbType.Int32;
                    dbCommand.Parameters.Add(parameter);

                    // Execute query
                    dataReader = dbCommand.ExecuteReader();

                    // If there is no result the Data Reader is empty
                    if (!dataReader.Read())
                    {
                        return null;
                    }

                    // Load domain objects from data reader
                    subject = this.Load(dataReader);
                }

                catch (Exception ex)
                {
                    throw new DBFindException(ex, TableName, dbCommand);
                }
                finally
                {
                    // Allways close data reader
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }

                    // Close connection if it is not in a transaction
                    if (!inTransaction)
                    {
                        this.DBConnection.Close();
                    }
                }

                return subject;

            } //Unlock semaphore
        }

        #endregion

        #region LoadAll and Load Methods

        /// <summary>
        /// Load all the available domain objects
        /// </summary>
        /// <returns>List of domain objects to load</returns>
        protected List<DomainObject> AbstractLoadAll()
        {
            //Lock semaphore
            lock (lockObject)
            {
                if (this.DBConnection == null)
                {
                    throw new ConnectionSettingsNotSetException();
                }

                //Create auxiliary collection
                List<DomainObject> result = new List<DomainObject>();

                DbDataReader dataReader = null;
                DbCommand dbCommand = null;
                try
                {
                    // Open Connection
                    if (!inTransaction)
                    {
                        this.DBConnection.Open();
                    }

                    // Create command
                    dbCommand = this.DBConnection.CreateCommand();

                    // Configure command
                    if (inTransaction)
                    {
                        dbCommand.Transaction = globalTransaction;
                    }
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = this.LoadAllStatement;

                    // Execute reader
                    dataReader = dbCommand.ExecuteReader();

                    // While there is something to load
                    while (dataReader.Read())
                    {
                        // Call abstract method to map different object's properties
                        DomainObject obj = this.Load(dataReader);
                        if (obj != null)
                        {
                            result.Add(obj);
                        }
                    }
                }

                catch (Exception ex)
                {
                    throw new DBFindException(ex, TableName, dbCommand);
                }
                finally
                {
                    // Allways close data reader
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }

                    // Close connection if it is not in a transaction
                    if (!inTransaction)
                    {
                        this.DBConnection.Close();
                    }
                }

                return result;
            } //Unlock semaphore
        }

        /// <summary>
        /// Load the domain object represented in the current Data Reader
        /// </summary>
        /// <param name="dataReader">Data Reader</param>
        /// <returns>Domain object loaded</returns>
        protected DomainObject Load(DbDataReader dataReader)
        {
            //Lock semaphore
            lock (lockObject)
            {
                int id = dataReader.GetInt32(0);

                if (this.loadedMap.ContainsKey(id))
                {
                    return (DomainObject)loadedMap[id];
                }

                DomainObject subject = DoLoad(id, dataReader);

                if (subject == null)
                {
                    return null;
                }

                // Set ID
                subject.ID = id;

                // Add subject to the cache
                this.loadedMap.Add(id, subject);

                return subject;
            } //Unlock semaphore
        }

        #endregion

        #region Generic SQL Methods

        /// <summary>
        /// SQL Execute DB query - Useful for SQL SELECT statements
        /// and generic Domain Objects List return
        /// </summary>
        /// <param name="sql">SQL statement to execute</param>
        /// <param name="dbParams">SQL parameters</param>
        /// <returns>List of domain objects</returns>
        protected List<DomainObject> SQLExecuteQuery(string sql, DBParameter[] dbParams)
        {
            //Lock semaphore
            lock (lockObject)
            {
                if (sql == null)
                {
                    throw new ArgumentNullException("sql");
                }

                if (this.DBConnection == null)
                {
                    throw new ConnectionSettingsNotSetException();
                }

                // Create command for use in finnaly
                DbCommand dbCommand = null;

                try
                {
                    // Open Connection
                    if (!inTransaction)
                    {
                        this.DBConnection.Open();
                    }

                    // Create command
                    dbCommand = this.DBConnection.CreateCommand();

                    // Configure command
                    if (inTransaction)
                    {
                        dbCommand.Transaction = globalTransaction;
                    }
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = sql;

                    // Add parameters
                    if (dbParams != null)
                    {
                        foreach (DBParameter currDBParam in dbParams)
                        {
                            DbParameter param = dbCommand.CreateParameter();
                            param.ParameterName = currDBParam.Name;
                            param.Value = currDBParam.Value ?? DBNull.Value;
                            param.DbType = currDBParam.Type;

                            dbCommand.Parameters.Add(param);
                        }
                    }

                    // Create object to return
                    List<DomainObject> qResult = new List<DomainObject>();

                    // Execute command
                    using (DbDataReader dataReader = dbCommand.ExecuteReader())
                    {
                        // Load results
                        while (dataReader.Read())
                        {
                            qResult.Add(this.Load(dataReader));
                        }
                    }

                    return qResult;
                }
                catch (Exception ex)
                {
                    throw new DBFindException(ex, TableName, dbCommand);
                }
                finally
                {
                    // Close connection if it is not in a transaction
                    if (!inTransaction)
                    {
                        this.DBConnection.Close();
                    }
                }
            } //Unlock semaphore
        }

        /// <summary>
        /// SQL Execute DB query - Useful for SQL SELECT statements
        /// and return a DataTable object
        /// </summary>
        /// <param name="sql">SQL statement to execute</param>
        /// <param name="dbParams">SQL parameters</param>
        /// <returns>List of domain objects</returns>
        protected DataTable SQLExecuteQueryDT(string sql, DBParameter[] dbParams)
        {
            //Lock semaphore
            lock (lockObject)
            {
                if (sql == null)
                {
                    throw new ArgumentNullException("sql");
                }

                if (this.DBConnection == null)
                {
                    throw new ConnectionSettingsNotSetException();
                }

                // Create command for use in finnaly
                DbCommand dbCommand = null;

                try
                {
                    // Open Connection
                    if (!inTransaction)
                    {
                        this.DBConnection.Open();
                    }

                    // Create command
                    dbCommand = this.DBConnection.CreateCommand();

                    // Configure command
                    if (inTransaction)
                    {
                        dbCommand.Transaction = globalTransaction;
                    }
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = sql;

                    // Add parameters
                    if (dbParams != null)
                    {
                        foreach (DBParameter currDBParam in dbParams)
                        {
                            DbParameter param = dbCommand.CreateParameter();
                            param.ParameterName = currDBParam.Name;
                            param.Value = currDBParam.Value;
                            param.DbType = currDBParam.Type;

                            dbCommand.Parameters.Add(param);
                        }
                    }

                    // Create object to return
                    DataTable qResult = new DataTable();

                    // Set the select command
                    this.DBDataAdapter.SelectCommand = dbCommand;

                    // Execute command
                    this.DBDataAdapter.Fill(qResult);

                    return qResult;
                }
                catch (Exception ex)
                {
                    throw new DBFindException(ex, "<unknow table>", dbCommand);
                }
                finally
                {
                    // Close connection if it is not in a transaction
                    if (!inTransaction)
                    {
                        this.DBConnection.Close();
                    }
                }
            } //Unlock semaphore
        }

        /// <summary>
        /// SQL Execute DB query - Useful for INSERT, UPDATE and DELETE SQL statements
        /// </summary>
        /// <param name="sql">SQL statement to execute</param>
        /// <param name="dbParams">SQL parameters</param>
        /// <returns>Number of rows affected by the SQL statement</returns>
        protected int SQLExecuteNonQuery(string sql, DBParameter[] dbParams)
        {
            //Lock semaphore
            lock (lockObject)
            {
                if (sql == null)
                {
                    throw new ArgumentNullException("sql");
                }

                if (this.DBConnection == null)
                {
                    throw new ConnectionSettingsNotSetException();
                }

                // Create command for use in finnaly
                DbCommand dbCommand = null;

                try
                {
                    // Open Connection
                    if (!inTransaction)
                    {
                        this.DBConnection.Open();
                    }

                    // Create command
                    dbCommand = this.DBConnection.CreateCommand();

                    // Configure command
                    if (inTransaction)
                    {
                        dbCommand.Transaction = globalTransaction;
                    }
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.CommandText = sql;

                    // Add parameters
                    if (dbParams != null)
                    {
                        foreach (DBParameter currDBParam in dbParams)
                        {
                            DbParameter param = dbCommand.CreateParameter();
                            param.ParameterName = currDBParam.Name;
                            param.Value = currDBParam.Value;
                            param.DbType = currDBParam.Type;

                            dbCommand.Parameters.Add(param);
                        }
                    }

                    // Execute command
                    return dbCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw new DBExecutNonQueryException(ex, TableName, dbCommand);
                }
                finally
                {
                    // Close connection if it is not in a transaction
                    if (!inTransaction)
                    {
                        this.DBConnection.Close();
                    }
                }

            } //Unlock semaphore
        }

        #endregion

        #region Transactions

        /// <summary>
        ///  Open a new database transaction.
        /// </summary>
        /// <param name="dbProvider">Current DB Connection settings</param>
        /// <exception cref="DBTransactionException">A DBTransactionException is thrown if there is already an active transaction</exception>
        public static void BeginTransaction(DBProvider dbProvider)
        {
            if (dbProvider == null)
            {
                throw new ArgumentNullException("dbProvider");
            }

            // Throw exception if there is already an active transaction
            if (inTransaction)
            {
                throw new DBTransactionException("There is already an active transaction.");
            }

            // Lock semaphore
            lock (lockObject)
            {
                // Set Global Connection
                globalDBConn = dbProvider.Connection;
                globalDBDAdapter = dbProvider.DataAdapter;

                // Open Connection
                globalDBConn.Open();

                // Create transaction
                globalTransaction = globalDBConn.BeginTransaction();
                insertedInTransaction.Clear();

                // Set flag to active
                inTransaction = true;
            } // Unlock semaphore
        }

        /// <summary>
        /// Commit the current database transaction.
        /// </summary>
        /// <exception cref="DBTransactionException">A DBTransactionException is thrown if there no action transactions</exception>
        public static void CommitTransaction()
        {
            if (!inTransaction)
            {
                throw new DBTransactionException("There is no active transaction. Call first BeginTransaction.");
            }

            // Lock semaphore
            lock (lockObject)
            {
                try
                {
                    globalTransaction.Commit();
                }
                finally
                {
                    // Close connection
                    globalDBConn.Close();

                    // Set flag to inactive
                    inTransaction = false;
                }
            } // Unlock semaphore
        }

        /// <summary>
        /// Roll back the current database transaction.
        /// </summary>
        /// <exception cref="DBTransactionException">A DBTransactionException is thrown if there no action transactions</exception>
        public static void RollbackTransaction()
        {
            if (!inTransaction)
            {
                throw new DBTransactionException("There is no active transaction. Call first BeginTransaction.");
            }

            // Lock semaphore
            lock (lockObject)
            {
                try
                {
                    globalTransaction.Rollback();
                }
                finally
                {
                    // Drop the rolled back inserts from their mappers' caches
                    foreach (KeyValuePair<AbstractMapper, int> inserted in insertedInTransaction)
                    {
                        inserted.Key.loadedMap.Remove(inserted.Value);
                    }

                    // Close connection
                    globalDBConn.Close();

                    // Set flag to inactive
                    inTransaction = false;
                }
            } // Unlock semaphore
        }

        #endregion

        #region Util Functions

        /// <summary>
        /// Convert a <see cref="DbType"/> to a .NET <see cref="Type"/>
        /// </summary>
        /// <param name="dbType">DB type to convert</param>
        /// <returns>corresponding .NET type</returns>
        protected static Type ConvertToType(DbType dbType)
        {
            Type resType = typeof(DBNull);

            switch (dbType)
            {
                case DbType.String:
                    resType = typeof(String);
                    break;
                case DbType.UInt64:
                    resType = typeof(UInt64);
                    break;
                case DbType.Int64:
                    resType = typeof(Int64);
                    break;
                case DbType.Int32:
                    resType = typeof(Int32);
                    break;
                case DbType.UInt32:
                    resType = typeof(UInt32);
                    break;
                case DbType.Single:
                    resType = typeof(Single);
                    break;
                case DbType.Date:
                    resType = typeof(DateTime);
                    break;
                case DbType.DateTime:
                    resType = typeof(DateTime);
                    break;
                case DbType.Time:
                    resType = typeof(DateTime);
                    break;
                case DbType.StringFixedLength:
                    resType = typeof(String);
                    break;
                case DbType.UInt16:
                    resType = typeof(UInt16);
                    break;
                case DbType.Int16:
                    resType = typeof(Int16);
                    break;
                case DbType.SByte:
                    resType = typeof(Byte);
                    break;
                case DbType.Object:
                    resType = typeof(Object);
                    break;
                case DbType.AnsiString:
                    resType = typeof(String);
                    break;
                case DbType.AnsiStringFixedLength:
                    resType = typeof(String);
                    break;
                case DbType.VarNumeric:
                    resType = typeof(Decimal);
                    break;
                case DbType.Currency:
                    resType = typeof(Double);
                    break;
                case DbType.Binary:
                    resType = typeof(Byte[]);
                    break;
                case DbType.Decimal:
                    resType = typeof(Decimal);
                    break;
                case DbType.Double:
                    resType = typeof(Double);
                    break;
                case DbType.Guid:
                    resType = typeof(Guid);
                    break;
                case DbType.Boolean:
                    resType = typeof(Boolean);
                    break;
                default:
                    throw new ApplicationException("Error converting DB type to .NET type (missing correspondence for DB type: " + dbType.ToString() + ").");
            }

            return resType;
        }

        /// <summary>
        /// Convert a .NET <see cref="Type"/> to a <see cref="DbType"/>
        /// </summary>
        /// <param name="type">.NET Type to convert</param>
        /// <returns>corresponding DB type</returns>
        protected static DbType ConvertToDbType(Type type)
        {
            if (type == typeof(String))
            {
                return DbType.String;
            }
            if (type == typeof(UInt64))
            {
                return DbType.UInt64;
            }
            if (type == typeof(UInt32))
            {
                return DbType.UInt32;
            }
            if (type == typeof(UInt16))
            {
                return DbType.UInt16;
            }
            if (type == typeof(Int16))
            {
                return DbType.Int16;
            }
            if (type == typeof(Int32))
            {
                return DbType.Int32;
            }
            if (type == typeof(Int64))
            {
                return DbType.Int64;
            }
            if (type == typeof(Single))
            {
                return DbType.Single;
            }
            if (type == typeof(DateTime))
            {
                return DbType.DateTime;
            }
            if (type == typeof(TimeSpan))
            {
                return DbType.DateTimeOffset;
            }
            if (type == typeof(Byte))
            {
                return DbType.SByte;
            }
            if (type == typeof(Object))
            {
                return DbType.Object;
            }
            if (type == typeof(Decimal))
            {
                return DbType.Decimal;
            }
            if (type == typeof(Double))
            {
                return DbType.Double;
            }
            if (type == typeof(Byte[]))
            {
                return DbType.Binary;
            }
            if (type == typeof(Guid))
            {
                return DbType.Guid;
            }
            if (type == typeof(Boolean))
            {
                return DbType.Boolean;
            }

            throw new ApplicationException("Error converting .NET type to DB type (missing correspondence for .NET type: " + type.ToString() + ").");
        }

        /// <summary>
        /// Serialize the given object to an array of bytes, using a <see cref="BinaryFormatter"/>
        /// </summary>
        /// <param name="objectToSerialize">object to be serialized</param>
        /// <returns>array of bytes that represents the serialized object</returns>
        public byte[] SerializeObject(Object objectToSerialize)
        {
            MemoryStream stream = new MemoryStream();
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, objectToSerialize);

            return stream.ToArray();
        }

        /// <summary>
        /// Deserialize an array of bytes into an object
        /// </summary>
        /// <param name="serializedData">array of byte that represens an serialized object</param>
        /// <returns>deserialized object</returns>
        public object DeserializeObject(byte[] serializedData)
        {
            MemoryStream stream = new MemoryStream(serializedData, false);
            IFormatter formatter = new BinaryFormatter();
            
            return formatter.Deserialize(stream);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Find Next ID for this Data Mapper's table
        /// </summary>
        /// <returns>Next entry ID</returns>
        private long FindNextDBID()
        {
            if (this.DBConnection == null)
            {
                throw new ConnectionSettingsNotSetException();
            }

            try
            {
                // Open Connection
                if (!inTransaction)
                {
                    this.DBConnection.Open();
                }

                // Create command
                DbCommand dbCommand = this.DBConnection.CreateCommand();

                // Configure command
                if (inTransaction)
                {
                    dbCommand.Transaction = globalTransaction;
                }
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = "SELECT MAX(ID) FROM " + this.TableName;

                // Execute scalar (entry 0)
                string result = dbCommand.ExecuteScalar().ToString();

                long dbResult;

                if (string.IsNullOrEmpty(result))
                {
                    dbResult = 1;
                }
                else
                {
                    dbResult = Convert.ToInt64(result);
                }

                // Return the DB id
                return dbResult + 1;
            }
            catch (Exception ex)
            {
                throw new DBGettingNewAutoID(ex, TableName);
            }
            finally
            {
                // Close connection if it is not in a transaction
                if (!inTransaction)
                {
                    this.DBConnection.Close();
                }
            }
        }

        #endregion

        #region Static Factory Method

        /// <summary>
        /// Returns a new Data Mapper object, if exists one, which deals 
        /// with the handling of the speified Domain Object
        /// </summary>
        /// <param name="domainObjectType">Domain Object type</param>
        /// <returns>a Data Mapper object</returns>
        public static AbstractMapper GetMapperForDomainObjectType(Type domainObjectType)
        {
            // Validate argument
            if (domainObjectType == null)
            {
                throw new ArgumentNullException("domainObjectType");
            }

            // Get all types from the assembly
            Type[] types = Assembly.GetExecutingAssembly().GetTypes();

            //For each type in assembly
            foreach (Type t in types)
            {
                // Validate Data Mapper
                if (t.Namespace == typeof(AbstractMapper).Namespace)
                {
                    if (t.IsSubclassOf(typeof(AbstractMapper)))
                    {
                        PropertyInfo pInfo = t.GetProperty("Instance");

                        if (pInfo != null)
                        {
                            AbstractMapper mapper = (AbstractMapper)pInfo.GetValue(null, null);

                            // Validate type
                            if (mapper != null && mapper.DomainObjectType == domainObjectType)
                            {
                                return mapper;
                            }
                        }
                    }
                }
            }

            return null;
        }

        #endregion
    }

    /// <summary>
    /// DB command parameter
    /// </summary>
    public struct DBParameter
    {
        #region Fields
        public string Name;
        public object Value;
        public DbType Type;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">DB parameter name</param>
        /// <param name="value">DB parameter value</param>
        /// <param name="type">DB parameter type</param>
        public DBParameter(string name, object value, DbType type)
        {
            this.Name = name;
            this.Value = value;
            this.Type = type;
        }
        #endregion
    }
}
