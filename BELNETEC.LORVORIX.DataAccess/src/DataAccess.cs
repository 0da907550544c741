/*
 * Manages two Jet/Access database files, a per-vessel user database and a shared entities
 * database, and runs the SQL that stores and reads trips, stock operations, species, gear, fish
 * processing and report records. The constructor builds the versioned file paths and connection
 * strings. InitAndCopyDBs then copies template files into place, and TryCopyPreviousDBUserData can
 * refill a new user file from the newest older one. Every command runs on one of two long-lived
 * OleDbConnection objects, which are opened and closed through a reference count so that nested
 * helpers reuse a connection that is already open. Most read and write methods catch and log their
 * own errors and report failure as false, null, zero, an empty or partial list, or a default
 * string instead of throwing. Static helpers turn lists into separator-joined strings and back,
 * and objects into byte arrays for the binary column.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.OleDb;
using System.Collections;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

using BELNETEC.Mobile;
using MonicapCommunicationLibrary;


namespace BELNETEC.LORVORIX.DataAccess
{
    /// <summary>
    /// An instance is tied to the two file paths fixed in its constructor. Nothing in the class
    /// changes those paths afterwards, so working on other files needs a new instance. The two
    /// connection objects and their open counters are per-instance state that every query method
    /// shares.
    /// </summary>
    public class DataAccess
    {
        #region :: Classes internas..

        /// <summary>
        /// Event data for RecoverLastUserDBDataProgressChanged. It carries the text of each
        /// recovery step, such as the start message, one per-table result line built in CopyTable,
        /// a retry-pass notice, or the final Finished message.
        /// </summary>
        public class RecoverLastUserDBDataProgressArgs : EventArgs
        { 
            public string StateDescription
            {
                get;
                set;
            }

            public RecoverLastUserDBDataProgressArgs(string state)
            {
                this.StateDescription = state;
            }

        }

        #endregion

        #region :: Propriedades..

        /// <summary>
        /// Folder that holds the versioned working copies of both databases. InitAndCopyDBs creates
        /// it when absent. The setter is protected, and the file paths are built from it once in
        /// the constructor, so changing it later does not move those paths.
        /// </summary>
        public string DBsFolderPath { get; protected set; }

        /// <summary>
        /// Folder that holds the unversioned template files database_user.mdb and database_ent.mdb.
        /// InitAndCopyDBs copies from here into DBsFolderPath when a working file is missing or a
        /// copy is forced.
        /// </summary>
        private string DBsOriginalFolderPath  { get; set; }

        /// <summary>
        /// Returns the ADO.NET invariant name of the OLE DB data provider, which matches the OleDb
        /// classes this class uses for every connection and command.
        /// </summary>
        public string DBsConnectionProviderString
        {
            get
            {
                return "System.Data.OleDb";
            }
        }

        /// <summary>
        /// Full connection string built once in the constructor: provider, the versioned entities
        /// file path, user and password. It does not change for the lifetime of the instance.
        /// </summary>
        public string EntitiesDBConnectionString
        {
            get
            {
                return entitiesConnectionString;
            }
        }

        /// <summary>
        /// Same layout as the entities string, but with the user file path, which may also carry
        /// the vessel suffix.
        /// </summary>
        public string UserDBConnectionString
        {
            get
            {
                return userConnectionString;
            }
        }

        /// <summary>
        /// Versioned path of the entities file. With the current constant it has the form
        /// &lt;folder&gt;\database_ent_v007.mdb, with no vessel suffix, so all vessels using one
        /// folder share it.
        /// </summary>
        public string EntitiesDBFilePath
        {
            get
            {
                return this.entitiesDBFilePath;
            }
        }

        /// <summary>
        /// Versioned path of the user file, for example &lt;folder&gt;\database_user_v010.mdb, or
        /// &lt;folder&gt;\database_user_vesselX_v010.mdb when a vessel ID X was given.
        /// </summary>
        public string UserDBFilePath
        {
            get
            {
                return userDBFilePath;
            }
        }
        #endregion

        #region :: Variaveis..

        /// <summary>
        /// Database password appended to both connection strings and also passed in the
        /// external-database reference inside CopyTable. Because of that, an older user file can be
        /// read during recovery only if it uses the same password.
        /// </summary>
        private const string DBsPass = "DB_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Instance field whose initializer reads the static ConnectionProvider when each object is
        /// constructed. Assigning ConnectionProvider therefore affects only instances created
        /// afterwards. The constructor appends the file path and the permissions part to it.
        /// </summary>
        private string ConnectionString = "Provider=" + ConnectionProvider + ";Data Source=";
        /// <summary>
        /// Appended after the file path. It selects the Admin user and supplies the database
        /// password that the Jet provider needs to open the files.
        /// </summary>
        private const string PermissionsConnectionString = ";User ID=Admin;Jet OLEDB:Database Password=" + DBsPass;
        /// <summary>
        /// Public and writable. A caller can set another Jet-compatible provider name before
        /// creating instances, and ConnectionString picks it up at construction time.
        /// </summary>
        public static string ConnectionProvider = "Microsoft.Jet.OLEDB.4.0";

        /// <summary>
        /// Part of the user file name: 10 gives the suffix _v010. Raising it makes the constructor
        /// point at a new file name. InitAndCopyDBs then finds no file, copies a fresh template,
        /// and IsPossibleToRecoverUserDB picks the highest lower-numbered file as the recovery
        /// source.
        /// </summary>
        public const int DB_USER_STRUCTURE_VERSION = 10;
        /// <summary>
        /// Part of the entities file name, giving _v007. Entity files are never recovered from
        /// older versions, so a new number only leads to a fresh copy of the template.
        /// </summary>
        public const int DB_ENTITIES_STRUCTURE_VERSION = 7;

        /// <summary>
        /// Base names and extension shared by the template files, the versioned working copies, and
        /// the search pattern built in IsPossibleToRecoverUserDB. Changing them affects all three
        /// places at once.
        /// </summary>
        private const string UserDBName = "database_user";
        private const string EntitiesDBName = "database_ent";
        private const string DBsExt = ".mdb";
        
        private string userConnectionString;
        private string entitiesConnectionString;

        private string userDBFilePath;
        private string entitiesDBFilePath;

        /// <summary>
        /// Created once in the constructor and reused by every query. They are opened and closed
        /// only through OpenConnection and CloseConnection, except for the direct Close calls in
        /// the finalizer.
        /// </summary>
        private OleDbConnection userConnection;
        private OleDbConnection entitiesConnection;

        /// <summary>
        /// Open counts for the user and the entities connection. The physical connection opens only
        /// when its count is zero or below, and closes when the count drops back to zero. That lets
        /// a method that holds the connection call helpers that open and close it again.
        /// </summary>
        private int opened_connections1 = 0;
        private int opened_connections2 = 0;

        /// <summary>
        /// Raised when TryCopyPreviousDBUserData begins copying. It fires only when an older user
        /// file was found; otherwise none of the three recovery events is raised.
        /// </summary>
        public event EventHandler RecoverLastUserDBDataStarted;

        /// <summary>
        /// Raised from a finally block, so listeners see it after every copy attempt that got
        /// started, whether or not the attempt threw.
        /// </summary>
        public event EventHandler RecoverLastUserDBDataEnded;

        /// <summary>
        /// Raised once per status line: the start message, each table result, each retry-pass
        /// notice, and the final Finished message.
        /// </summary>
        public event EventHandler<RecoverLastUserDBDataProgressArgs> RecoverLastUserDBDataProgressChanged;

        /// <summary>
        /// Either empty or the cleaned _vessel suffix built in the constructor. It goes into the
        /// user file name and into the recovery search pattern, so user files of different vessels
        /// in one folder stay apart.
        /// </summary>
        private string vesselID = "";

        /// <summary>
        /// Selects the connection. Every branch in this class tests only for User, so any other
        /// value, including an out-of-range cast, acts as Entity.
        /// </summary>
        public enum Database { User = 0, Entity = 1 };

        /// <summary>
        /// Default separator for the list conversion helpers. Lists are stored in text columns as
        /// items that are each followed by this character.
        /// </summary>
        public const char STRINGLIST_SEPARATOR_CHAR = ';';
        

        #endregion

        #region :: Construtores..


        /// <summary>
        /// Same as the three-argument constructor with an empty vessel ID. The user file name then
        /// has no vessel suffix.
        /// </summary>
        public DataAccess(string dBsOriginalFolderPath, string dBsFolderPath)
            : this(dBsOriginalFolderPath, dBsFolderPath, "")
        {

        }

        /// <summary>
        /// Only builds paths, connection strings and unopened connection objects. It touches no
        /// files, so the folders may not exist yet when it runs.
        /// </summary>
        public DataAccess(string dBsOriginalFolderPath, string dBsFolderPath, string vesselID)
        {
            this.DBsOriginalFolderPath = dBsOriginalFolderPath;
            this.DBsFolderPath = dBsFolderPath;

            // Cleans the vessel ID into a suffix that is safe in a file name. For the input Sea
            // Star/1, the slash is removed as an invalid file name character and the space becomes
            // an underscore, giving _vesselSea_Star1. An empty or null ID skips this block and
            // leaves the suffix empty.
            if (!string.IsNullOrEmpty(vesselID))
            {
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    vesselID = vesselID.Replace(c.ToString(),"");
                }
                vesselID = string.Format("_vessel{0}", vesselID.Replace(" ", "_"));
            }

            this.vesselID = vesselID;
             
            //Nota: Os Ficheiros da base de dados possuem no final um número (versão), que é incrementado 
            //      sempre que haja alterações à estrutura das bases de dados.
            this.userDBFilePath = this.DBsFolderPath + "\\" + DataAccess.UserDBName;
            this.entitiesDBFilePath = this.DBsFolderPath + "\\" + DataAccess.EntitiesDBName;

            // Only the user path gets the vessel suffix, and it goes before the version. Example
            // with vessel Sea Star/1: the user file becomes
            // <folder>\database_user_vesselSea_Star1_v010.mdb, while the entities file stays
            // <folder>\database_ent_v007.mdb.
            this.userDBFilePath += vesselID;

            this.userDBFilePath += DataAccess.GetDataBaseUserStructureVersionAsString();
            this.entitiesDBFilePath += DataAccess.GetDataBaseEntitiesStructureVersionAsString();

            this.userDBFilePath += DataAccess.DBsExt;
            this.entitiesDBFilePath += DataAccess.DBsExt;

            // Resulting layout: Provider=<provider>;Data Source=<path>;User ID=Admin;Jet
            // OLEDB:Database Password=<password>. The path is pasted in as is, so it may contain
            // no semicolon.
            this.userConnectionString = ConnectionString 
                                        + this.userDBFilePath
                                        + DataAccess.PermissionsConnectionString;

            this.entitiesConnectionString = ConnectionString 
                                            + this.entitiesDBFilePath
                                            + DataAccess.PermissionsConnectionString;


            // The connections are created closed. OpenConnection opens them on first use, so
            // building an instance does not need the files to exist.
            this.userConnection = new OleDbConnection(this.userConnectionString);
            this.entitiesConnection = new OleDbConnection(this.entitiesConnectionString);    
        }

        #endregion
        
        #region :: FDestrutores..

        /// <summary>
        /// Finalizer that closes both connections if the object is collected while they are still
        /// open. Errors are logged rather than rethrown, because an exception that escapes a
        /// finalizer ends the process.
        /// </summary>
        ~DataAccess()
        {
            try
            {
                
                if (this.userConnection != null)
                {
                    this.userConnection.Close();
                }
                
                if (this.entitiesConnection != null)
                {
                    this.entitiesConnection.Close();
                }
                
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
            }
        }

        #endregion

        #region :: Métodos Públicos..

        /// <summary>
        /// Prepares the working files before any query runs. needUserDBRecovery comes back true
        /// only when the user file was missing, has just been copied from the template, and an
        /// older-version user file with the same vessel suffix is in the folder. The caller then
        /// decides whether to call TryCopyPreviousDBUserData.
        /// </summary>
        public void InitAndCopyDBs(bool forceEntDBCopy, out bool needUserDBRecovery)
        {
            needUserDBRecovery = false;

            //Verifica se a pasta das bases de dados já existe para o caso de ser a directoria padrão
            //e não personalizada
            if (!Directory.Exists(DBsFolderPath))
            {
                // Creates the folder, including any missing parent folders, so that the copies
                // below have a destination.
                Directory.CreateDirectory(DBsFolderPath);
            }

            // Template paths carry neither a version nor a vessel suffix, so one template serves
            // every structure version and every vessel.
            string userDBPath = this.DBsOriginalFolderPath
                                + "\\"
                                + DataAccess.UserDBName
                                + DataAccess.DBsExt;

            string entitiesDBPath = this.DBsOriginalFolderPath
                                    + "\\"
                                    + DataAccess.EntitiesDBName
                                    + DataAccess.DBsExt;

            // An existing user file is never overwritten, so user data survives restarts. This
            // copy does not overwrite, so it throws if a file with that name appears between the
            // check and the copy.
            if (!File.Exists(this.userDBFilePath))
            {
                File.Copy(userDBPath, this.userDBFilePath);
                // Resets the attributes of the new copy to Normal, which clears a read-only flag
                // carried over from the template, since Jet must be able to write to the file.
                File.SetAttributes(this.userDBFilePath, FileAttributes.Normal);
                // Recovery is checked only for a file created just now, so an existing user
                // database is never refilled from an older one.
                if (IsPossibleToRecoverUserDB())
                {
                    needUserDBRecovery = true;
                }
            }

            // The entities file is replaced when absent or when the caller forces it. Unlike the
            // user copy, this copy is allowed to overwrite.
            if ((!File.Exists(this.entitiesDBFilePath)) || forceEntDBCopy)
            {
                File.Copy(entitiesDBPath, this.entitiesDBFilePath, true);
                File.SetAttributes(this.entitiesDBFilePath, FileAttributes.Normal);
            }
        }

        /// <summary>
        /// Counted open. Example: a method opens the user connection (count 0, physical open, count
        /// 1), then calls ExecuteQuery, which opens again (count 2, no physical open) and closes
        /// (count 1); the method's own close brings the count to 0 and closes the physical
        /// connection. When Open throws, the error is logged and written to the console and the
        /// count is not raised. The caller's next command then fails on the closed connection and
        /// goes to its own catch.
        /// </summary>
        private void OpenConnection(Database db)
        {
            try
            {
                if (db == Database.User)
                {
                    if (this.opened_connections1 <= 0)
                    {
                        this.userConnection.Open();
                        // A negative count is reset before this open is counted, so earlier extra
                        // closes cannot leave the count below one after a successful open.
                        this.opened_connections1 = 0;
                    }
                    this.opened_connections1++;
                }
                else
                {
                    if (this.opened_connections2 <= 0)
                    {
                        this.entitiesConnection.Open();
                        this.opened_connections2 = 0;
                    }
                    this.opened_connections2++;
                }
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Counterpart of OpenConnection. When the count reaches zero or below after decrementing,
        /// the physical connection closes and the count is clamped to zero. Extra closes on an
        /// error path therefore leave the count at zero instead of negative.
        /// </summary>
        private void CloseConnection(Database db)
        {
            if (db == Database.User)
            {
                this.opened_connections1--;
                if (this.opened_connections1 <= 0)
                {
                    this.opened_connections1 = 0;
                    this.userConnection.Close();
                }
            }
            else
            {
                this.opened_connections2--;
                if (this.opened_connections2 <= 0)
                {
                    this.opened_connections2 = 0;
                    this.entitiesConnection.Close();
                }
            }
        }

        public bool BackupDataBase(Database db)
        {
            return true;
        }

        /// <summary>
        /// Restores a database file by copying its .bak file over it. The backup path is the
        /// connection's DataSource with the literal file name database_user.mdb or database_ent.mdb
        /// replaced by the .bak form. Returns false, after logging, when the copy throws; the copy
        /// overwrites the target.
        /// </summary>
        public bool RecoverDataBase(Database db)
        {
            string datapath;
            string backuppath;

            if (db == Database.User)
            {
                datapath = this.userConnection.DataSource;
                backuppath = datapath.Replace("database_user.mdb", "database_user.bak");
            }
            else
            {
                datapath = this.entitiesConnection.DataSource;
                backuppath = datapath.Replace("database_ent.mdb", "database_ent.bak");
            }

            try
            {
                File.Copy(backuppath, datapath, true);
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Reports whether the database file can be written. The attribute test compares for
        /// equality, so it rejects a file only when ReadOnly is its sole attribute; other
        /// combinations fall through to the probe. The probe opens the file for writing and closes
        /// it at once. Any exception, such as a missing or locked file, is logged and gives false.
        /// </summary>
        public bool CheckFileWriteAttribute(Database db)
        {
            try
            {
                FileInfo info;

                if (db == Database.User)
                {
                    info = new FileInfo(this.userConnection.DataSource);
                }
                else
                {
                    info = new FileInfo(this.entitiesConnection.DataSource);
                }

                if (info.Attributes == FileAttributes.ReadOnly)
                {
                    return false;
                }

                FileStream stream;

                if (db == Database.User)
                {
                    stream = File.OpenWrite(this.userConnection.DataSource);
                }
                else
                {
                    stream = File.OpenWrite(this.entitiesConnection.DataSource);
                }

                stream.Close();

                return true;
            }
            catch(Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Checks that the entities database opens and answers a query. It returns true only when
        /// the AreaColor table has at least one row; an empty table, a missing table or any other
        /// error gives false.
        /// </summary>
        public bool TestDataBase()
        {
            bool success = false;

            try
            {
                String query = "SELECT * FROM AreaColor";
                OleDbCommand comm = new OleDbCommand(query);
                comm.Connection = this.entitiesConnection;
                OpenConnection(Database.Entity);
                OleDbDataReader reader = comm.ExecuteReader();


                if (reader.HasRows)
                {
                    success = true;
                }
                else
                {
                    success = false;
                }

                reader.Close();
                CloseConnection(Database.Entity);
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                CloseConnection(Database.Entity);
                return false;
            }




            return success;
        }

        /// <summary>
        /// Overload for callers that need only the yes-or-no answer. It discards the path and
        /// version of the file that was found.
        /// </summary>
        private bool IsPossibleToRecoverUserDB()
        {
            string lastVer;
            int lastVerVal;
            return IsPossibleToRecoverUserDB(out lastVer, out lastVerVal);
        }

        /// <summary>
        /// Finds the newest older user database for this vessel suffix. Files in DBsFolderPath that
        /// match *database_user*&lt;suffix&gt;*.mdb are parsed with StringToVersion, and the
        /// highest version below the current one wins. Example with current version 10 and files
        /// _v008, _v009 and _v010: _v010 is skipped as not older, and _v009 replaces _v008, so
        /// lastVerFile is the _v009 path and lastVer is 9. A file without a readable version parses
        /// to 0 and is never chosen, because the version must be above the starting value 0.
        /// </summary>
        private bool IsPossibleToRecoverUserDB(out string lastVerFile, out int lastVer)
        {
            int verUserDB = DataAccess.GetDataBaseUserStructureVersion();
            lastVerFile = "";
            lastVer = 0;
            if (verUserDB==0)
            {
                return false;
            }

            string filesPath = this.DBsFolderPath;
            string filter = string.Format("*{0}*{1}*{2}", DataAccess.UserDBName, this.vesselID, DataAccess.DBsExt);
            string[] files = Directory.GetFiles(filesPath, filter);

            lastVerFile = "";
            foreach (string file in files)
            {
                int version = DataAccess.StringToVersion(file);

                if ((version<verUserDB) && (version>lastVer))
                {
                    lastVerFile = file;
                    lastVer = version;
                }
            }

            return !string.IsNullOrEmpty(lastVerFile);

        }

        /// <summary>
        /// Copies the rows of every table from the newest older user database into the current one.
        /// It raises Started, reports progress, copies each table found in the new file's schema
        /// with CopyTable, and retries the failed tables. It always raises Finished and Ended and
        /// writes the collected log at debug level. With no older file it does nothing and raises
        /// no event. Errors inside the copy step are logged and do not reach the caller.
        /// </summary>
        public void TryCopyPreviousDBUserData()
        {
            int verUserDB = DataAccess.GetDataBaseUserStructureVersion();
 

            //Vamos tentar recuperar informação da ultima BD de Utilizador
            string lastVerFile;
            int lastVer;
            if (this.IsPossibleToRecoverUserDB(out lastVerFile, out lastVer))
            {
                //Vamos recuperar...
                if (this.RecoverLastUserDBDataStarted != null)
                {
                    this.RecoverLastUserDBDataStarted.Invoke(this, EventArgs.Empty);
                }

                string msg = string.Format("Start copying content of previous user DB (version: {0}) to the new one (version: {1})", lastVer,verUserDB); 
                string log = "\n\t" + msg;

                if (this.RecoverLastUserDBDataProgressChanged != null)
                {
                    this.RecoverLastUserDBDataProgressChanged.Invoke(this, new RecoverLastUserDBDataProgressArgs(msg));
                }

                try
                {
                    //1. Percorrer NOMES das TABELAS EXISTENTES NA BD..
                    this.OpenConnection(Database.User);

                    DataTable dtSchema;
                    // Asks the provider for user tables only. The restriction array filters on its
                    // fourth entry, TABLE_TYPE, so system tables and views are left out. Column 2
                    // of each returned schema row is TABLE_NAME.
                    dtSchema = userConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                    this.CloseConnection(Database.User);

                    this.OpenConnection(Database.User);

                    // One command object is reused for every table. CopyTable only replaces its
                    // CommandText, and all statements run on the user connection opened just
                    // above.
                    using (OleDbCommand comm = this.userConnection.CreateCommand())
                    {
                        List<string> errTables = new List<string>();
                        foreach (DataRow row in dtSchema.Rows)
                        {
                            string tableName = row[2].ToString();
                            log = this.CopyTable(lastVerFile, log, comm, errTables, tableName);
                        }

                        // Retry passes repeat while failures remain and the previous pass reduced
                        // their number. Example: five tables, two fail; the second pass leaves one
                        // failing (2 to 1, so continue); the third pass still leaves one (1 to 1),
                        // so the loop stops and that table stays uncopied.
                        bool tryErrTables = true;                            
                        while ((errTables.Count>0) & tryErrTables)
                        {
                            //Vamos tentar recuperar as tabelas com erros..
                            msg = "Try again copy tables with last copy errors:";

                            if (this.RecoverLastUserDBDataProgressChanged != null)
                            {
                                this.RecoverLastUserDBDataProgressChanged.Invoke(this, new RecoverLastUserDBDataProgressArgs(msg));
                            }

                            log += "\n\t" + msg;
                            
                            List<string> newErrTables = new List<string>();

                            foreach (string tableName in errTables)
                            {
                                log = this.CopyTable(lastVerFile, log, comm, newErrTables, tableName);

                            }

                            // A pass with no fewer failures than the one before ends the loop.
                            // Since the failure list can never grow, this ensures the loop
                            // terminates.
                            if (errTables.Count == newErrTables.Count)
                            {
                                tryErrTables = false;
                            }

                            errTables = newErrTables;
  
                        }
                    }

                    this.CloseConnection(Database.User);
 
                    


                }
                catch (Exception e)
                {
                    // Catches errors from the schema read or the command setup, logs them and
                    // closes the connection once. Rows already inserted stay in the new file,
                    // because no transaction wraps the copy.
                    BELNETEC.Utilities.Logger.WriteError("Error copying previous version of User DB to the new one.", e);
                    this.CloseConnection(Database.User);

   
                }
                finally
                {
                    // Runs on success and on failure, so listeners always get Finished and Ended
                    // and the log is always written.
                    msg = "Finished";

                    if (this.RecoverLastUserDBDataProgressChanged != null)
                    {
                        this.RecoverLastUserDBDataProgressChanged.Invoke(this, new RecoverLastUserDBDataProgressArgs(msg));
                    }

                    if (this.RecoverLastUserDBDataEnded != null)
                    {
                        this.RecoverLastUserDBDataEnded.Invoke(this, EventArgs.Empty);
                    }

                    log += "\n\t" + msg;
                    BELNETEC.Utilities.Logger.WriteDebug(log);
                }
            }

        }

        /// <summary>
        /// Copies one table with a single INSERT ... SELECT that reads from the older file through
        /// Jet's bracketed external-database syntax, passing the old path and the shared password.
        /// Any failure adds the table name to errTables and records the error text instead of
        /// throwing. Returns the log with one result line added, such as Table: [Trip] - Ok.
        /// </summary>
        private string CopyTable(string lastVerFile, string log, OleDbCommand comm, List<string> errTables, string table)
        {
            string sql = "INSERT INTO [" + table + "] " +
            "SELECT [" + table + "].* FROM [MS Access;DATABASE=" + lastVerFile + ";pwd=" + DBsPass + "].[" + table + "]";

            string resultMSG = string.Format("Table: [{0}] - ",table);

            try
            {
                comm.CommandText = sql;
                comm.ExecuteNonQuery();

                resultMSG += "Ok";
            }
            catch (Exception e)
            {
                errTables.Add(table);
                resultMSG += "Error, " + e.Message;
            }

            log += "\n\t" + resultMSG;

            if (this.RecoverLastUserDBDataProgressChanged != null)
            {
                this.RecoverLastUserDBDataProgressChanged.Invoke(this, new RecoverLastUserDBDataProgressArgs(resultMSG));
            }

            return log;
        }

        /// <summary>
        /// Exposes the structure version constant, which is also the source of the file name
        /// suffix.
        /// </summary>
        public static int GetDataBaseUserStructureVersion()
        {
            return DataAccess.DB_USER_STRUCTURE_VERSION;
        }

        public static int GetDataBaseEntitiesStructureVersion()
        {
            return DataAccess.DB_ENTITIES_STRUCTURE_VERSION;
        }

        /// <summary>
        /// Formats a version as _v followed by at least three zero-padded digits: 10 gives _v010
        /// and 7 gives _v007. A value of 1000 would give _v1000, which StringToVersion reads back
        /// as 100, because it takes exactly three digits.
        /// </summary>
        private static string VersionToString(int version)
        {
            return string.Format("_v{0:000}", version);
        }

        /// <summary>
        /// Reads a version back from a path or file name, using the first _v followed by three
        /// digits. database_user_v009.mdb gives 9. No match, or any exception, gives 0, which the
        /// recovery search treats as having no version. The doubled braces come out of
        /// string.Format as the regex quantifier {3}.
        /// </summary>
        private static int StringToVersion(string str)
        {
            string versionPattern = string.Format(@"_v(?<version>\d{{3}})");

            try
            {
                Match m = Regex.Match(str, versionPattern);

                if (m.Success)
                {
                    Group g = m.Groups["version"];
                   
                    string strVer = g.Value;
                    int iVersion;
                    if (int.TryParse(strVer, out iVersion))
                    {

                        return iVersion;
                    }
                }

                return 0;
            }
            catch
            {
                return 0;
            }


        }

        /// <summary>
        /// Version suffix used in the user file name, _v010 with the current constant.
        /// </summary>
        public static string GetDataBaseUserStructureVersionAsString()
        {
            return DataAccess.VersionToString(DataAccess.DB_USER_STRUCTURE_VERSION);
        }

        /// <summary>
        /// Version suffix used in the entities file name, _v007 with the current constant.
        /// </summary>
        public static string GetDataBaseEntitiesStructureVersionAsString()
        {
            return DataAccess.VersionToString(DataAccess.DB_ENTITIES_STRUCTURE_VERSION);
        }

        /// <summary>
        /// Serializes an object graph with BinaryFormatter into a byte array for the SerializedData
        /// column. Every type in the graph must be marked serializable, or Serialize throws;
        /// nothing here catches that.
        /// </summary>
        public byte[] SerizalizeObject(object objectToSerialize)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, objectToSerialize);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reverses SerizalizeObject over a read-only stream on the given array. The caller casts
        /// the result to the type it expects, as GetStockOperationData does for Report.
        /// </summary>
        public object DeserizalizeObject(byte[] serializedData)
        {
            using (MemoryStream stream = new MemoryStream(serializedData, false))
            {
                IFormatter formatter = new BinaryFormatter();

                return formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Runs one non-query statement on the chosen database inside its own counted open and
        /// close. It returns false on any error and logs the message together with the SQL text.
        /// The open count is restored on both paths, so a caller that already holds the connection
        /// keeps it open.
        /// </summary>
        private bool ExecuteQuery(Database db, String insert)
        {

            OleDbCommand comm = new OleDbCommand(insert);

            if (db == Database.User)
            {
                comm.Connection = this.userConnection;
            }
            else
            {
                comm.Connection = this.entitiesConnection;
            }

            try
            {
                OpenConnection(db);

                comm.ExecuteNonQuery();

                CloseConnection(db);

                return true;
            }
            catch (Exception ex)
            {
                CloseConnection(db);

                BELNETEC.Utilities.Logger.WriteError("[DataBase Exception] : " + ex.Message + " \n [Query] : " + insert);
                return false;
            }
        }

        /// <summary>
        /// Loads all rows of one table, selected by name, into a new DataSet and returns its first
        /// table. There is no catch, so errors from Fill reach the caller.
        /// </summary>
        private DataTable GetDataTable(Database db, String tablename)
        {
            OpenConnection(db);

            DataSet dataSet = new DataSet();

            OleDbDataAdapter adapter;

            if (db == Database.User)
            {
                adapter = new OleDbDataAdapter("SELECT * FROM " + tablename, this.userConnection);
            }
            else
            {
                adapter = new OleDbDataAdapter("SELECT * FROM " + tablename, this.entitiesConnection);
            }

            adapter.Fill(dataSet);

            CloseConnection(db);

            DataTable dataTable = dataSet.Tables[0];

            return dataTable;
        }

        /// <summary>
        /// Same as GetDataTable, but runs a complete query text instead of a table name.
        /// </summary>
        private DataTable GetDataTableWithQuery(Database db, String query)
        {
            OpenConnection(db);

            DataSet dataSet = new DataSet();

            OleDbDataAdapter adapter;

            if (db == Database.User)
            {
                adapter = new OleDbDataAdapter(query, this.userConnection);
            }
            else
            {
                adapter = new OleDbDataAdapter(query, this.entitiesConnection);
            }

            adapter.Fill(dataSet);

            CloseConnection(db);

            DataTable dataTable = dataSet.Tables[0];

            return dataTable;
        }

        /// <summary>
        /// Gets the highest ID in a table; the insert methods call it right after inserting to
        /// learn the new row's key. On an empty table MAX returns one row holding NULL, so ID stays
        /// 0 and the result is still true. False means the query failed or returned no rows. The
        /// finally block closes the connection on every path, including the early return.
        /// </summary>
        public bool GetLastID(Database database, String tableName, out int ID)
        {
            ID = 0;

            String query = "SELECT MAX (ID) FROM " + tableName;
            OleDbCommand comm = new OleDbCommand(query);

            if (database == Database.User)
            {
                comm.Connection = this.userConnection;
            }
            else
            {
                comm.Connection = this.entitiesConnection;
            }

            try
            {
                OpenConnection(database);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    result.Close();
                    return false;
                }

                while(result.Read())
                {
                    if (result[0] != System.DBNull.Value)
                    {
                        ID = Convert.ToInt32(result[0]);
                    }
                }

                result.Close();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                BELNETEC.Utilities.Logger.WriteError(ex);
                return false;
            }
            finally
            {
                CloseConnection(database);
            }
        }

        /// <summary>
        /// Writes a Jet date literal between # signs with the month first, as Jet expects for #...#
        /// literals. The seconds are kept and fractions of a second are dropped.
        /// </summary>
        String Format(DateTime dateTime)
        {
            return "#" + dateTime.ToString("MM-dd-yyyy HH:mm:ss") + "#";
        }

        /// <summary>
        /// Quotes text as a SQL string literal and doubles any single quote inside it: O'Neil
        /// becomes 'O''Neil', and null becomes ''.
        /// </summary>
        String Format(String text)
        {
            return "'" + (text ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Forces a dot as the decimal separator. In a culture that prints 12,5 the result is 12.5.
        /// The default double format adds no thousands separators, so no other commas need
        /// handling.
        /// </summary>
        String Format(double number)
        {
            return number.ToString().Replace(",", ".");
        }

        String Format(int number)
        {
            return number.ToString();
        }

        /// <summary>
        /// Yields True or False, which Jet reads as boolean constants in the SQL text.
        /// </summary>
        String Format(bool value)
        {
            return value.ToString();
        }


        #endregion

        #region :: Serialização/Desserialização..

        public static List<Byte> ConvertToByteList(String byteListString)
        {
            return ConvertToByteList(byteListString, STRINGLIST_SEPARATOR_CHAR);
        }

        /// <summary>
        /// Parses a separator-joined list of byte values. Empty items are dropped, so 1;2;;3; gives
        /// [1, 2, 3]. A value outside 0 to 255 or a non-number makes Convert.ToByte throw, and a
        /// null input throws from Split.
        /// </summary>
        public static List<Byte> ConvertToByteList(String byteListString, Char separator)
        {
            List<Byte> byteList = new List<Byte>();

            String[] byteStringList = byteListString.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            foreach (String str in byteStringList)
            {
                byteList.Add(Convert.ToByte(str));
            }

            return byteList;
        }

        public static List<int> ConvertToIntList(String intListString)
        {
            return ConvertToIntList(intListString, STRINGLIST_SEPARATOR_CHAR);
        }

        /// <summary>
        /// Same parsing for int values. The stored form 4;15; gives [4, 15], an empty string gives
        /// an empty list, and a non-number throws.
        /// </summary>
        public static List<int> ConvertToIntList(String intListString, Char separator)
        {
            List<int> intList = new List<int>();

            String[] intStringList = intListString.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            foreach (String str in intStringList)
            {
                intList.Add(Convert.ToInt32(str));
            }

            return intList;
        }

        public static List<bool> ConvertToBoolList(String boolListString)
        {
            return ConvertToBoolList(boolListString, STRINGLIST_SEPARATOR_CHAR);
        }

        /// <summary>
        /// Reads each item as an int, and any non-zero value becomes true: 1;0;2 gives [true,
        /// false, true]. Text such as true is not accepted, because Convert.ToInt32 throws on it.
        /// </summary>
        public static List<bool> ConvertToBoolList(String boolListString, Char separator)
        {
            List<bool> boolList = new List<bool>();

            String[] boolStringList = boolListString.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            foreach (String str in boolStringList)
            {
                boolList.Add(Convert.ToBoolean(Convert.ToInt32(str)));
            }

            return boolList;
        }

        /// <summary>
        /// The default form drops empty items, which also removes the empty item after the trailing
        /// separator that ConvertToSeparatedString writes.
        /// </summary>
        public static List<String> ConvertToStringList(String stringListString)
        {
            return ConvertToStringList(stringListString, STRINGLIST_SEPARATOR_CHAR, StringSplitOptions.RemoveEmptyEntries);
        }

        public static List<String> ConvertToStringList(String stringListString, StringSplitOptions stringSplitOptions)
        {
            return ConvertToStringList(stringListString, STRINGLIST_SEPARATOR_CHAR, stringSplitOptions);
        }

        /// <summary>
        /// Splits with the given options. With StringSplitOptions.None, a;b; gives a, b and a final
        /// empty string; with RemoveEmptyEntries it gives only a and b.
        /// </summary>
        public static List<String> ConvertToStringList(String stringListString, Char separator, StringSplitOptions stringSplitOptions)
        {
            List<String> stringList = new List<String>();

            String[] bytesStringList = stringListString.Split(new char[] { separator }, stringSplitOptions);
            foreach (String str in bytesStringList)
            {
                stringList.Add(Convert.ToString(str));
            }

            return stringList;
        }

        public static String ConvertToSeparatedString(List<Byte> byteList)
        {
            return ConvertToSeparatedString(byteList, STRINGLIST_SEPARATOR_CHAR);
        }

        /// <summary>
        /// Every item is followed by the separator, including the last one: [7, 9] gives 7;9;, and
        /// an empty list gives an empty string. The parsers above drop the trailing empty item when
        /// they read this back.
        /// </summary>
        public static String ConvertToSeparatedString(List<Byte> byteList, Char separator)
        {
            String str = string.Empty;

            foreach (Byte b in byteList)
            {
                str = str + b + separator;
            }

            return str;
        }

        public static String ConvertToSeparatedString(List<int> intList)
        {
            return ConvertToSeparatedString(intList, STRINGLIST_SEPARATOR_CHAR);
        }

        /// <summary>
        /// Same layout for ints: [3, 7] gives 3;7;. This is the text that InsertTrip and UpdateTrip
        /// store for destination entity IDs.
        /// </summary>
        public static String ConvertToSeparatedString(List<int> intList, Char separator)
        {
            String str = string.Empty;

            foreach (int i in intList)
            {
                str = str + i + separator;
            }

            return str;
        }

        /// <summary>
        /// Replaces the separator inside each item with a space so that items cannot be split apart
        /// when read back: [a;b, c] gives a b;c;. The change is one-way, so a separator inside an
        /// item does not survive a round trip. A null item throws.
        /// </summary>
        public static String ConvertToSeparatedString(List<String> stringList, Char separator)
        {
            String str = string.Empty;

            foreach (String s in stringList)
            {
                str = str + s.Replace(separator, ' ') + separator;
            }

            return str;
        }

        #endregion

        #region :: Species..

        /// <summary>
        /// Builds an in-memory table with the columns ID, AlphaCode, Name and ScientificName. Each
        /// row array is filled in the same order as the columns are added, so the two lists must
        /// change together.
        /// </summary>
        public DataTable SpeciesListToDataTable(List<BELNETEC.LORVORIX.Protocol.Model.FAOSpecie> speciesList)
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(new DataColumn("ID", typeof(int)));
            dataTable.Columns.Add(new DataColumn("AlphaCode", typeof(String)));
            dataTable.Columns.Add(new DataColumn("Name", typeof(String)));
            dataTable.Columns.Add(new DataColumn("ScientificName", typeof(String)));

            foreach (BELNETEC.LORVORIX.Protocol.Model.FAOSpecie specie in speciesList)
            {
                int i = 0;
                Object[] objArray = new Object[4];
                objArray[i++] = specie.ID;
                objArray[i++] = specie.AlphaCode;
                objArray[i++] = specie.Name;
                objArray[i++] = specie.ScientificName;

                dataTable.Rows.Add(objArray);
            } 

            return dataTable;
        }

        #endregion

        #region :: EntryRegions..

        /// <summary>
        /// Removes the stored entry time for one region. The result of ExecuteQuery is ignored, so
        /// a failure shows only in the log.
        /// </summary>
        public void UnregisterTimeOfEntry(int areaID)
        {
            String query = "DELETE FROM EntryRegionDateTime WHERE Region = " + areaID.ToString();

            ExecuteQuery(Database.User, query);
        }

        /// <summary>
        /// Upserts the entry date for a region: a row for that region is updated if one exists,
        /// otherwise a row is inserted. Only the date part is stored, as #MM-dd-yyyy#, so the time
        /// of day is dropped. The user connection stays counted open across the check and the
        /// write, so the nested ExecuteQuery reuses it.
        /// </summary>
        public void RegisterTimeOfEntry(DateTime entryTime, int areaID)
        {
            String d = entryTime.ToShortDateString();
            String date = entryTime.ToString("MM-dd-yyyy");

            String query = "SELECT * FROM EntryRegionDateTime WHERE Region = " + areaID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);
              
                OleDbDataReader result = comm.ExecuteReader();

                bool hasRows = result.HasRows;
                // Takes HasRows and closes the reader before the write runs on the same
                // connection.
                result.Close();

                if (hasRows)
                {
                    //Update
                    query = "UPDATE EntryRegionDateTime SET DateTimeOfEntry = #" +
                                                              date +
                                                              "# WHERE Region = " +
                                                              areaID.ToString();
                }
                else
                {
                    //Insert
                    query = "INSERT INTO EntryRegionDateTime (DateTimeOfEntry, Region) VALUES (" +
                                "#" + date + "#, " + areaID.ToString() + ")";
                }

                ExecuteQuery(Database.User, query);

                CloseConnection(Database.User);

            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
            }
        }

        #endregion

        #region :: Guaranteed (OLD)..

        /// <summary>
        /// Reads the detail rows of one stock ID into StockDetail_OLD objects. The direct casts
        /// need an int StockDetailID, a text SpecieAlphaCode and a double Quantity; a NULL or
        /// another column type throws, and the catch returns the details read up to that row.
        /// </summary>
        public ArrayList GetStockDetails(int stockID)
        {
            ArrayList detailList = new ArrayList();

            String query = "SELECT * FROM StockDetail WHERE StockID = " + stockID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);
                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    detailList.Add(new BELNETEC.Mobile.StockDetail_OLD(
                                            stockID,
                                            (int)result["StockDetailID"],
                                            (String)result["SpecieAlphaCode"],
                                            (double)result["Quantity"]
                                            ));
                }

                result.Close();
                CloseConnection(Database.User);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                BELNETEC.Utilities.Logger.WriteError(ex);
                return detailList;
            }

            return detailList;
        }



        #endregion

        #region :: Stock..

        /// <summary>
        /// Builds a Stock from the Stock rows of one trip. The Operation text selects the operation
        /// type: only transhipments read OtherShipRC, only landings read Port, and an unknown text
        /// leaves the type at its default. NULL MainArea or SubArea become empty strings. On an
        /// error the stock built so far is returned after logging.
        /// </summary>
        public BELNETEC.Mobile.Stock GetTripStock(int tripID)
        {
            BELNETEC.Mobile.Stock stock = new BELNETEC.Mobile.Stock();

            ArrayList opList = new ArrayList();

            int currentTripID = CurrentTripID();

            String query = "SELECT * FROM Stock WHERE Trip = " + tripID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    BELNETEC.Mobile.StockOperation_OLD op = new BELNETEC.Mobile.StockOperation_OLD();

                    String optype = (String)result["Operation"];

                    switch (optype)
                    {
                        case "Catch":
                            op.operationType = BELNETEC.Mobile.StockOperationType_OLD.Catch;
                            break;
                        case "TranshipTo":
                            op.operationType = BELNETEC.Mobile.StockOperationType_OLD.TranshipTo;
                            op.otherShipRC = (String)result["OtherShipRC"];
                            break;
                        case "TranshipFrom":
                            op.operationType = BELNETEC.Mobile.StockOperationType_OLD.TranshipFrom;
                            op.otherShipRC = (String)result["OtherShipRC"];
                            break;
                        case "Discard":
                            op.operationType = BELNETEC.Mobile.StockOperationType_OLD.Discard;
                            break;
                        case "Land":
                            op.operationType = BELNETEC.Mobile.StockOperationType_OLD.Land;
                            op.port = (String)result["Port"];
                            break;
                    }

                    op.stockID = (int)result["StockID"];
                    op.latitude = (double)result["Latitude"];
                    op.longitude = (double)result["Longitude"];
                    op.date = (DateTime)result["OperationDate"];
                    op.reported = (bool)result["Reported"];

                    if (result["MainArea"] != System.DBNull.Value)
                    {
                        op.mainArea = (String)result["MainArea"];
	                }
                    else
                    {
                        op.mainArea = "";
                    }
                    
                    if (result["SubArea"] != System.DBNull.Value)
                    {
	                    op.subArea = (String)result["SubArea"]; 
	                }
                    else
                    {
                        op.subArea = "";
                    }

                    opList.Add(op);
                }

                result.Close();

                // Details are loaded only after the operations reader is closed. The connection is
                // still counted open, so each GetStockDetails call reuses it instead of reopening
                // it.
                foreach (BELNETEC.Mobile.StockOperation_OLD op in opList)
                {
                    op.stockDetails = GetStockDetails(op.stockID);
                    stock.AddStockOperation(op);
                }

                CloseConnection(Database.User);
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return stock;
            }

            return stock;
        }

        /// <summary>
        /// Stock of the trip with the highest ID, as given by CurrentTripID. With no trips that ID
        /// is 0, which usually matches no Stock rows and gives an empty stock.
        /// </summary>
        public BELNETEC.Mobile.Stock GetCurrentTripStock()
        {
            return GetTripStock(CurrentTripID());
        }

        #endregion

        #region :: Messages OLD..

        /// <summary>
        /// Joins SHEELMessagesToSend with a report table on MessageID for one trip. It returns one
        /// MessageResumeItem per matching pair, each tagged with the given report type. The table
        /// name is pasted into the SQL text, so it must be a real table name, and it must have
        /// TripNumber, SequenceNumber and ReportDate columns.
        /// </summary>
        private ArrayList GetMessageResume(String tableName, int tripNumber, String reportType)
        {
            String query = "SELECT " +
                "SHEELMessagesToSend.MessageID," +
                "SHEELMessagesToSend.MessageDate, " +
                "SHEELMessagesToSend.MessageSequenceNumber, " +
                tableName +
                ".MessageID, " +
                tableName +
                ".SequenceNumber, " +
                tableName +
                ".ReportDate" +
                " FROM SHEELMessagesToSend,  " +
				 tableName +
      			  " WHERE SHEELMessagesToSend.MessageID = " +
                tableName +
                ".MessageID AND " +
                tableName +
                ".TripNumber = " +
                tripNumber.ToString();

            ArrayList messageResumeItemList = new ArrayList();

            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                BELNETEC.Mobile.MessageResumeItem item;

                while (result.Read())
                {
                    item = new BELNETEC.Mobile.MessageResumeItem();
                    
                    item.messageDate = (DateTime)result["MessageDate"];                       
                    item.messageSequenceNumber = (int)result["MessageSequenceNumber"];

                    item.reportDate = (DateTime)result["ReportDate"];                       
                    item.reportSequenceNumber = (int)result["SequenceNumber"];

                    item.reportType = reportType;
                    
                    messageResumeItemList.Add(item);
                }

                result.Close();

                CloseConnection(Database.User);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                BELNETEC.Utilities.Logger.WriteError(ex);
                return messageResumeItemList;
            }

            return messageResumeItemList;
        }
        #endregion

        #region :: Minor Functions OLD..

        /// <summary>
        /// Looks up the description of a gear code in the entities database, with the code quoted
        /// through Format. It returns an empty string when no row matches or on error. With several
        /// matching rows only the first one read is used.
        /// </summary>
        public String GetGearDescription(String gearCode)
        {
            String query = "SELECT Description FROM FAOGearType WHERE FaoAlphaCode = " + Format(gearCode);
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.entitiesConnection;

            try
            {
                OpenConnection(Database.Entity);
           
                OleDbDataReader result = comm.ExecuteReader();

                result.Read();

                if (!result.HasRows)
                {
                    result.Close();
                    CloseConnection(Database.Entity);
                    return "";
                }

                String description = (String)result[0];

                result.Close();

                CloseConnection(Database.Entity);

                return description;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.Entity);
                return "";
            }
        }

        /// <summary>
        /// Same lookup as GetGearDescription, but it returns the PictureFilename column, or an
        /// empty string when there is no match or on error.
        /// </summary>
        public String GetGearPictureFileName(String gearCode)
        {
            String query = "SELECT PictureFilename FROM FAOGearType WHERE FaoAlphaCode = " + Format(gearCode);
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.entitiesConnection;

            try
            {
                OpenConnection(Database.Entity);
           
                OleDbDataReader result = comm.ExecuteReader();
                result.Read();

                if (!result.HasRows)
                {
                    result.Close();
                    CloseConnection(Database.Entity);
                    return "";
                }

                String filename = (String)result[0];

                result.Close();

                CloseConnection(Database.Entity);

                return filename;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                Console.WriteLine(ex.ToString());
                CloseConnection(Database.Entity);
                return "";
            }

        }

        #endregion

        #region :: FishingGearOnBoard..

        /// <summary>
        /// Loads every gear row, including rows flagged Deleted, into gear objects. It returns
        /// false on error, with the list holding the rows read until then. The numeric columns
        /// other than the two checked below are converted directly, and Convert.ToInt32 throws on a
        /// NULL.
        /// </summary>
        public bool GetFishingGearOnBoard(out List<BELNETEC.LORVORIX.Protocol.Model.FishingGear> gears)
        {
            gears = new List<BELNETEC.LORVORIX.Protocol.Model.FishingGear>();

            String query = "SELECT * FROM FishingGearOnBoard";
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    BELNETEC.LORVORIX.Protocol.Model.FishingGear gear = new BELNETEC.LORVORIX.Protocol.Model.FishingGear();

                    gear.ID = Convert.ToInt32(result["ID"]);

                    gear.Name = Convert.ToString(result["GearName"]);

                    gear.Deleted = Convert.ToBoolean(result["Deleted"]);

                    gear.AverageNetHeightMeters = Convert.ToInt32(result["AverageNetHeightMeters"]);

                    gear.AverageNetLengthMeters = Convert.ToInt32(result["AverageNetLengthMeters"]);

                    gear.AverageNumberOfHooks = Convert.ToInt32(result["AverageNumberOfHooks"]);

                    gear.Capacity = Convert.ToInt32(result["Capacity"]);

                    gear.IsGillnet = Convert.ToBoolean(result["IsGillnet"]);

                    gear.MeshSizeMillimetres = Convert.ToInt32(result["MeshSizeMillimetres"]);

                    gear.NumberOfFleets = Convert.ToInt32(result["NumberOfFleets"]);

                    gear.NumberOfNets = Convert.ToInt32(result["NumberOfNets"]);

                    //No caso da DB retornar ID =0.. deixa por defeito NULL
                    if (Convert.ToInt32(result["TrawlTypeID"]) != 0)
                    {
                        // Reached only for a non-zero ID. InsertFishingGearOnBoard writes 0 for a
                        // null TrawlType, so a null value survives the round trip.
                        gear.TrawlType = new BELNETEC.LORVORIX.Protocol.Model.GearTrawlType();
                        gear.TrawlType.ID = Convert.ToInt32(result["TrawlTypeID"]);
                    }

                    // NULL values in QuantityOfGear and TotalLengthOfGear read as 0 instead of
                    // throwing.
                    if (result["QuantityOfGear"] != DBNull.Value)
                    {
                        gear.QuantityOfGear = Convert.ToInt32(result["QuantityOfGear"]);  
                    }
                    else
                    {
                        gear.QuantityOfGear =  0;  
                    }
                    

                    if (result["TotalLengthOfGear"] != DBNull.Value)
                    {
                        gear.TotalLengthOfGear = Convert.ToInt32(result["TotalLengthOfGear"]);
                    }
                    else
                    {
                        gear.TotalLengthOfGear =  0;  
                    }
                    

                    //No caso da DB retornar ID =0.. deixa por defeito NULL
                    if (Convert.ToInt32(result["GearTypeID"]) != 0)
                    {
                        gear.Type = new BELNETEC.LORVORIX.Protocol.Model.FAOGearType();
                        gear.Type.ID = Convert.ToInt32(result["GearTypeID"]);
                    }

                    gears.Add(gear);
                }

                result.Close();
                CloseConnection(Database.User);

                return true;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return false;
            }
        }

        /// <summary>
        /// Inserts the gear and then sets gear.ID to the highest ID in the table. A null Type or
        /// TrawlType is written as 0, which GetFishingGearOnBoard turns back into null. Booleans go
        /// in as True or False, and the name is quoted with Format. Returns false if the insert
        /// fails, or if the ID lookup fails; in that second case the row exists but gear.ID is
        /// unchanged.
        /// </summary>
        public bool InsertFishingGearOnBoard(BELNETEC.LORVORIX.Protocol.Model.FishingGear gear)
        {
            String insert = "INSERT INTO FishingGearOnBoard (AverageNetHeightMeters, AverageNetLengthMeters, AverageNumberOfHooks, Capacity, Deleted, IsGillnet, MeshSizeMillimetres, GearName, NumberOfFleets, NumberOfNets, GearTypeID, TrawlTypeID, QuantityOfGear, TotalLengthOfGear) VALUES (" +
                gear.AverageNetHeightMeters.ToString() + ", " +
                gear.AverageNetLengthMeters.ToString() + ", " +
                gear.AverageNumberOfHooks.ToString() + ", " +
                gear.Capacity.ToString() + ", " +
                gear.Deleted.ToString() + ", " +
                gear.IsGillnet.ToString() + ", " +
                gear.MeshSizeMillimetres.ToString() + ", " +
                Format(gear.Name) + ", " +
                gear.NumberOfFleets.ToString() + ", " +
                gear.NumberOfNets.ToString() + ", " +
                (gear.Type == null ? Format(0) : Format(gear.Type.ID)) + ", " +
                (gear.TrawlType == null ? Format(0) : Format(gear.TrawlType.ID)) + ", " +
                gear.QuantityOfGear.ToString() + ", " +
                gear.TotalLengthOfGear.ToString() + ")";

            if (!ExecuteQuery(DataAccess.Database.User, insert))
            {
                return false;
            }

            int gearId;
            if (!GetLastID(Database.User, "FishingGearOnBoard", out gearId))
            {
                return false;
            }

            gear.ID = gearId;

            return true;
        }

        /// <summary>
        /// Rewrites every column of the gear row whose ID equals gear.ID, using the same 0-for-null
        /// rule as the insert. A matching row is not required: ExecuteNonQuery does not fail on
        /// zero affected rows, so that case still returns true.
        /// </summary>
        public bool UpdateFishingGearOnBoard(BELNETEC.LORVORIX.Protocol.Model.FishingGear gear)
        {
            String update = "UPDATE FishingGearOnBoard SET AverageNetHeightMeters = " +
                gear.AverageNetHeightMeters.ToString() + ", AverageNetLengthMeters = " +
                gear.AverageNetLengthMeters.ToString() + ", AverageNumberOfHooks = " +
                gear.AverageNumberOfHooks.ToString() + ", Capacity = " +
                gear.Capacity.ToString() + ", Deleted = " +
                gear.Deleted.ToString() + ", IsGillnet = " +
                gear.IsGillnet.ToString() + ", MeshSizeMillimetres = " +
                gear.MeshSizeMillimetres.ToString() + ", GearName = " +
                Format(gear.Name) + ", " +
                "NumberOfFleets = " + gear.NumberOfFleets.ToString() + ", " +
                "NumberOfNets = " + gear.NumberOfNets.ToString() + ", " +
                "GearTypeID = " + (gear.Type == null ? Format(0) : Format(gear.Type.ID)) + ", " +
                "TrawlTypeID = " + (gear.TrawlType == null ? Format(0) : Format(gear.TrawlType.ID)) + ", " +
                "QuantityOfGear = " + gear.QuantityOfGear.ToString() + ", " + 
                "TotalLengthOfGear = " + gear.TotalLengthOfGear.ToString() + 
                " WHERE ID = " + gear.ID.ToString();

            return ExecuteQuery(DataAccess.Database.User, update);
        }

        #endregion

        #region :: Trip..

        /// <summary>
        /// Highest Trip ID, or 0 when the table is empty or the lookup fails. GetTripStock uses it
        /// to pick the current trip.
        /// </summary>
        private int CurrentTripID()
        {
            int tripID = 0;

            GetLastID(DataAccess.Database.User, "Trip", out tripID);

            return tripID;
        }

        /// <summary>
        /// Returns all Trip IDs as boxed ints. An empty table gives an empty list, and an error
        /// gives the IDs read so far.
        /// </summary>
        public ArrayList GetAllTripsNumbers()
        {
            int tripNumber;

            String query = "SELECT ID FROM Trip";
            ArrayList tripList = new ArrayList();

            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    CloseConnection(Database.User);
                    return tripList;
                }

                while (result.Read())
                {
                    tripNumber = (int)result[0];
                    tripList.Add(tripNumber);
                }

                result.Close();
                CloseConnection(Database.User);

                return tripList;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return tripList;
            }
        }

        /// <summary>
        /// Inserts a trip with a key computed from the clock instead of an autonumber, then stores
        /// that key in trip.ID. Example: a call made 1500.8 minutes after the base instant gets ID
        /// 1500, because the cast to int drops the fraction. A null ArrivalPort or VesselActivity
        /// is written as 0. DeparturePort and RelevantArea must not be null, since their members
        /// are read directly. Destination entity IDs are stored as one quoted text such as 3;7;.
        /// </summary>
        public bool InsertTrip(BELNETEC.LORVORIX.Protocol.Model.Trip trip)
        {
            //Por ter um número grande e enviar por COM e SMS criou-se esta forma para
            //guardar a chave da DB em minutos. Iniciada 1 de Janeiro de 2012 00:00:00
            var minutosID = (int)(DateTime.UtcNow - new DateTime(2012, 1, 1)).TotalMinutes;

            String tripDate = trip.DepartureDate.ToString("MM-dd-yyyy HH:mm");

            String insert = "INSERT INTO Trip (ID, DeparturePortID, ArrivalPortID, TripName, DepartureDate, ArrivalDate, AnticipatedActivityID, TripEnded, ReportDestinationEntitiesIDs, RelevantAreaFROID, RelevantAreaEffortZoneID, RelevantAreaStatRectID, RelevantAreaEconomicZoneID) VALUES (" +
                minutosID.ToString() + ", " +
                Format(trip.DeparturePort.ID) + ", " +
                Format(trip.ArrivalPort == null ? 0 : trip.ArrivalPort.ID) + ", " +
                Format(trip.Name) + "," +
                Format(trip.DepartureDate) + "," +
                Format(trip.ArrivalDate) + "," +
                (trip.VesselActivity == null ? 0 : trip.VesselActivity.ID) + ", " +
                trip.TripEnded + ", " +
                Format(DataAccess.ConvertToSeparatedString(trip.GetReportDestinationEntitiesIDs())) + ", " +
                trip.RelevantArea.FROID + ", " +
                trip.RelevantArea.EffortZoneID + ", " +
                trip.RelevantArea.StatisticalRectangleID + ", " +
                trip.RelevantArea.EconomicalZoneID + 
                ")";
            
            if (!ExecuteQuery(DataAccess.Database.User, insert))
            {
                return false;
            }

            trip.ID = minutosID;

            return true;   
        }

        /// <summary>
        /// Reads every trip through ReadTrip. An empty table returns true with an empty list; an
        /// error returns false with the trips read so far.
        /// </summary>
        public bool GetAllTrips(out List<BELNETEC.LORVORIX.Protocol.Model.Trip> trips)
        {
            trips = new List<BELNETEC.LORVORIX.Protocol.Model.Trip>();

            String query = "SELECT * FROM Trip";
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    CloseConnection(Database.User);
                    return true;
                }

                while (result.Read())
                {
                    trips.Add(ReadTrip(result));
                }

                result.Close();
                CloseConnection(Database.User);

                return true;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return false;
            }
        }

        /// <summary>
        /// Maps the current reader row to a Trip. Unlike the insert side, ArrivalPort,
        /// DeparturePort and VesselActivity are always created, so a stored 0 comes back as an
        /// object with ID 0 rather than null. Destination entities come back with only their ID
        /// set: 3;7; gives two entities with IDs 3 and 7. TripName and the two dates are cast
        /// directly, so a NULL in them throws.
        /// </summary>
        private BELNETEC.LORVORIX.Protocol.Model.Trip ReadTrip(OleDbDataReader dr)
        {
            BELNETEC.LORVORIX.Protocol.Model.Trip trip = new BELNETEC.LORVORIX.Protocol.Model.Trip();

            trip.ID = (int)dr["ID"];

            trip.Name = (String)dr["TripName"];

            trip.DepartureDate = (DateTime)dr["DepartureDate"];

            trip.ArrivalDate = (DateTime)dr["ArrivalDate"];

            trip.ArrivalPort = new BELNETEC.LORVORIX.Protocol.Model.Port();
            trip.ArrivalPort.ID = (int)dr["ArrivalPortID"];

            trip.DeparturePort = new BELNETEC.LORVORIX.Protocol.Model.Port();
            trip.DeparturePort.ID = (int)dr["DeparturePortID"];

            trip.TripEnded = Convert.ToBoolean(dr["TripEnded"]);

            trip.VesselActivity = new BELNETEC.LORVORIX.Protocol.Model.VesselActivity();
            trip.VesselActivity.ID = Convert.ToInt32(dr["AnticipatedActivityID"]);

            List<int> reportDestinationEntitiesIDs = DataAccess.ConvertToIntList(Convert.ToString(dr["ReportDestinationEntitiesIDs"]));

            //Por enquanto não iremos buscar array de entidades a DB
            //mantemos apenas os IDs das entidades
            trip.ReportDestinationEntities = new List<BELNETEC.LORVORIX.Protocol.Model.ReportDestinationEntity>();
            foreach(int id in reportDestinationEntitiesIDs)
            {
                BELNETEC.LORVORIX.Protocol.Model.ReportDestinationEntity red = new BELNETEC.LORVORIX.Protocol.Model.ReportDestinationEntity();
                red.ID = id;
                trip.ReportDestinationEntities.Add(red);
            }

            trip.RelevantArea = new BELNETEC.LORVORIX.Protocol.Model.RelevantArea();
            trip.RelevantArea.FROID = Convert.ToInt32(dr["RelevantAreaFROID"]);
            trip.RelevantArea.EffortZoneID = Convert.ToInt32(dr["RelevantAreaEffortZoneID"]);
            trip.RelevantArea.StatisticalRectangleID = Convert.ToInt32(dr["RelevantAreaStatRectID"]);
            trip.RelevantArea.EconomicalZoneID = Convert.ToInt32(dr["RelevantAreaEconomicZoneID"]);

            return trip;
        }


        /// <summary>
        /// Loads one trip by ID. It returns false when no row has that ID or on error, and trip is
        /// then left null.
        /// </summary>
        public bool GetTrip(int tripID, out BELNETEC.LORVORIX.Protocol.Model.Trip trip, bool withTripPoints)
        {
            trip = null;

            String query = "SELECT * FROM Trip WHERE ID = " + tripID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    CloseConnection(Database.User);
                    return false;
                }

                result.Read();

                trip = ReadTrip(result); 
                result.Close();

                CloseConnection(Database.User);

                return true;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return false;
            }
        }

        /// <summary>
        /// Writes all editable trip columns back to the row with trip.ID. The destination IDs text
        /// is wrapped in quotes here instead of going through Format; it holds only digits and
        /// separators, so it needs no escaping.
        /// </summary>
        public bool UpdateTrip(BELNETEC.LORVORIX.Protocol.Model.Trip trip)
        {
            String update = "UPDATE Trip SET TripName = " +
                Format(trip.Name) + ", " +
                "AnticipatedActivityID = " + (trip.VesselActivity == null ? 0 : trip.VesselActivity.ID) + ", " +
                "ArrivalDate = " + Format(trip.ArrivalDate) + ", " +
                "ArrivalPortID = " + Format(trip.ArrivalPort == null ? 0 : trip.ArrivalPort.ID) + ", " +
                "DepartureDate = " + Format(trip.DepartureDate) + ", " +
                "DeparturePortID = " + trip.DeparturePort.ID + ", " +
                "TripEnded = " + trip.TripEnded + ", " +
                "ReportDestinationEntitiesIDs = '" + DataAccess.ConvertToSeparatedString(trip.GetReportDestinationEntitiesIDs()) + "', " + 
                "RelevantAreaFROID = " + Format(trip.RelevantArea.FROID) + ", " +
                "RelevantAreaEffortZoneID = " + Format(trip.RelevantArea.EffortZoneID) + ", " +
                "RelevantAreaStatRectID = " + Format(trip.RelevantArea.StatisticalRectangleID) + ", " +
                "RelevantAreaEconomicZoneID = " + Format(trip.RelevantArea.EconomicalZoneID) + " " +
                "WHERE ID = " + trip.ID.ToString();

            if (!ExecuteQuery(DataAccess.Database.User, update))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region :: StockOperation..

        /// <summary>
        /// Highest GUIID among the stock operations of one trip. When the trip has none, MAX
        /// returns NULL and ID stays 0 with a true result. The finally block closes the connection
        /// on every path.
        /// </summary>
        public bool GetLastStockOperationGUIID(int tripID, out int ID)
        {
            ID = 0;

            String query = "SELECT MAX (GUIID) FROM StockOperation WHERE TripID = " + tripID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    result.Close();
                    return false;
                }

                while (result.Read())
                {
                    if (result[0] != System.DBNull.Value)
                    {
                        ID = Convert.ToInt32(result[0]);
                    }
                }

                result.Close();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                BELNETEC.Utilities.Logger.WriteError(ex);
                return false;
            }
            finally
            {
                CloseConnection(Database.User);
            }
        }

        /// <summary>
        /// Returns the IDs and types of a trip's operations as two parallel lists in ascending ID
        /// order, so position i in one list belongs with position i in the other.
        /// </summary>
        public bool GetOperationsIDsAndTypes(int tripID, out List<int> operationIDs, out List<int> operationTypes)
        {
            operationTypes = new List<int>();
            operationIDs = new List<int>();

            String query = "SELECT ID, Type FROM StockOperation WHERE TripID = " + tripID.ToString() + " ORDER BY ID ASC";
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    operationIDs.Add(Convert.ToInt32(result["ID"]));
                    operationTypes.Add(Convert.ToInt32(result["Type"]));
                }

                result.Close();
                CloseConnection(Database.User);
                return true;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                Console.WriteLine(ex.ToString());
                CloseConnection(Database.Entity);
                return false;
            }
        }

        /// <summary>
        /// Gets the highest ReportID linked to an operation. A missing link is not an error:
        /// reportID stays 0 and the result is true. False means only that an exception occurred.
        /// </summary>
        private bool GetOperationLastReportID(int operationID, out int reportID)
        {
            reportID = 0;

            String query = "SELECT TOP 1 ReportID FROM Report_Operation WHERE OperationID = " + operationID.ToString() + " ORDER BY ReportID DESC";
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if(!result.Read())
                {
                    result.Close(); ;
                    CloseConnection(Database.User);
                    return true;
                }

                if (result["ReportID"] != System.DBNull.Value)
                {
                    reportID = Convert.ToInt32(result["ReportID"]);
                }

                result.Close();

                CloseConnection(Database.User);
                return true;

            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return false;
            }
        }

        /// <summary>
        /// Fills an existing StockOperation from its row, and returns false when no row has that
        /// ID. SerializedData is deserialized into OperationData only when it is neither NULL nor
        /// empty. InsertStockOperation writes an empty array for a null OperationData, so in that
        /// round trip OperationData is left as it was.
        /// </summary>
        public bool GetStockOperationData(int operationID, BELNETEC.LORVORIX.Model.StockOperation operation)
        {
            String query = "SELECT *  FROM StockOperation WHERE ID = " + operationID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                
                if(!result.Read())
                {
                    result.Close();
                    CloseConnection(Database.User);
                    return false;
                }

                operation.ID = Convert.ToInt32(result["ID"]);
                operation.TripID = Convert.ToInt32(result["TripID"]);
                // State is stored as its integer value and cast back to the enum. An unknown
                // number still casts, giving an enum value that has no name.
                operation.StateEnum = (BELNETEC.LORVORIX.Model.StockOperationStateEnum)Convert.ToInt32(result["State"]);
                // TimeUTC is set here from OperationDate and overwritten further down from
                // CreationDateTimeUTC, so the latter wins. The insert and the update write the
                // same value into both columns.
                operation.CreationLatLongTime.TimeUTC = Convert.ToDateTime(result["OperationDate"]);
                operation.CreationLatLongTime.LatitudeDegrees = Convert.ToDouble(result["Latitude"]);
                operation.CreationLatLongTime.LongitudeDegrees = Convert.ToDouble(result["Longitude"]);
                operation.GUIID = Convert.ToInt32(result["GUIID"]);

                operation.RelevantArea = new BELNETEC.LORVORIX.Protocol.Model.RelevantArea();
                operation.RelevantArea.FROID = Convert.ToInt32(result["RelevantAreaFROID"]);
                operation.RelevantArea.EffortZoneID = Convert.ToInt32(result["RelevantAreaEffortZoneID"]);
                operation.RelevantArea.StatisticalRectangleID = Convert.ToInt32(result["RelevantAreaStatRectID"]);
                operation.RelevantArea.EconomicalZoneID = Convert.ToInt32(result["RelevantAreaEconomicZoneID"]);

                if (result["SerializedData"] != System.DBNull.Value)
                {
                    byte[] serializedReport = (byte[])result["SerializedData"];

                    if(serializedReport != null && serializedReport.Length > 0)
                    {
                        operation.OperationData = (BELNETEC.LORVORIX.Protocol.Model.Report)this.DeserizalizeObject(serializedReport);
                    }
                }

                operation.CreationLatLongTime.TimeUTC = Convert.ToDateTime(result["CreationDateTimeUTC"]);

                if (result["ReasonToCorrectOrDelete"] != System.DBNull.Value)
                {
                    operation.ReasonToCorrectOrDelete = Convert.ToString(result["ReasonToCorrectOrDelete"]);
                }

                result.Close();
                CloseConnection(Database.User);

                return true;

            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return false;
            }

        }

        /// <summary>
        /// Inserts a stock operation with positional ? parameters. The OLE DB provider binds them
        /// by position and ignores their names, so the Add calls must stay in the same order as the
        /// column list. A null RelevantArea writes -1 into all four area columns, a null
        /// OperationData writes an empty byte array, and an empty reason writes NULL. After the
        /// insert, the new ID is taken from the highest ID and its report links are rewritten; a
        /// failure in either step returns false with the row already inserted.
        /// </summary>
        public bool InsertStockOperation(BELNETEC.LORVORIX.Model.StockOperation operation)
        {
            String insert = "INSERT INTO StockOperation (TripID, Type, State, OperationDate, Latitude, Longitude, GUIID, RelevantAreaFROID, RelevantAreaEffortZoneID, RelevantAreaStatRectID, RelevantAreaEconomicZoneID, SerializedData, CreationDateTimeUTC, ReasonToCorrectOrDelete) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

            OleDbCommand command = new OleDbCommand(insert);
            command.Parameters.Add("@TripID", OleDbType.Integer).Value = operation.TripID;
            command.Parameters.Add("@Type", OleDbType.Integer).Value = operation.Type;
            command.Parameters.Add("@State", OleDbType.Integer).Value = operation.StateEnum;
            command.Parameters.Add("@OperationDate", OleDbType.Date).Value = operation.CreationLatLongTime.TimeUTC;
            command.Parameters.Add("@Latitude", OleDbType.Double).Value = operation.CreationLatLongTime.LatitudeDegrees;
            command.Parameters.Add("@Longitude", OleDbType.Double).Value = operation.CreationLatLongTime.LongitudeDegrees;
            command.Parameters.Add("@GUIID", OleDbType.Integer).Value = operation.GUIID;
            //8. para o campo do mapa
            command.Parameters.Add("@RelevantAreaFROID", OleDbType.Integer).Value = operation.RelevantArea == null ? -1 : operation.RelevantArea.FROID;
            command.Parameters.Add("@RelevantAreaEffortZoneID", OleDbType.Integer).Value = operation.RelevantArea == null ? -1 : operation.RelevantArea.EffortZoneID;
            command.Parameters.Add("@RelevantAreaStatRectID", OleDbType.Integer).Value = operation.RelevantArea == null ? -1 : operation.RelevantArea.StatisticalRectangleID;
            command.Parameters.Add("@RelevantAreaEconomicZoneID", OleDbType.Integer).Value = operation.RelevantArea == null ? -1 : operation.RelevantArea.EconomicalZoneID;
            
            command.Parameters.Add("@SerializedData", OleDbType.LongVarBinary).Value = operation.OperationData != null ? SerizalizeObject(operation.OperationData) : new byte[0];
            command.Parameters.Add("@CreationDateTimeUTC", OleDbType.Date).Value = operation.CreationLatLongTime.TimeUTC;
            command.Parameters.Add("@ReasonToCorrectOrDelete", OleDbType.VarChar).Value = !string.IsNullOrEmpty(operation.ReasonToCorrectOrDelete) ? operation.ReasonToCorrectOrDelete : DBNull.Value as object;

            command.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);
                command.ExecuteNonQuery();
                CloseConnection(Database.User);
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                CloseConnection(Database.User);
                return false;
            }

            int operationId;
            if (!GetLastID(Database.User, "StockOperation", out operationId))
            {
                return false;
            }

            operation.ID = operationId;

            if (!InsertOperationReportsIDs(operation))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same parameters in the same order as InsertStockOperation. The row is chosen by
        /// operation.ID, which is appended as a literal after the placeholders and so needs no
        /// parameter of its own. The report links are then replaced as well.
        /// </summary>
        public bool UpdateStockOperation(BELNETEC.LORVORIX.Model.StockOperation operation)
        {
            String update = "UPDATE StockOperation SET TripID = ?,Type = ?,State = ?,OperationDate = ?,Latitude = ?,Longitude = ?,GUIID = ?,RelevantAreaFROID = ?,RelevantAreaEffortZoneID = ?,RelevantAreaStatRectID = ?,RelevantAreaEconomicZoneID = ?,SerializedData = ?,CreationDateTimeUTC = ?,ReasonToCorrectOrDelete = ? WHERE ID = " + operation.ID.ToString();

            OleDbCommand command = new OleDbCommand(update);
            command.Parameters.Add("@TripID", OleDbType.Integer).Value = operation.TripID;
            command.Parameters.Add("@Type", OleDbType.Integer).Value = operation.Type;
            command.Parameters.Add("@State", OleDbType.Integer).Value = operation.StateEnum;
            command.Parameters.Add("@OperationDate", OleDbType.Date).Value = operation.CreationLatLongTime.TimeUTC;
            command.Parameters.Add("@Latitude", OleDbType.Double).Value = operation.CreationLatLongTime.LatitudeDegrees;
            command.Parameters.Add("@Longitude", OleDbType.Double).Value = operation.CreationLatLongTime.LongitudeDegrees;
            command.Parameters.Add("@GUIID", OleDbType.Integer).Value = operation.GUIID;
            //8. para o campo do mapa
            command.Parameters.Add("@RelevantAreaFROID", OleDbType.Integer).Value = operation.RelevantArea == null ? -1 : operation.RelevantArea.FROID;
            command.Parameters.Add("@RelevantAreaEffortZoneID", OleDbType.Integer).Value = operation.RelevantArea == null ? -1 : operation.RelevantArea.EffortZoneID;
            command.Parameters.Add("@RelevantAreaStatRectID", OleDbType.Integer).Value = operation.RelevantArea == null ? -1 : operation.RelevantArea.StatisticalRectangleID;
            command.Parameters.Add("@RelevantAreaEconomicZoneID", OleDbType.Integer).Value = operation.RelevantArea == null ? -1 : operation.RelevantArea.EconomicalZoneID;
            
            command.Parameters.Add("@SerializedData", OleDbType.LongVarBinary).Value = operation.OperationData != null ? SerizalizeObject(operation.OperationData) : new byte[0];
            command.Parameters.Add("@CreationDateTimeUTC", OleDbType.Date).Value = operation.CreationLatLongTime.TimeUTC;
            command.Parameters.Add("@ReasonToCorrectOrDelete", OleDbType.VarChar).Value = !string.IsNullOrEmpty(operation.ReasonToCorrectOrDelete) ? operation.ReasonToCorrectOrDelete : DBNull.Value as object;
            
            command.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);
                command.ExecuteNonQuery();
                CloseConnection(Database.User);
            }
            catch(Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                CloseConnection(Database.User);
                return false;
            }

            if (!InsertOperationReportsIDs(operation))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the species links of an operation: all existing links are deleted, then one row
        /// is inserted per species. It stops at the first failed insert and returns false, keeping
        /// only the links inserted before it. Each species is expected to carry its database ID
        /// already, for example after InsertOrUpdateSpecies.
        /// </summary>
        public bool InsertStockOperationSpeciesIDs(int stockOperationID, List<BELNETEC.LORVORIX.Protocol.Model.Specie> species)
        {
            String delete = "DELETE * FROM StockOperation_Specie WHERE StockOperationID = " + stockOperationID.ToString();
            if(!ExecuteQuery(DataAccess.Database.User, delete))
            {
                return false;
            }

            foreach(BELNETEC.LORVORIX.Protocol.Model.Specie specie in species)
            {
                String insert = "INSERT INTO StockOperation_Specie (SpecieID, StockOperationID) VALUES (" +
                    Format(specie.ID) + ", " + Format(stockOperationID) + ")";

                if(!ExecuteQuery(DataAccess.Database.User, insert))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the SpecieID values linked to an operation. The query has no ORDER BY, so the
        /// order is not defined.
        /// </summary>
        public bool GetStockOperationSpeciesIDs(int stockOperationID, out List<int> speciesIDs)
        {
            speciesIDs = new List<int>();

            String query = "SELECT SpecieID FROM StockOperation_Specie WHERE StockOperation_Specie.StockOperationID = " + stockOperationID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    speciesIDs.Add(Convert.ToInt32(result["SpecieID"]));
                }

                result.Close();
                CloseConnection(Database.User);
                return true;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(DataAccess.Database.User);
                return false;
            }
        }

        /// <summary>
        /// Deletes the Specie rows linked to an operation and then the links themselves. The order
        /// matters: the first statement finds the species through the link table, so deleting the
        /// links first would leave the species rows in place.
        /// </summary>
        public bool DeleteAllStockOperationSpecies(int stockOperationID)
        {
            String query = "DELETE * FROM Specie WHERE Specie.ID IN (SELECT SpecieID FROM StockOperation_Specie WHERE StockOperationID = " + stockOperationID.ToString() + ")";
            if (!ExecuteQuery(DataAccess.Database.User, query))
            {
                return false;
            }

            query = "DELETE * FROM StockOperation_Specie WHERE StockOperationID = " + stockOperationID.ToString();
            if (!ExecuteQuery(DataAccess.Database.User, query))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Linked report IDs in ascending order. The list is empty when the operation has no links,
        /// and holds the IDs read so far on error.
        /// </summary>
        public bool GetOperationReportsIDs(int operationID, out List<int> reportsIDs)
        {
            reportsIDs = new List<int>();

            String query = "SELECT ReportID FROM Report_Operation WHERE OperationID = " + operationID.ToString() + " ORDER BY ReportID ASC";
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    reportsIDs.Add(Convert.ToInt32(result["ReportID"]));
                }

                result.Close();
                CloseConnection(Database.User);
                return true;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return false;
            }
        }

        /// <summary>
        /// Makes the stored links equal to operation.ReportsIDs by deleting every link of the
        /// operation and inserting one link per listed ID. A null list leaves the operation with no
        /// links. The first failed insert stops the loop and returns false.
        /// </summary>
        private bool InsertOperationReportsIDs(BELNETEC.LORVORIX.Model.StockOperation operation)
        {
            if (!this.DeleteOperationReportsIDs(operation.ID))
            {
                return false;
            }

            if (operation.ReportsIDs != null)
            {
                foreach (int reportId in operation.ReportsIDs)
                {
                    if (!this.InsertOperationReportID(operation.ID, reportId))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts one link row between an operation and a report, with both IDs written through
        /// Format(int).
        /// </summary>
        private bool InsertOperationReportID(int operationID, int reportID)
        {

            String delete = "INSERT INTO Report_Operation (OperationID, ReportID) VALUES (" + Format(operationID) + ", " + Format(reportID) + ")";
            if (!ExecuteQuery(DataAccess.Database.User, delete))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Removes all report links of one operation. Having nothing to delete still counts as
        /// success.
        /// </summary>
        private bool DeleteOperationReportsIDs(int operationID)
        {
            String delete = "DELETE FROM Report_Operation WHERE OperationID = " + operationID.ToString();
            return ExecuteQuery(DataAccess.Database.User, delete);
        }


        #endregion

        #region :: Specie..

        /// <summary>
        /// Saves a list of species: those with ID 0 are inserted, which sets their ID, and the rest
        /// are updated. It stops at the first failure, so species processed earlier stay saved.
        /// </summary>
        public bool InsertOrUpdateSpecies(List<BELNETEC.LORVORIX.Protocol.Model.Specie> species)
        {
            foreach(BELNETEC.LORVORIX.Protocol.Model.Specie s in species)
            {
                if(s.ID == 0)
                {
                    if(!InsertSpecie(s))
                    {
                        return false;
                    }
                }
                else
                {
                    if(!UpdateSpecie(s))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Loads one species row by ID through ReadSpecie. It returns false with a null specie when
        /// no row matches or on error.
        /// </summary>
        public bool GetSpecie(int specieID, out BELNETEC.LORVORIX.Protocol.Model.Specie specie)
        {
            specie = null;

            String query = "SELECT * FROM Specie WHERE ID = " + specieID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (result.Read())
                {
                    specie = ReadSpecie(result);
                    result.Close();

                    CloseConnection(Database.User);
                }
                else
                {
                    result.Close();
                    CloseConnection(Database.User);

                    return false;
                }
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts a species row and sets specie.ID to the highest ID in the table. FAOSpecie must
        /// not be null. A null FishProcessing or FAOGearType writes 0, and a null RelevantArea
        /// writes -1 into each area column. ReadSpecie turns the first two back into null, but
        /// returns the area as an object holding -1 IDs.
        /// </summary>
        public bool InsertSpecie(BELNETEC.LORVORIX.Protocol.Model.Specie specie)
        {
            String insert = "INSERT INTO Specie (FAOSpecieID, WeightOfFishKg, NumberOfFish, WeightHeldInNetsKg, NumberHeldInNets, FishProcessingID, NumberOfPackingUnits, FAOGearTypeID, RelevantAreaFROID, RelevantAreaEffortZoneID, RelevantAreaStatRectID, RelevantAreaEconomicZoneID) VALUES (" +
                Format(specie.FAOSpecie.ID) + ", " +
                Format(specie.WeightOfFishKg) + ", " +
                Format(specie.NumberOfFish) + ", " +
                Format(specie.WeightHeldInNetsKg) + ", " +
                Format(specie.NumberHeldInNets) + ", " +
                Format(specie.FishProcessing == null ? 0 : specie.FishProcessing.ID) + ", " +
                Format(specie.NumberOfPackingUnits) + ", " +
                Format(specie.FAOGearType == null ? 0 : specie.FAOGearType.ID) + ", " +
                Format(specie.RelevantArea == null ? -1 : specie.RelevantArea.FROID) + ", " +
                Format(specie.RelevantArea == null ? -1 : specie.RelevantArea.EffortZoneID) + ", " +
                Format(specie.RelevantArea == null ? -1 : specie.RelevantArea.StatisticalRectangleID) + ", " +
                Format(specie.RelevantArea == null ? -1 : specie.RelevantArea.EconomicalZoneID) + ")";

            if (!ExecuteQuery(DataAccess.Database.User, insert))
            {
                return false;
            }

            int specieId;
            if (!GetLastID(Database.User, "Specie", out specieId))
            {
                return false;
            }

            specie.ID = specieId;

            return true;
        }

        /// <summary>
        /// Deletes the species row with specie.ID. Link rows in StockOperation_Specie are not
        /// touched here.
        /// </summary>
        public bool DeleteSpecie(BELNETEC.LORVORIX.Protocol.Model.Specie specie)
        {
            String delete = "DELETE * FROM Specie WHERE ID = " + specie.ID.ToString();
            if (!ExecuteQuery(DataAccess.Database.User, delete))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the same columns as InsertSpecie, with the same null substitutions, to the row
        /// whose ID is specie.ID.
        /// </summary>
        public bool UpdateSpecie(BELNETEC.LORVORIX.Protocol.Model.Specie specie)
        {
            String update = "UPDATE Specie SET FAOSpecieID = " + Format(specie.FAOSpecie.ID) + ", WeightOfFishKg = " + Format(specie.WeightOfFishKg) + ", NumberOfFish = " +
                Format(specie.NumberOfFish) + ", WeightHeldInNetsKg = " + Format(specie.WeightHeldInNetsKg) + ", NumberHeldInNets = " + Format(specie.NumberHeldInNets) +
                ", FishProcessingID = " + Format(specie.FishProcessing == null ? 0 : specie.FishProcessing.ID) + ", NumberOfPackingUnits = " + Format(specie.NumberOfPackingUnits) + ", FAOGearTypeID = " +
                Format(specie.FAOGearType == null ? 0 : specie.FAOGearType.ID) + ", RelevantAreaFROID = " + Format(specie.RelevantArea == null ? -1 : specie.RelevantArea.FROID) +
                ", RelevantAreaEffortZoneID = " + Format(specie.RelevantArea == null ? -1 : specie.RelevantArea.EffortZoneID) + ", RelevantAreaStatRectID = " + Format(specie.RelevantArea == null ? -1 : specie.RelevantArea.StatisticalRectangleID) +
                ", RelevantAreaEconomicZoneID = " + Format(specie.RelevantArea == null ? -1 : specie.RelevantArea.EconomicalZoneID) + " WHERE ID = " + specie.ID.ToString();

            if (!ExecuteQuery(DataAccess.Database.User, update))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a reader row to a Specie. The weight columns are read with Convert.ToInt32; if a
        /// column holds a fraction, the value is rounded to the nearest whole number with halves
        /// going to the even one, so 12.5 reads back as 12.
        /// </summary>
        public BELNETEC.LORVORIX.Protocol.Model.Specie ReadSpecie(OleDbDataReader dr)
        {
            BELNETEC.LORVORIX.Protocol.Model.Specie specie = new BELNETEC.LORVORIX.Protocol.Model.Specie();

            specie.ID = Convert.ToInt32(dr["ID"]);

            specie.FAOSpecie = new BELNETEC.LORVORIX.Protocol.Model.FAOSpecie();
            specie.FAOSpecie.ID = Convert.ToInt32(dr["FAOSpecieID"]);

            specie.NumberHeldInNets = Convert.ToInt32(dr["NumberHeldInNets"]);

            specie.NumberOfFish = Convert.ToInt32(dr["NumberOfFish"]);

            specie.WeightHeldInNetsKg = Convert.ToInt32(dr["WeightHeldInNetsKg"]);

            specie.WeightOfFishKg = Convert.ToInt32(dr["WeightOfFishKg"]);

            // A zero or negative FishProcessingID or FAOGearTypeID leaves the reference null,
            // matching the 0 that the insert and update write for null.
            if (Convert.ToInt32(dr["FishProcessingID"]) > 0)
            {
                specie.FishProcessing = new BELNETEC.LORVORIX.Protocol.Model.FishProcessing();
                specie.FishProcessing.ID = Convert.ToInt32(dr["FishProcessingID"]);
            }

            specie.NumberOfPackingUnits = Convert.ToInt32(dr["NumberOfPackingUnits"]);

            if (Convert.ToInt32(dr["FAOGearTypeID"]) > 0)
            {
                specie.FAOGearType = new BELNETEC.LORVORIX.Protocol.Model.FAOGearType();
                specie.FAOGearType.ID = Convert.ToInt32(dr["FAOGearTypeID"]);
            }

            specie.RelevantArea = new BELNETEC.LORVORIX.Protocol.Model.RelevantArea();
            specie.RelevantArea.FROID = Convert.ToInt32(dr["RelevantAreaFROID"]);
            specie.RelevantArea.EffortZoneID = Convert.ToInt32(dr["RelevantAreaEffortZoneID"]);
            specie.RelevantArea.StatisticalRectangleID = Convert.ToInt32(dr["RelevantAreaStatRectID"]);
            specie.RelevantArea.EconomicalZoneID = Convert.ToInt32(dr["RelevantAreaEconomicZoneID"]);

            return specie;
        }

        #endregion

        #region :: Reports..

        /// <summary>
        /// Next sequence number for a report table: the current MAX plus one. Example: a MAX of 41
        /// gives 42. An empty table gives NULL, which prints as an empty string, so the result is
        /// 1. An error also gives 1, because seqNumber stays 0. On the error path the connection is
        /// closed twice, and the clamp in CloseConnection keeps the count at zero.
        /// </summary>
        private int GetReportSequenceNumber(String tablename)
        {
            int seqNumber = 0;

            String query = "SELECT MAX (SequenceNumber) FROM " + tablename;
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                result.Read();

                String strSeqNumber = result[0].ToString();
                if (strSeqNumber == "")
                {
                    seqNumber = 0;
                }
                else
                {
                    seqNumber = Convert.ToInt32(strSeqNumber);
                }

                result.Close();
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
            }

            CloseConnection(Database.User);

            return seqNumber + 1;
        }

        public int GetCatchReportSequenceNumber()
        {
            return GetReportSequenceNumber("CatchReport");
        }

        /// <summary>
        /// True when a CatchReport row with that sequence number exists. An error gives false after
        /// logging.
        /// </summary>
        public bool CheckIfCatchReportExists(int seq_num)
        {
            String query = "SELECT * FROM CatchReport WHERE SequenceNumber = " + seq_num.ToString();
            bool exists = false;
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                result.Read();

                exists = result.HasRows;

                result.Close();
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
            }

            CloseConnection(Database.User);

            return exists;
        }

        /// <summary>
        /// Loads the sequence numbers and dates of all catch reports into a DataTable. There is no
        /// catch, so query errors reach the caller.
        /// </summary>
        public DataTable GetCatchReportsList()
        {
            OpenConnection(Database.User);

            DataSet dataSet = new DataSet();

            OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT SequenceNumber, ReportDate FROM CatchReport", this.userConnection);

            adapter.Fill(dataSet);

            CloseConnection(Database.User);

            DataTable dataTable = dataSet.Tables[0];

            return dataTable;
        }

        public int GetNextCatchOnEntryReportSequenceNumber()
        {
            return GetReportSequenceNumber("CatchOnEntry");
        }


        /// <summary>
        /// Highest SequenceNumber in a report table, or -1 on error. On an empty table MAX gives
        /// NULL, the int cast throws, and the catch returns -1 in that case too.
        /// </summary>
        public int GetStoredReportID(String reportTableName)
        {
            String query = "SELECT MAX(SequenceNumber) FROM " + reportTableName;

            int result;

            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader reader = comm.ExecuteReader();

                reader.Read();

                if (reader.HasRows)
                {
                    result = (int)reader[0];
                }
                else
                {
                    result = -1;
                }

                reader.Close();
                CloseConnection(Database.User);

                return result;

            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return -1;
            }
        }

        /// <summary>
        /// Hands out serial numbers per relevant area and year, kept in ReportsSerialNumbers. If
        /// the row for an area and year holds 4, it is updated to 5 and 5 is returned; with no row,
        /// a row holding 1 is inserted and 1 is returned. A result of 0 means the lookup itself
        /// failed.
        /// </summary>
        public int GetNextReportSerialNumber(String relevantArea, int year)
        {
            String query = "SELECT * FROM ReportsSerialNumbers WHERE " +
                                "RelevantArea = " + Format(relevantArea) +
                                " AND " +
                                "SerialNumberYear = " + year.ToString();

            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();
              
                if(result.HasRows)
                {
                    result.Read();

                    int nextSerialNumber = (int)result["SerialNumber"] + 1;

                    //Update
                    query = "UPDATE ReportsSerialNumbers SET SerialNumber = " + nextSerialNumber.ToString() +
                        " WHERE " +
                                "RelevantArea = " + Format(relevantArea) +
                                " AND " +
                                "SerialNumberYear = " + year.ToString();
                    
                    ExecuteQuery(Database.User, query);

                    return nextSerialNumber;
                }
                else
                {
                    //Insert
                    query = "INSERT INTO ReportsSerialNumbers (RelevantArea, SerialNumber, SerialNumberYear) VALUES (" + Format(relevantArea) + ", 1, " + year.ToString() + ")";

	                ExecuteQuery(Database.User, query);

                    return 1;
                }
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return 0;
            }
        }

        /// <summary>
        /// Stores one onboard quantity line of a port-of-landing report. The quantity gets a dot as
        /// decimal separator, as in Format(double), and the success of the insert is not reported
        /// to the caller.
        /// </summary>
        public void StorePortOfLandingOnboardQuantity(int reportID, String specieAlphaCode, double quantity)
        {
            String insert = "INSERT INTO PortOfLandingReportOnboardQuantity (CatchReportSeqNumber, SpecieAlphaCode, Quantity) VALUES (" +
                reportID.ToString() + ", " + Format(specieAlphaCode) + ", " + quantity.ToString().Replace(",", ".") + ")";

            ExecuteQuery(Database.User, insert);
        }

        /// <summary>
        /// Stores one unloaded-species line of a port-of-landing report.
        /// GetPortOfLandingUnloadedSpecies reads these lines back.
        /// </summary>
        public void StorePortOfLandingUnloadedSpecies(int reportID, String specieAlphaCode, double quantity)
        {
            String insert = "INSERT INTO PortOfLandingReportUnloadedSpecies (CatchReportSeqNumber, SpecieAlphaCode, Quantity) VALUES (" +
                reportID.ToString() + ", " + Format(specieAlphaCode) + ", " + quantity.ToString().Replace(",", ".") + ")";

            ExecuteQuery(Database.User, insert);
        }

        /// <summary>
        /// Stores one onboard line of a catch-on-entry report. GetCatchOnEntryOnboardQuantity reads
        /// these lines back.
        /// </summary>
        public void StoreCatchOnEntryCatch(int reportID, String specieAlphaCode, double quantity)
        {
            String insert = "INSERT INTO CatchOnEntryOnboardSpecies (CatchReportSeqNumber, SpecieAlphaCode, Quantity) VALUES (" +
                reportID.ToString() + ", " + Format(specieAlphaCode) + ", " + quantity.ToString().Replace(",", ".") + ")";

            ExecuteQuery(Database.User, insert);
        }

        /// <summary>
        /// Includes the sub-area, which GetReportCatch reads back into each catch-on-exit line.
        /// </summary>
        public void StoreCatchOnExitCatch(int reportID, String specieAlphaCode, double quantity, String subArea)
        {
            String insert = "INSERT INTO CatchOnExitCatchSpecies (CatchReportSeqNumber, SpecieAlphaCode, Quantity, SubArea) VALUES (" +
                reportID.ToString() + ", " + Format(specieAlphaCode) + ", " + quantity.ToString().Replace(",", ".") + ", " + Format(subArea) + ")";

            ExecuteQuery(Database.User, insert);
        }

        /// <summary>
        /// Overload without a sub-area. When GetReportCatch reads such a line back, a NULL sub-area
        /// becomes an empty string.
        /// </summary>
        public void StoreCatchReportCatch(int reportID, String specieAlphaCode, double quantity)
        {
            String insert = "INSERT INTO CatchReportCatchSpecies (CatchReportSeqNumber, SpecieAlphaCode, Quantity) VALUES (" +
                reportID.ToString() + ", " + Format(specieAlphaCode) + ", " + quantity.ToString().Replace(",", ".") + ")";

            ExecuteQuery(Database.User, insert);
        }

        public void StoreCatchReportCatch(int reportID, String specieAlphaCode, double quantity, String subArea)
        {
            String insert = "INSERT INTO CatchReportCatchSpecies (CatchReportSeqNumber, SpecieAlphaCode, Quantity, SubArea) VALUES (" +
                reportID.ToString() + ", " + Format(specieAlphaCode) + ", " + quantity.ToString().Replace(",", ".") + ", " + Format(subArea) + ")";


            ExecuteQuery(Database.User, insert);
        }

        /// <summary>
        /// Lines are stored in TranshipmentDetails under TranshipmentID, which is the column
        /// GetTranshipmentReportSpecieQuantity filters on.
        /// </summary>
        public void StoreTranshipmentDetail(int reportID, String specieAlphaCode, double quantity)
        {
            String insert = "INSERT INTO TranshipmentDetails (TranshipmentID, SpecieAlphaCode, Quantity) VALUES (" +
                reportID.ToString() + ", " + Format(specieAlphaCode) + ", " + quantity.ToString().Replace(",", ".") + ")";

            ExecuteQuery(Database.User, insert);
        }
        #endregion

        #region :: OutBoxMessages..

        /// <summary>
        /// Runs a query and passes each row's values, in column order, to
        /// IndexableObjectFactory.CreateIndexableObject with the given type, collecting what it
        /// returns. Errors are logged and the objects built so far are returned.
        /// </summary>
        private ArrayList GetObjectCollection(String query, IndexableObjectType type)
        {
            Object o;
            ArrayList objList = new ArrayList();

            try
            {
                OleDbCommand comm = new OleDbCommand(query);
                comm.Connection = this.userConnection;
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    object[] dataArray = new object[result.FieldCount];
                    result.GetValues(dataArray);

                    o = IndexableObjectFactory.CreateIndexableObject(type, dataArray);

                    objList.Add(o);
                }

                result.Close();
            }
            catch(Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
            }

            return objList;
        }

        #endregion

        #region :: Reports Methods..

        /// <summary>
        /// All SequenceNumber values of a report table. The direct cast requires an int column; the
        /// catch returns the values read so far.
        /// </summary>
        private ArrayList GetReportsIDs(String tableName)
        {
            ArrayList idList = new ArrayList();

            String query = "SELECT SequenceNumber FROM " + tableName;
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    idList.Add((int)result[0]);
                }

                result.Close();

                CloseConnection(Database.User);

                return idList;

            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return idList;
            }
        }

        /// <summary>
        /// Same as GetReportsIDs, limited to one trip through the Trip column.
        /// </summary>
        private ArrayList GetReportsIDsFromTrip(String tableName, int tripNumber)
        {
            ArrayList idList = new ArrayList();

            String query = "SELECT SequenceNumber FROM " + tableName + " WHERE Trip = " + tripNumber.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    idList.Add((int)result[0]);
                }

                result.Close();

                CloseConnection(Database.User);

                return idList;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return idList;
            }
        }

        /// <summary>
        /// These wrappers bind the generic helpers to fixed report table names, so the table names
        /// used in the SQL come only from this class.
        /// </summary>
        public ArrayList GetCatchReportsIDs()
        {
            return GetReportsIDs("CatchReport");
        }

        public ArrayList GetCatchReportsIDsFromTrip(int tripNumber)
        {
            return GetReportsIDsFromTrip("CatchReport", tripNumber);
        }

        public ArrayList GetCatchOnEntryReportsIDs()
        {
            return GetReportsIDs("CatchOnEntry");
        }

        public ArrayList GetCatchOnEntryReportsIDsFromTrip(int tripNumber)
        {
            return GetReportsIDsFromTrip("CatchOnEntry", tripNumber);
        }

        public ArrayList GetPortOfLandingReportsIDsFromTrip(int tripNumber)
        {
            return GetReportsIDsFromTrip("PortOfLandingReport", tripNumber);
        }

        public ArrayList GetCatchOnExitReportsIDs()
        {
            return GetReportsIDs("CatchOnExit");
        }

        public ArrayList GetCatchOnExitReportsIDsFromTrip(int tripNumber)
        {
            return GetReportsIDsFromTrip("CatchOnExit", tripNumber);
        }

        public ArrayList GetTranshipmentsReportsIDs()
        {
            return GetReportsIDs("Transhipment");
        }

        public ArrayList GetTranshipmentsReportsIDsFromTrip(int tripNumber)
        {
            return GetReportsIDsFromTrip("Transhipment", tripNumber);
        }

        /// <summary>
        /// Date of one report, found by sequence number. There is no separate failure flag:
        /// DateTime.MinValue is returned both when the report is missing and on error.
        /// </summary>
        private DateTime GetReportDate(String tableName, int reportID)
        {
            String query = "SELECT ReportDate FROM " + tableName + " WHERE SequenceNumber = " + reportID.ToString(); ;
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    return DateTime.MinValue;
                }

                result.Read();

                DateTime reportDate = (DateTime)result[0];

                result.Close();

                CloseConnection(Database.User);

                return reportDate;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return DateTime.MinValue;
            }
        }

        public DateTime GetCatchOnEntryReportDate(int reportID)
        {
            return GetReportDate("CatchOnEntry", reportID);
        }

        public DateTime GetCatchOnExitReportDate(int reportID)
        {
            return GetReportDate("CatchOnExit", reportID);
        }

        public DateTime GetCatchReportDate(int reportID)
        {
            return GetReportDate("CatchReport", reportID);
        }

        public DateTime GetTranshipmentReportDate(int reportID)
        {
            return GetReportDate("Transhipment", reportID);
        }

        /// <summary>
        /// Rebuilds a port-of-landing report from its main row and its two quantity tables. Here
        /// latitude and longitude are stored as numbers, while the other report tables store them
        /// as text. A missing CorrectionMessageID defaults to 8008 and a missing ReportSerialNumber
        /// to 0. The other columns are cast directly and must not be NULL. A null result means
        /// there is no such report, or an error occurred.
        /// </summary>
        public BELNETEC.Mobile.Reports.CatchReports.PortOfLandingReport GetPortOfLandingReport(int reportID)
        {
            String query = "SELECT * FROM PortOfLandingReport WHERE SequenceNumber = " + reportID.ToString(); ;
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    return null;
                }

                result.Read();

                DateTime reportDate = (DateTime)result["ReportDate"];
                double latitude = (double)result["Latitude"];
                double longitude = (double)result["Longitude"];
                int messageID = (int)result["MessageID"];
                int tripID = (int)result["Trip"];
                String svalbardAuthorization = (String)result["SvalbardAuthorization"];
                String coastalState = (String)result["CostalState"];
                String portName = (String)result["PortName"];
                String relevantArea = (String)result["RelevantArea"];
                DateTime callAtPort = (DateTime)result["CallAtPort"];

                // Default used by every report reader in this class when the CorrectionMessageID
                // column is NULL.
                int correctionMessageId = 8008;
                if (result["CorrectionMessageID"] != DBNull.Value)
                {
                    correctionMessageId = (int)result["CorrectionMessageID"];
                }

                int reportSerialNumber = 0;
                if (result["ReportSerialNumber"] != DBNull.Value)
                {
                    reportSerialNumber = (int)result["ReportSerialNumber"];
                }

                String masterName = (String)result["MasterName"];

                // The reader is closed before the two detail queries, which reuse the connection
                // because it is still counted open.
                result.Close();

                ArrayList catchList = GetPortOfLandingOnboardQuantity(reportID);
                ArrayList unloadedSpecies = GetPortOfLandingUnloadedSpecies(reportID);

                BELNETEC.Mobile.Reports.CatchReports.PortOfLandingReport report = new BELNETEC.Mobile.Reports.CatchReports.PortOfLandingReport(
                    correctionMessageId,
                    reportDate,
                    latitude,
                    longitude,
                    svalbardAuthorization,
                    coastalState,
                    portName,
                    callAtPort,
                    catchList,
                    unloadedSpecies,
                    relevantArea,
                    masterName
                    );
                
                report.messageID = messageID; 
                report.reportID = reportID;
                report.reportSequenceNumber = reportSerialNumber;

                CloseConnection(Database.User);
                return report;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                return null;
            }
        }

        private ArrayList GetPortOfLandingOnboardQuantity(int catchReportID)
        {
            return GetReportCatch(catchReportID, "PortOfLandingReportOnboardQuantity");
        }

        private ArrayList GetPortOfLandingUnloadedSpecies(int catchReportID)
        {
            return GetReportCatch(catchReportID, "PortOfLandingReportUnloadedSpecies");
        }

        public BELNETEC.Mobile.Reports.CatchReports.CatchOnEntry GetCatchOnEntryReport(int reportID)
        {
            String query = "SELECT * FROM CatchOnEntry WHERE SequenceNumber = " + reportID.ToString(); ;
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    return null;
                }

                result.Read();

                DateTime reportDate = (DateTime)result["ReportDate"];
                double latitude = Convert.ToDouble((String)result["Latitude"]);
                double longitude = Convert.ToDouble((String)result["Longitude"]);
                String relevantArea = (String)result["RelevantArea"];

                int messageID = (int)result["MessageID"];

                String subArea = "";
                if (result["Subarea"] != DBNull.Value)
                {
                    subArea = (String)result["Subarea"];
                }

                String directedSpecie = "";
                if (result["DirectedSpecies"] != DBNull.Value)
                {
                    directedSpecie = (String)result["DirectedSpecies"];
                }

                // DateTime.MinValue stands for a start-of-fishing date that is missing.
                DateTime startFishingDate = DateTime.MinValue;
                if (result["StartOfFishingDate"] != DBNull.Value)
                {
                    startFishingDate = (DateTime)result["StartOfFishingDate"];
                }

                String startFishingZone = "";
                if (result["StartOfFishingZone"] != DBNull.Value)
                {
                    startFishingZone = (String)result["StartOfFishingZone"];
                }
                
                String svalbardAuthorization = "";
                if (result["SvalbardAuthorization"] != DBNull.Value)
                {
                    svalbardAuthorization = (String)result["SvalbardAuthorization"];
                }
               
                int correctionMessageId = 8008;
                if (result["CorrectionMessageID"] != DBNull.Value)
                {
                    correctionMessageId = (int)result["CorrectionMessageID"];
                }

                int reportSerialNumber = 0;
                if (result["ReportSerialNumber"] != DBNull.Value)
                {
                    reportSerialNumber = (int)result["ReportSerialNumber"];
                }

                String masterName = "";
                if (result["MasterName"] != DBNull.Value)
                {
                    masterName = (String)result["MasterName"];
                }

                result.Close();

                ArrayList catchList = GetCatchOnEntryOnboardQuantity(reportID);

                BELNETEC.Mobile.Reports.CatchReports.CatchOnEntry report = new BELNETEC.Mobile.Reports.CatchReports.CatchOnEntry(
                    correctionMessageId,
                    reportDate,
                    latitude,
                    longitude,
                    relevantArea,
                    catchList,
                    subArea,
                    directedSpecie,
                    startFishingZone,
                    startFishingDate,
                    svalbardAuthorization,
                    masterName
                    );

                report.messageID = messageID; 
                report.reportID = reportID;
                report.reportSequenceNumber = reportSerialNumber;

                CloseConnection(Database.User);
                return report;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a catch-on-exit report with its catch lines. FishingDays, MessageID and
        /// RelevantArea are required. SvalbardAuthorization, FishingZone, PortOfLanding and
        /// MasterName default to empty strings when NULL.
        /// </summary>
        public BELNETEC.Mobile.Reports.CatchReports.CatchOnExit GetCatchOnExitReport(int reportID)
        {
            String query = "SELECT * FROM CatchOnExit WHERE SequenceNumber = " + reportID.ToString(); ;
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    return null;
                }

                result.Read();

                DateTime reportDate = (DateTime)result["ReportDate"];
                double latitude = Convert.ToDouble((String)result["Latitude"]);
                double longitude = Convert.ToDouble((String)result["Longitude"]);
                String relevantArea = (String)result["RelevantArea"];
                int numOfFishDays = (int)result["FishingDays"];
                int messageID = (int)result["MessageID"];

                String svalbardAuthorization = "";
                String fishingZone = "";
                String portOfLanding = "";

                if (result["SvalbardAuthorization"] != DBNull.Value)
                {
                    svalbardAuthorization = (String)result["SvalbardAuthorization"];
                }
                if (result["FishingZone"] != DBNull.Value)
                {
                    fishingZone = (String)result["FishingZone"];
                }
                if (result["PortOfLanding"] != DBNull.Value)
                {
                    portOfLanding = (String)result["PortOfLanding"];
                }
                
                int correctionMessageId = 8008;
                if (result["CorrectionMessageID"] != DBNull.Value)
                {
                    correctionMessageId = (int)result["CorrectionMessageID"];
                }

                int reportSerialNumber = 0;
                if (result["ReportSerialNumber"] != DBNull.Value)
                {
                    reportSerialNumber = (int)result["ReportSerialNumber"];
                }

                String masterName = "";
                if (result["MasterName"] != DBNull.Value)
                {
                    masterName = (String)result["MasterName"];
                }

                result.Close();

                ArrayList catchList = GetCatchOnExitCatches(reportID);

                BELNETEC.Mobile.Reports.CatchReports.CatchOnExit report = new BELNETEC.Mobile.Reports.CatchReports.CatchOnExit(
                    correctionMessageId,
                    reportDate,
                    latitude,
                    longitude,
                    relevantArea,
                    catchList,
                    numOfFishDays,
                    svalbardAuthorization,
                    fishingZone,
                    portOfLanding,
                    masterName);

                report.messageID = messageID; 
                report.reportID = reportID;
                report.reportSequenceNumber = reportSerialNumber;

                CloseConnection(Database.User);
                return report;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a catch report with its lines from CatchReportCatchSpecies. The
        /// LicencaCantarilho column supplies the license number argument, and it defaults to an
        /// empty string when NULL.
        /// </summary>
        public BELNETEC.Mobile.Reports.CatchReports.CatchReport GetCatchReport(int reportID)
        {
            String query = "SELECT * FROM CatchReport WHERE SequenceNumber = " + reportID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    return null;
                }

                result.Read();

                DateTime reportDate = (DateTime)result["ReportDate"];
                double latitude = Convert.ToDouble((String)result["Latitude"]);
                double longitude = Convert.ToDouble((String)result["Longitude"]);
                int numOfFishDays = (int)result["FishingDays"];
                int messageID = (int)result["MessageID"];
                String relevantArea = (String)result["RelevantArea"];
                     
                String svalbardAuthorization = "";
                if (result["SvalbardAuthorization"] != DBNull.Value)
                {
                    svalbardAuthorization = (String)result["SvalbardAuthorization"];    
                }

                String fishingZone = "";
                if (result["FishingZone"] != DBNull.Value)
                {
                    fishingZone = (String)result["FishingZone"];
                }
                
                int correctionMessageId = 8008;
                if (result["CorrectionMessageID"] != DBNull.Value)
                {
                    correctionMessageId = (int)result["CorrectionMessageID"];
                }

                int reportSerialNumber = 0;
                if (result["ReportSerialNumber"] != DBNull.Value)
                {
                    reportSerialNumber = (int)result["ReportSerialNumber"];
                }

                String masterName = "";
                if (result["MasterName"] != DBNull.Value)
                {
                    masterName = (String)result["MasterName"];
                }

                String licenseNumber = "";
                if (result["LicencaCantarilho"] != DBNull.Value)
                {
                    licenseNumber = (String)result["LicencaCantarilho"];
                }
                

                result.Close();

                ArrayList catchList = GetCatchReportCatchesQuantity(reportID);

                BELNETEC.Mobile.Reports.CatchReports.CatchReport report = new BELNETEC.Mobile.Reports.CatchReports.CatchReport(
                    correctionMessageId,
                    reportDate,
                    latitude,
                    longitude,
                    catchList,
                    numOfFishDays,
                    relevantArea,
                    svalbardAuthorization,
                    fishingZone,
                    masterName,
                    licenseNumber);

                report.messageID = messageID; 
                report.reportID = reportID;
                report.reportSequenceNumber = reportSerialNumber;

                CloseConnection(Database.User);
                return report;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a transhipment report. The direction comes from which vessel column is filled:
        /// a NULL FromVessel means the catch went to ToVessel and received is false; otherwise it
        /// came from FromVessel and received is true. A NULL predicted operation date becomes
        /// DateTime.MinValue.
        /// </summary>
        public BELNETEC.Mobile.Reports.CatchReports.TranshipmentReport GetTranshipmentReport(int reportID)
        {
            String query = "SELECT * FROM Transhipment WHERE SequenceNumber = " + reportID.ToString();
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    return null;
                }

                result.Read();

                DateTime reportDate = (DateTime)result["ReportDate"];
                double latitude = Convert.ToDouble((String)result["Latitude"]);
                double longitude = Convert.ToDouble((String)result["Longitude"]);
                String otherShipIRCS;
                bool received;
                if (result["FromVessel"] == DBNull.Value)
                {
                    received = false;
                    otherShipIRCS = (String)result["ToVessel"];
                }
                else
                {
                    received = true;
                    otherShipIRCS = (String)result["FromVessel"];
                }
                int messageID = (int)result["MessageID"];
                
                String zone = "";
                if (result["MainArea"] != DBNull.Value)
                {
                    zone = (String)result["MainArea"];
                }

                String svalbardAuthorization = "";
                if (result["SvalbardAuthorization"] != DBNull.Value)
                {
                    svalbardAuthorization = (String)result["SvalbardAuthorization"];
                }

                DateTime predictedOpDate = DateTime.MinValue;
                if (result["PredictedOperationDate"] != DBNull.Value)
                {
                    predictedOpDate = (DateTime)result["PredictedOperationDate"];
                }

                int correctionMessageId = 8008;
                if (result["CorrectionMessageID"] != DBNull.Value)
                {
                    correctionMessageId = (int)result["CorrectionMessageID"];
                }

                int reportSerialNumber = 0;
                if (result["ReportSerialNumber"] != DBNull.Value)
                {
                    reportSerialNumber = (int)result["ReportSerialNumber"];
                }

                String masterName = "";
                if (result["MasterName"] != DBNull.Value)
                {
                    masterName = (String)result["MasterName"];
                }

                result.Close();

                ArrayList specieList = GetTranshipmentReportSpecieQuantity(reportID);

                BELNETEC.Mobile.Reports.CatchReports.TranshipmentReport report = new BELNETEC.Mobile.Reports.CatchReports.TranshipmentReport(
                    correctionMessageId,
                    reportDate,
                    latitude,
                    longitude,
                    otherShipIRCS,
                    specieList,
                    received,
                    zone,
                    svalbardAuthorization,
                    predictedOpDate,
                    masterName);
                
                report.messageID = messageID;
                report.reportID = reportID;
                report.reportSequenceNumber = reportSerialNumber;

                CloseConnection(Database.User);
                return report;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return null;
            }
        }

        private ArrayList GetCatchOnEntryOnboardQuantity(int catchReportID)
        {
            return GetReportCatch(catchReportID, "CatchOnEntryOnboardSpecies");
        }

        private ArrayList GetCatchOnExitCatches(int catchReportID)
        {
            return GetReportCatch(catchReportID, "CatchOnExitCatchSpecies");
        }

        private ArrayList GetCatchReportCatchesQuantity(int catchReportID)
        {
            return GetReportCatch(catchReportID, "CatchReportCatchSpecies");
        }

        /// <summary>
        /// Reads transhipment lines as CatchDetail objects without a sub-area. An empty result
        /// returns the empty list, while an error returns null.
        /// </summary>
        private ArrayList GetTranshipmentReportSpecieQuantity(int transReportID)
        {
            String query = "SELECT * FROM TranshipmentDetails WHERE TranshipmentID = " + transReportID.ToString();
            ArrayList specieList = new ArrayList();

            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    return specieList;
                }

                while (result.Read())
                {
                    String specieAlphaCode = (String)result["SpecieAlphaCode"];
                    double quantity = (double)result["Quantity"];
                    int specieDetailID = (int)result["TranshipmentDetailID"];

                    specieList.Add(new BELNETEC.Mobile.CatchDetail(specieDetailID, specieAlphaCode, quantity));
                }

                result.Close();

                CloseConnection(Database.User);
                return specieList;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return null;
            }
        }

        /// <summary>
        /// Reads the catch lines of any report detail table keyed by CatchReportSeqNumber. It
        /// returns an empty list when there are no lines and null on error, rather than a partial
        /// list.
        /// </summary>
        private ArrayList GetReportCatch(int catchReportID, String tableName)
        {
            String query = "SELECT * FROM " + tableName + " WHERE CatchReportSeqNumber = " + catchReportID.ToString();
            ArrayList catchList = new ArrayList();

            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    result.Close();
                    CloseConnection(Database.User);
                    return catchList;
                }

                while (result.Read())
                {
                    String specieAlphaCode = (String)result["SpecieAlphaCode"];
                    String subArea;
                    double quantity = (double)result["Quantity"];
                    int specieDetailID = (int)result["ID"];

                    // Reading SubArea is wrapped on its own because a detail table may lack that
                    // column; the reader indexer then throws. In that case the line gets an empty
                    // sub-area instead of failing the whole list.
                    try
                    {
                        if (result["SubArea"] != DBNull.Value)
                        {
                            subArea = (String)result["SubArea"];
                        }
                        else
                        {
                            subArea = "";
                        }
                    }
                    catch (Exception e1)
                    {
                        BELNETEC.Utilities.Logger.WriteError(e1);
                        subArea = "";
                    }

                    catchList.Add(new BELNETEC.Mobile.CatchDetail(specieDetailID, specieAlphaCode, quantity, subArea));

                }

                result.Close();

                CloseConnection(Database.User);
                return catchList;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return null;
            }
        }


        /// <summary>
        /// Looks up the sending state of the message linked to a report and maps it to a Portuguese
        /// label. Sending and Issued share one label, Sent and Delivered share one, and Failed and
        /// Not Delivered share one. Any other state, a missing linked message or an error gives the
        /// undefined-state label.
        /// </summary>
        private String GetMessageStateOfReport(String reportTable, int reportID)
        {
            String stateString;

            String query = "SELECT " +
                reportTable + ".SequenceNumber, " +
                reportTable + ".MessageID, " +
                "SHEELMessagesToSend.State, " +
                "SHEELMessagesToSend.MessageID " +
                "FROM " +
                reportTable + ", " +
                "SHEELMessagesToSend " +
                "WHERE " +
                reportTable + ".SequenceNumber = " + reportID.ToString() +
                " AND " + 
                reportTable + ".MessageID = " + "SHEELMessagesToSend.MessageID";

            ArrayList messageResumeItemList = new ArrayList();

            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                if (!result.HasRows)
                {
                    result.Close();
                    CloseConnection(Database.User);
                    return "Estado Indefinido";
                }

                result.Read();

                // State is stored as text. The cast throws on NULL, which leads to the catch and
                // the undefined-state label.
                stateString= (string)result["State"];                       

                result.Close();

                CloseConnection(Database.User);

            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return "Estado Indefinido";
            }

            switch (stateString)
            {
                case "ToBeSent": return "Para Enviar";
                case "Sending": return "A enviar";
                case "Issued": return "A enviar";
                case "Sent": return "Enviada";
                case "Delivered": return "Enviada";
                case "Failed": return "Falhou envio";
                case "Not Delivered": return "Falhou envio";
                default: return "Estado Indefinido";
            }
        }

        public String GetCatchOnEntryReportMessageState(int reportID)
        {
            return GetMessageStateOfReport("CatchOnEntry", reportID);
        }

        public String GetCatchOnExitReportMessageState(int reportID)
        {
            return GetMessageStateOfReport("CatchOnExit", reportID);
        }

        public String GetCatchReportMessageState(int reportID)
        {
            return GetMessageStateOfReport("CatchReport", reportID);
        }

        public String GetTranshipmentReportMessageState(int reportID)
        {
            return GetMessageStateOfReport("Transhipment", reportID);
        }

        #endregion

        #region :: NEW (NAO UTILIZADOS)..

        /// <summary>
        /// Returns the GUIIDs of all stock operations linked to a report, in ascending GUIID order,
        /// by joining StockOperation with Report_Operation.
        /// </summary>
        public bool GetReportOperationsGUIIDs(int reportID, out List<int> operationsGUIIDs)
        {
            operationsGUIIDs = new List<int>();

            String query = @"SELECT GUIID FROM StockOperation, Report_Operation WHERE StockOperation.ID = Report_Operation.OperationID 
                             AND Report_Operation.ReportID = " + reportID.ToString() + " ORDER BY StockOperation.GUIID ASC";
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    operationsGUIIDs.Add(Convert.ToInt32(result["GUIID"]));
                }

                result.Close();
                CloseConnection(Database.User);
                return true;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return false;
            }
        }

        #endregion

        #region :: FishProcessingsUsed..

        /// <summary>
        /// Loads every processing row, including deleted ones. The freshness, presentation and
        /// preservation types are always created, even with ID 0, while a zero packaging type stays
        /// null. That matches the insert, which writes 0 for a null packaging type.
        /// </summary>
        public bool GetFishProcessingsUsed(out List<BELNETEC.LORVORIX.Protocol.Model.FishProcessing> processings)
        {
            processings = new List<BELNETEC.LORVORIX.Protocol.Model.FishProcessing>();

            String query = "SELECT * FROM FishProcessingsUsed";
            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                while (result.Read())
                {
                    BELNETEC.LORVORIX.Protocol.Model.FishProcessing processing = new BELNETEC.LORVORIX.Protocol.Model.FishProcessing();

                    processing.ID = Convert.ToInt32(result["ID"]);

                    processing.Name = Convert.ToString(result["FishProcessingName"]);

                    processing.Deleted = Convert.ToBoolean(result["Deleted"]);

                    processing.FishFreshnessType = new BELNETEC.LORVORIX.Protocol.Model.FishFreshnessCategory();
                    processing.FishFreshnessType.ID = Convert.ToInt32(result["FishFreshnessTypeID"]);

                    //No caso da DB devolver o valor 0.. o valor por defeito e NULL, logo não criar objecto.. 
                    if (Convert.ToInt32(result["FishPackagingTypeID"]) != 0)
                    {
                        processing.FishPackagingType = new BELNETEC.LORVORIX.Protocol.Model.FishPackagingType();
                        processing.FishPackagingType.ID = Convert.ToInt32(result["FishPackagingTypeID"]);
                    }

                    processing.FishPresentationType = new BELNETEC.LORVORIX.Protocol.Model.FishPresentationType();
                    processing.FishPresentationType.ID = Convert.ToInt32(result["FishPresentationTypeID"]);

                    processing.FishStateOfPreservationType = new BELNETEC.LORVORIX.Protocol.Model.FishPreservationState();
                    processing.FishStateOfPreservationType.ID = Convert.ToInt32(result["FishStateOfPreservationTypeID"]);

                    processing.AvgWeightPerPackingUnitKg = Convert.ToInt32(result["AvgWeightPerPackingUnitKg"]);

                    processings.Add(processing);
                }

                result.Close();
                CloseConnection(Database.User);

                return true;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                return false;
            }            
        }

        /// <summary>
        /// Inserts a processing row and sets its ID to the highest ID in the table.
        /// FishFreshnessType, FishPresentationType and FishStateOfPreservationType must be set,
        /// because their IDs are read directly; only FishPackagingType may be null.
        /// </summary>
        public bool InsertFishProcessingUsed(BELNETEC.LORVORIX.Protocol.Model.FishProcessing processing)
        {
             String insert = "INSERT INTO FishProcessingsUsed (AvgWeightPerPackingUnitKg, FishFreshnessTypeID, FishPackagingTypeID, FishPresentationTypeID, Deleted, FishStateOfPreservationTypeID, FishProcessingName) VALUES ("+ 
                 processing.AvgWeightPerPackingUnitKg.ToString() + ", " +
                processing.FishFreshnessType.ID.ToString() + ", " +
                Format(processing.FishPackagingType == null? 0 : processing.FishPackagingType.ID) + ", " +
                processing.FishPresentationType.ID.ToString() + ", " +
                processing.Deleted.ToString() + ", " +
                processing.FishStateOfPreservationType.ID.ToString() + ", " +
                Format(processing.Name) + ")";

            if (!ExecuteQuery(DataAccess.Database.User, insert))
            {
                return false;
            }

            int processingId;
            if (!GetLastID(Database.User, "FishProcessingsUsed", out processingId))
            {
                return false;
            }

            processing.ID = processingId;

            return true;
        }

        /// <summary>
        /// Updates every column of the processing row whose ID is processing.ID, with the same null
        /// rules as the insert.
        /// </summary>
        public bool UpdateFishProcessingUsed(BELNETEC.LORVORIX.Protocol.Model.FishProcessing processing)
        {
            String update = "UPDATE FishProcessingsUsed SET AvgWeightPerPackingUnitKg = " + 
                processing.AvgWeightPerPackingUnitKg.ToString() + ", " + 
                "FishFreshnessTypeID = " + processing.FishFreshnessType.ID.ToString() + ", " + 
                "FishPackagingTypeID = " + Format(processing.FishPackagingType == null ? 0 : processing.FishPackagingType.ID) + ", " +
                "FishPresentationTypeID = " + processing.FishPresentationType.ID.ToString() + ", " +
                "Deleted = " + processing.Deleted.ToString() + ", " + 
                "FishStateOfPreservationTypeID = " + processing.FishStateOfPreservationType.ID.ToString() + ", " + 
                "FishProcessingName = " + Format(processing.Name) + " " + 
                " WHERE ID = " + processing.ID.ToString();

            return ExecuteQuery(Database.User, update);  
        }
        #endregion

        #region MonicapCommunicationLibrary


        //Estado relativo a mensagens
        public MessageState VerifyMessageState(int msgid)
        {
            // Reads the State column of one outbox message and casts it to the message state enum.
            // Unlike the other readers, it rethrows after logging, so the caller must handle
            // errors. A missing message also ends in the catch, because reading the first column
            // of an empty result throws.
            String query = "SELECT State FROM MessagesOutbox WHERE MessageID = " + msgid.ToString();

            OleDbCommand comm = new OleDbCommand(query);
            comm.Connection = this.userConnection;

            try
            {
                OpenConnection(Database.User);

                OleDbDataReader result = comm.ExecuteReader();

                ExecuteQuery(Database.User, query);

                result.Read();

                MessageState msgstat = (MessageState)result[0];

                CloseConnection(Database.User);

                return msgstat;
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);

                Console.WriteLine(ex.ToString());
                CloseConnection(Database.User);
                throw;
            }
        }

        /// <summary>
        /// Devolve a lista de mensagens que existem na base de dados para uma determinada viagem.
        /// </summary>
        public List<MonicapOutMessage> GetMonicapOutMessagesByTrip(int trip)
        {
            // Builds the list from GetObjectCollection, with messages ordered by MessageDate. Each
            // collected item is cast in the foreach, so an item of another type would throw here;
            // an error in the query itself gives an empty or partial list instead.
            List<MonicapOutMessage> msgList = new List<MonicapOutMessage>();
            
            String query = "SELECT * FROM MessagesOutbox WHERE TripID = " + trip.ToString() + " ORDER BY MessageDate ASC";
            ArrayList objList = GetObjectCollection(query, IndexableObjectType.MonicapOutMessage);

            foreach (MonicapOutMessage msg in objList)
            {
                msgList.Add(msg);
            }

            return msgList;
        }
        

        #endregion


    }
}
