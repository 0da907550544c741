/*
 * Exceptions raised by the data mappers, so callers can tell a missing setup, a wrong argument, a
 * row-count mismatch or a failed SQL command apart. The mappers wrap any exception from inside
 * their try blocks in one of the DB* command exceptions. They pass the command they built, so the
 * message shows the SQL with parameter values filled in. Those messages are a resource text plus a
 * space plus the table name.
 */
using System;
using System.Data.Common;

namespace BELNETEC.DataAccess.DataMappers
{
    /// <summary>
    /// Thrown by mapper operations when DBConnection is null, before any command is created.
    /// </summary>
    public class ConnectionSettingsNotSetException : ApplicationException
    {
        public ConnectionSettingsNotSetException() 
            : base("Connection settings not defined.")
        {
        }
    }  

    /// <summary>
    /// Thrown when ExecuteNonQuery reports anything other than exactly one row, including zero or
    /// two.
    /// </summary>
    public class NoRowsAffectedException : ApplicationException
    {
        public NoRowsAffectedException() : base("No rows affected by the SQL statement.") {}
        
        public NoRowsAffectedException(LORVORIX.Protocol.Model.DomainObject obj)
            : base(string.Format("No rows affected by the SQL statement for Domain Object with ID: {0} and type : {1}.", obj.ID, obj.GetType())) { }

        /// <summary>
        /// Used by Delete(int), which only has the ID.
        /// </summary>
        public NoRowsAffectedException(int objID)
            : base(string.Format("No rows affected by the SQL statement for Domain Object with ID: {0}.", objID)) { }
    }

    /// <summary>
    /// Thrown when the subject's exact runtime type differs from the mapper's DomainObjectType, so
    /// a subclass instance is rejected too.
    /// </summary>
    public class InvalidDomainObjectException : ArgumentException
    {
        public InvalidDomainObjectException()
            : base("Argument Domain Object it's not valid for this Data Mapper.") { }
    }

    /// <summary>
    /// Wraps any failure while creating or test-opening the connection in SetDBConnectionSettings.
    /// </summary>
    public class SettingConnectionException : ApplicationException
    {
        public SettingConnectionException(Exception innerException) 
            : base(Resources.SettingConnectionException, innerException) { }
    }

    public class DBExecuteCommandException : ApplicationException
    {
        /// <summary>
        /// The base is given an empty message, so this override supplies the built text instead.
        /// </summary>
        public override string Message
        {
            get { return this.message; }
        }

        private string message = "";

        public DBExecuteCommandException(string message, Exception innerException) : base("", innerException)
        {
            this.message = message;
        }

        public DBExecuteCommandException(string message, Exception innerException, DbCommand dbCommand)
            : base("", innerException)
        {
            // The command is still null when the failure happened before CreateCommand, for
            // example while opening the connection; only the plain message is kept then.
            if (dbCommand == null)
            {
                this.message = message;
                return;
            }

            string statement = dbCommand.CommandText;

            // Each parameter name in the SQL text is replaced by its value's ToString, or by an
            // empty string for null; e.g. "DELETE FROM [T] WHERE ID = @ID" with @ID = 5 becomes
            // "DELETE FROM [T] WHERE ID = 5".
            foreach (DbParameter parameter in dbCommand.Parameters)
            {
                string paramValue = "";
                if (parameter.Value != null) { paramValue = parameter.Value.ToString(); }

                statement = statement.Replace(parameter.ParameterName, paramValue);
            }

            this.message = string.Format("{0}, SQL Statement: {1}", message, statement);
        }
    }

    public class DBInsertException : DBExecuteCommandException
    {
        public DBInsertException(Exception innerException, string table) 
            : base(Resources.DBInsertException + " " + table, innerException) { }

        public DBInsertException(Exception innerException, string table, DbCommand dbCommand)
            : base(Resources.DBInsertException + " " + table, innerException, dbCommand) { }
    }

    public class DBUpdateException : DBExecuteCommandException
    {
        public DBUpdateException(Exception innerException, string table) 
            : base(Resources.DBUpdateException + " " + table, innerException) { }

        public DBUpdateException(Exception innerException, string table, DbCommand dbCommand)
            : base(Resources.DBUpdateException + " " + table, innerException, dbCommand) { }
    }

    public class DBDeleteException : DBExecuteCommandException
    {
        public DBDeleteException(Exception innerException, string table) 
            : base(Resources.DBDeleteException + " " + table, innerException) { }

        public DBDeleteException(Exception innerException, string table, DbCommand dbCommand) 
            : base(Resources.DBDeleteException + " " + table, innerException, dbCommand) { }
    }

    /// <summary>
    /// Thrown by all read paths; SQLExecuteQueryDT passes "&lt;unknow table&gt;" as the table.
    /// </summary>
    public class DBFindException : DBExecuteCommandException
    {
        public DBFindException(Exception innerException, string table) 
            : base(Resources.DBFindException + " " + table, innerException) { }

        public DBFindException(Exception innerException, string table, DbCommand dbCommand) 
            : base(Resources.DBFindException + " " + table, innerException, dbCommand) { }
    }

    public class DBExecutNonQueryException : DBExecuteCommandException
    {
        public DBExecutNonQueryException(Exception innerException, string table) 
            : base(Resources.DBExecutNonQueryException + " " + table, innerException) { }

        public DBExecutNonQueryException(Exception innerException, string table, DbCommand dbCommand) 
            : base(Resources.DBExecutNonQueryException + " " + table, innerException, dbCommand) { }
    }

    /// <summary>
    /// Derives straight from ApplicationException because FindNextDBID passes only the table, never
    /// a command.
    /// </summary>
    public class DBGettingNewAutoID : ApplicationException
    {
        public DBGettingNewAutoID(Exception innerException, string table) 
            : base(Resources.DBGettingNewAutoID + " " + table, innerException) { }
    }

    /// <summary>
    /// Raised when BeginTransaction finds a transaction already active, or when Commit or Rollback
    /// finds none.
    /// </summary>
    public class DBTransactionException : ApplicationException
    {
        public DBTransactionException(string message, Exception innerException) 
            : base(message, innerException) { }

        public DBTransactionException(string message) : base(message) { }
    }
}
