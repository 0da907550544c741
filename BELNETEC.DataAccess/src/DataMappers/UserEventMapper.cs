using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Model;
using BELNETEC.DataAccess.DBSession;
using BELNETEC.LORVORIX.Protocol.Model;



namespace BELNETEC.DataAccess.DataMappers
{
    /// <summary>
    /// Object Mapper for the UserEventMapper class.
    /// Define all mappings.
    /// </summary>
    public class UserEventMapper : AbstractMapper
    {
        private static UserEventMapper instance = null;

        /// <summary>
        /// protected constructor - respects singleton pattern.
        /// </summary>
        protected UserEventMapper()
        { }

        /// <summary>
        /// Obtain an instance of this class
        /// </summary>
        public static UserEventMapper Instance
        {
            get
            {
                // singleton pattern
                if (instance == null)
                {
                    // Lazy creation without a lock: two threads reaching this first at once can
                    // each build an instance, and only one is kept.
                    instance = new UserEventMapper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Name of the table associated to this mapper.
        /// </summary>
        protected override string TableName
        {
            get { return "UserEvent"; }
        }

        /// <summary>
        /// Map between UserEvent fields and the UserEvent table columns
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get
            {
                // Must be in sync with the DB -> select * from UserEvent
                return new string[]{
                    "Enabled",
                    "CreationDate",
                    "Description",
                    "TriggerDate",
                    "LastDismissDate",
					"Recurrence",
					"RecurrenceType",
					"RecMonday",
					"RecTuesday",
					"RecWednesday",
					"RecThursday",
					"RecFriday",
					"RecSaturday",
					"RecSunday",
					"RecDay",
					"RecMonth",
					"AllUsers",
                    "UserID"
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
        /// Gets the object type handled by this class (UserEvent)
        /// </summary>
        protected override Type DomainObjectType
        {
            get { return typeof(UserEvent); }
        }

        /// <summary>
        /// Specialized 'load' method for UserEvent subject.
        /// </summary>
        /// <param name="id">The unique identifier of the object.</param>
        /// <param name="dataReader">The database data reader.</param>
        /// <returns>The loaded object.</returns>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            UserEvent obj = new UserEvent();
            // Column 0 of each row is taken as the ID, so the mapped columns start at 1 and follow
            // TableColumnsNames in order; reordering that array without reordering these reads
            // shifts every field.
            int idx = 1;

            // Enabled (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.Enabled = dataReader.GetBoolean(idx);
            idx++;

            // CreationDate (DateTime) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.CreatedDate = dataReader.GetDateTime(idx);
            idx++;

            // Description (String) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.Description = dataReader.GetString(idx);
            idx++;

            // TriggerDate (DateTime) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.TriggerDate = dataReader.GetDateTime(idx);
            idx++;

            // LastDismissDate (DateTime) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.LastDismissDate = dataReader.GetDateTime(idx);
            idx++;

            // Recurrence (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.Recurrence = dataReader.GetBoolean(idx);
            idx++;

            // RecType (Int) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecType = (UserEvent.RecurrenceType)dataReader.GetInt32(idx);
            idx++;

            // RecMonday (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecMonday = dataReader.GetBoolean(idx);
            idx++;

            // RecTuesday (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecTuesday = dataReader.GetBoolean(idx);
            idx++;

            // RecWednesday (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecWednesday = dataReader.GetBoolean(idx);
            idx++;

            // RecThursday (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecThursday = dataReader.GetBoolean(idx);
            idx++;

            // RecFriday (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecFriday = dataReader.GetBoolean(idx);
            idx++;

            // RecSaturday (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecSaturday = dataReader.GetBoolean(idx);
            idx++;

            // RecSunday (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecSunday = dataReader.GetBoolean(idx);
            idx++;

            // RecDay (Int)(can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecDay = dataReader.GetInt32(idx);
            idx++;

            // RecMonth (Int)(can be null)
            if (!dataReader.IsDBNull(idx)) obj.RecMonth = dataReader.GetInt32(idx);
            idx++;

            // AllUsers (Boolean) (can be null)
            if (!dataReader.IsDBNull(idx)) obj.ForAllUsers = dataReader.GetBoolean(idx);
            idx++;

            // User (can be null)
            long userId = -1;
            // The column is read as a 32-bit integer and widened to long; a NULL leaves userId at
            // -1, so no user lookup runs and User stays unset.
            if (!dataReader.IsDBNull(idx)) userId = dataReader.GetInt32(idx);
            if (userId >= 0)
            {
                // Each loaded event with a user triggers a separate Find on the user mapper, so
                // loading N such events issues N further user queries.
                obj.User = UserMapper.Instance.Find(userId);
            }

            return obj;
        }

        /// <summary>
        /// Specialized 'insert' or 'update' method for UserEvent subject
        /// </summary>
        /// <param name="subject">The object to 'write'</param>
        /// <param name="dbParams">The database insert or update parameters</param>
        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            UserEvent concreteSubject = (UserEvent)subject;

            // One parameter per mapped column; the index walks TableColumnsNames in step, so
            // parameter names and values depend on the same order as the array.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int idx = 0;

            // Enabled
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.Enabled;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // CreationDate
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            // The date is passed as text from ToString with the DateTime type, so the provider
            // must parse the current culture's format back into a date.
            dbParams[idx].Value = concreteSubject.CreatedDate.ToString();
            dbParams[idx].Type = DbType.DateTime;
            idx++;

            // Description
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.Description;
            dbParams[idx].Type = DbType.String;
            idx++;

            // TriggerDate
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.TriggerDate.ToString();
            dbParams[idx].Type = DbType.DateTime;
            idx++;

            // LastDismissDate
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.LastDismissDate.ToString();
            dbParams[idx].Type = DbType.DateTime;
            idx++;

            // Recurrence
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.Recurrence;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // RecType
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            // The enum is stored as its integer value; DoLoad casts it back, so renumbering
            // RecurrenceType members changes the meaning of stored rows.
            dbParams[idx].Value = (int)concreteSubject.RecType;
            dbParams[idx].Type = DbType.Int32;
            idx++;

            // RecActive Monday
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RecMonday;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // RecActive Tuesday
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RecTuesday;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // RecActive Wednesday
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RecWednesday;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // RecActive Thursday
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RecThursday;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // RecActive Friday
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RecFriday;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // RecActive Saturday
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RecSaturday;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // RecActive Sunday
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RecSunday;
            dbParams[idx].Type = DbType.Boolean;
            idx++;

            // RecDay
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RecDay;
            dbParams[idx].Type = DbType.Int32;
            idx++;

            // RecMonth
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.RecMonth;
            dbParams[idx].Type = DbType.Int32;
            idx++;

            // AllUsers
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            dbParams[idx].Value = concreteSubject.ForAllUsers;
            dbParams[idx].Type = DbType.Boolean;
            idx++;
            
            // User
            dbParams[idx].Name = "@" + TableColumnsNames[idx];
            // deal with special cases
            if (concreteSubject.User != null)
            {
                // The ID is sent with type Int32, matching the GetInt32 read in DoLoad.
                dbParams[idx].Value = concreteSubject.User.ID;
            }
            else
            {
                // An event with no user is written with a NULL UserID, which DoLoad maps back to a
                // null User.
                dbParams[idx].Value = System.DBNull.Value;
            }
            dbParams[idx].Type = DbType.Int32;
        }


        /// <summary>
        /// Loads an object from the database.
        /// </summary>
        /// <param name="id">The object unique identifier.</param>
        /// <returns>The loaded object.</returns>
        public UserEvent Find(long id)
        {
            return (UserEvent)(AbstractFind(id));
        }

        /// <summary>
        /// Loads all UserEvents from the database.
        /// </summary>
        /// <returns>List with object's instances.</returns>
        public List<UserEvent> LoadAll()
        {
            // Every element from the base load is cast to UserEvent; an element of another type
            // throws InvalidCastException during the conversion.
            return AbstractLoadAll().ConvertAll<UserEvent>(new Converter<DomainObject, UserEvent>(UnboxFromDomainObject));
        }

        /// <summary>
        /// Downcasts a subject to its true type ( UserEvent )
        /// </summary>
        /// <param name="domainObj">The subject to downcast.</param>
        /// <returns>The downcasted object.</returns>
        private static UserEvent UnboxFromDomainObject(DomainObject domainObj)
        {
            return (UserEvent)domainObj;
        }

        /// <summary>
        /// Returns all the UserEvents for a certain user.
        /// </summary>
        /// <param name="user">The user whose events are loaded.</param>
        /// <returns>The user's events and the events meant for all users.</returns>
        public List<UserEvent> LoadAllForUser(User user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // Matches rows owned by the user plus every row flagged for all users; a row meeting
            // both conditions is still returned once.
            string sqlStmt = "SELECT * FROM " + TableName + " WHERE UserID = @UserID or AllUsers = @AllUsers";

            string[] paramNames = new string[2];
            paramNames[0] = "@UserID";
            paramNames[1] = "@AllUsers";

            object[] paramValues = new object[2];
            // The user's ID is bound as Int32, the same width the UserID column is read with.
            paramValues[0] = user.ID;
            paramValues[1] = true;

            DbType[] dbTypes = new DbType[2];
            dbTypes[0] = DbType.Int32;
            dbTypes[1] = DbType.Boolean;

            DBParameter[] par = new DBParameter[2];
            par[0].Name = paramNames[0];
            par[0].Value = paramValues[0];
            par[0].Type = dbTypes[0];
            par[1].Name = paramNames[1];
            par[1].Value = paramValues[1];
            par[1].Type = dbTypes[1];
            List<DomainObject> list = base.SQLExecuteQuery(sqlStmt, par); 

            return list.ConvertAll<UserEvent>(new Converter<DomainObject, UserEvent>(UnboxFromDomainObject));

        }

    }
}
