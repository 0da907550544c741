using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using BELNETEC.LORVORIX.Model;
using BELNETEC.DataAccess.DBSession;
using BELNETEC.LORVORIX.Protocol.Model;


namespace BELNETEC.DataAccess.DataMappers
{
    /// <summary>
    /// Object Mapper for the Users Mapper class.
    /// Define all mappings.
    /// </summary>
    public class UserMapper : AbstractMapper
    {
        private static UserMapper instance = null;

        /// <summary>
        /// protected constructor - respects singleton pattern.
        /// </summary>
        protected UserMapper()
        { }

        /// <summary>
        /// Obtain an instance of this class
        /// </summary>
        public static UserMapper Instance
        {
            get
            {
                // singleton pattern
                if (instance == null)
                {
                    // Lazy creation without a lock: concurrent first calls can each build an
                    // instance, and only the last one assigned is kept.
                    instance = new UserMapper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Name of the table associated to this mapper.
        /// </summary>
        protected override string TableName
        {
            get { return "Users"; }
        }

        /// <summary>
        /// Map between User fields and the Users table columns
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get
            {
                // Must be in sync with the DB -> select * from Users
                return new string[]{
                      "UserName"
                    , "PasswordEncrypted"
                    , "Type"
                    , "Deleted"
                    , "RememberPassword"
                    , "LoginName"
                    , "Address"
                };
            }
        }

        /// <summary>
        /// Defines the object as having automatic database-created ID.
        /// </summary>
        public override bool AutoID
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the object type handled by this class (User)
        /// </summary>
        protected override Type DomainObjectType
        {
            get { return typeof(User); }
        }

        /// <summary>
        /// Specialized 'load' method for User subject.
        /// </summary>
        /// <param name="id">The unique identifier of the object.</param>
        /// <param name="dataReader">The database data reader.</param>
        /// <returns>The loaded object.</returns>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            User obj = new User();
            // Column 0 holds the ID, so the mapped fields start at 1 and must follow
            // TableColumnsNames in order.
            int idx = 1;

            // UserName (String) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.UserName = dataReader.GetString(idx);
            idx++;

            // PasswordEncrypted (String) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.PasswordEncrypted = dataReader.GetString(idx);
            idx++;

            // Type (Int) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.Type = (UserType)dataReader.GetInt32(idx);
            idx++;


            // Deleted
            if (!dataReader.IsDBNull(idx)) obj.Deleted = dataReader.GetBoolean(idx);
            idx++;

            // RememberPassword
            if (!dataReader.IsDBNull(idx)) obj.RememberPassword = dataReader.GetBoolean(idx);
            idx++;

            // LoginName
            if (!dataReader.IsDBNull(idx)) obj.LoginName = dataReader.GetString(idx);
            idx++;

            // Address
            if (!dataReader.IsDBNull(idx)) obj.Address = dataReader.GetString(idx);

            return obj;
        }

        /// <summary>
        /// Specialized 'insert' or 'update' method for User subject
        /// </summary>
        /// <param name="subject">The object to 'write'</param>
        /// <param name="dbParams">The database insert or update parameters</param>
        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            User concreteSubject = (User)subject;
            
            // One parameter per mapped column; names come from TableColumnsNames at the same
            // index, so the write order below must match that array.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int idx = 0;

            // UserName
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.UserName;
            dbParams[idx].Type = DbType.String;
            idx++;

            // PasswordEncrypted
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.PasswordEncrypted;
            dbParams[idx].Type = DbType.String;
            idx++;

            // Type
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            // The enum is written as its integer value, the same form DoLoad casts back from.
            dbParams[idx].Value = (int)concreteSubject.Type;
            dbParams[idx].Type = DbType.Int32;
            idx++;

            // Deleted
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.Deleted;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // RememberPassword
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RememberPassword;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // LoginName
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.LoginName;
            dbParams[idx].Type = DbType.String;
            idx++;

            // Address
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            // A null Address is passed through as it is, unlike the user column in the event
            // mapper, which is swapped for DBNull explicitly.
            dbParams[idx].Value = concreteSubject.Address;
            dbParams[idx].Type = DbType.String;
        }


        /// <summary>
        /// Loads an object from the database.
        /// </summary>
        /// <param name="id">The object unique identifier.</param>
        /// <returns>The loaded object.</returns>
        public User Find(long id)
        {
            return (User)(AbstractFind(id));
        }

        /// <summary>
        /// Loads all Users from the database.
        /// </summary>
        /// <returns>List with object's instances.</returns>
        public List<User> LoadAll()
        {
            return AbstractLoadAll().ConvertAll<User>(new Converter<DomainObject, User>(UnboxFromDomainObject));
        }

        /// <summary>
        /// Downcasts a subject to its true type ( User )
        /// </summary>
        /// <param name="domainObj">The subject to downcast.</param>
        /// <returns>The downcasted object.</returns>
        private static User UnboxFromDomainObject(DomainObject domainObj)
        {
            return (User)domainObj;
        }
    }
}
