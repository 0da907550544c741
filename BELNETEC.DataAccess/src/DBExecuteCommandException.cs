/*
 * Database exceptions for failed commands, with one subclass per operation kind, each prefixing a
 * resource string to the table name. DBExecuteCommandException stores the final text itself and
 * overrides Message, so each constructor passes the base an empty string. When a command is
 * supplied, its SQL is appended with each parameter name replaced by that parameter's value,
 * giving a readable statement. DBGettingNewAutoID and DBTransactionException derive straight from
 * DbException and keep the base message.
 */
using System;
using System.Data.Common;
using Properties = BELNETEC.LORVORIX.DataAccess;

namespace BELNETEC.DataAccess
{
    public class DBExecuteCommandException : DbException
    {
       /// <summary>
       /// Returns the stored text instead of the base message, which every constructor of this
       /// class sets to an empty string.
       /// </summary>
       public override string Message { get { return message; } }
       string message = "";
       public DBExecuteCommandException( string message, Exception innerException )
            : base( "", innerException )
        {
            this.message = message;
        }

       /// <summary>
       /// With a null command this ends up like the two-argument constructor, keeping the message
       /// unchanged.
       /// </summary>
       public DBExecuteCommandException( string message, Exception innerException, DbCommand dbCommand )
          : base("", innerException)
        {
            if (dbCommand == null)
            {
                this.message = message;
                return;
            }

            string commandText = dbCommand.CommandText;
            // Parameters are substituted in collection order by plain text replacement: "SELECT *
            // FROM T WHERE ID = @id" with @id = 5 becomes "SELECT * FROM T WHERE ID = 5", and a
            // null value is replaced by an empty string.
            foreach (DbParameter parameter in dbCommand.Parameters)
            {
                string value = "";
                if( parameter.Value != null ) value = parameter.Value.ToString();
                commandText = commandText.Replace(parameter.ParameterName, value);
            }

            // The result is the given message, then ", SQL Statement: ", then the substituted
            // text.
            this.message = string.Format("{0}, SQL Statement: {1}", message, commandText);
        }
    }

    /// <summary>
    /// The message is the DBInsertException resource text, a space and the table name; the update,
    /// delete, find and non-query classes below follow the same pattern with their own resource
    /// entries.
    /// </summary>
    public class DBInsertException : DBExecuteCommandException
    {
       public DBInsertException( Exception innerException, string table )
            : base( Properties.Resources.DBInsertException + " " + table, innerException )
        {
        }

       public DBInsertException( Exception innerException, string table, DbCommand dbCommand )
            : base( Properties.Resources.DBInsertException + " " + table, innerException, dbCommand )
        {
        }
    }

    public class DBUpdateException : DBExecuteCommandException
    {
        public  DBUpdateException( Exception innerException, string table )
            : base( Properties.Resources.DBUpdateException + " " + table, innerException )
        {
        }

       public DBUpdateException( Exception innerException, string table, DbCommand dbCommand )
            : base( Properties.Resources.DBUpdateException + " " + table, innerException, dbCommand )
        {
        }
    }

    public class DBDeleteException : DBExecuteCommandException
    {
        public DBDeleteException( Exception innerException, string table )
            : base( Properties.Resources.DBDeleteException + " " + table, innerException )
        {
        }

       public DBDeleteException( Exception innerException, string table, DbCommand dbCommand )
            : base( Properties.Resources.DBDeleteException + " " + table, innerException, dbCommand )
        {
        }
    }

    public class DBFindException : DBExecuteCommandException
    {
        public DBFindException( Exception innerException, string table )
            : base( Properties.Resources.DBFindException + " " + table, innerException )
        {
        }

       public DBFindException( Exception innerException, string table, DbCommand dbCommand )
            : base( Properties.Resources.DBFindException + " " + table, innerException, dbCommand )
        {
        }
    }

    public class DBExecutNonQueryException : DBExecuteCommandException
    {
       public DBExecutNonQueryException( Exception innerException, string table )
            : base( Properties.Resources.DBExecutNonQueryException + " " + table, innerException )
        {
        }

       public DBExecutNonQueryException( Exception innerException, string table, DbCommand dbCommand )
            : base( Properties.Resources.DBExecutNonQueryException + " " + table, innerException, dbCommand )
        {
        }
    }

    public class DBGettingNewAutoID : DbException
    {
       public DBGettingNewAutoID( Exception innerException, string table )
            : base( Properties.Resources.DBGettingNewAutoID + " " + table, innerException )
        {
        }
    }


    public class DBTransactionException : DbException
    {
        public DBTransactionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public DBTransactionException(string message)
            : base(message)
        {
        }
    }

}
