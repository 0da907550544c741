/*
 * Maps UserEvent objects to and from rows of the UserEvent table through one mapper instance
 * created on first use. It gives the base mapper the table name, the column list and the domain
 * type. It overrides DoLoadObject, which builds an event from a data reader row, and
 * DoInsertOrUpdate, which turns an event into named parameters. Both walk the columns in the order
 * of TableColumnsNames, so that list, the reads and the parameters must change together. An
 * event's user is stored as its ID and looked up through UserMapper on load. LoadAllForUser adds a
 * query for one user's events plus the events shared with all users.
 */
using System;
using System.Collections.Generic;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System.Data;
using System.Data.Common;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
	/// <summary>
	/// Singleton Pattern.
	/// Maps UserEvents.
	/// </summary>
	public class UserEventMapper : AbstractMapper
	{

		/// <summary>
		/// UserEventMapper unique instance.
		/// </summary>
		private static UserEventMapper instance;

		/// <summary>
		/// Protected, so instances come only from Instance or from a subclass.
		/// </summary>
		protected UserEventMapper()
		{
		}

		/// <summary>
		/// Instance.
		/// </summary>
		public static UserEventMapper Instance
		{
			get
			{
				// The instance is created on the first read, and the same object is returned on
				// every later read.
				if (instance == null)
				{
					instance = new UserEventMapper();
				}
				return instance;
			}
		}

		#region Abstract implementation

		protected override string TableName
		{
			get
			{
				return "UserEvent";
			}
		}

		protected override string[] TableColumnsNames
		{
			get
			{
				// The order of these names fixes both the parameter order in DoInsertOrUpdate and
				// the read order in DoLoadObject; inserting a name in the middle shifts every
				// later index in both methods.
				return new string[] { 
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
            "RecMonth" , 
            "AllUsers" , 
            "UserID"
            };
			}
		}

		public override bool AutoID
		{
			get
			{
				return true;
			}
		}

		protected override Type DomainObjectType
		{
			get
			{
				return typeof(UserEvent);
			}
		}

		protected override object DoLoadObject(object id, DbDataReader dataReader,
			ConnTransaction connTransaction = null)
		{
			UserEvent userEvent = new UserEvent();
			// Index 0 of the row is skipped, so index 1 holds Enabled, and each later read moves
			// one column on in the order of TableColumnsNames. A NULL column leaves that property
			// at its default value.
			int i = 1;

			if (!dataReader.IsDBNull(i))
				userEvent.Enabled = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.CreatedDate = dataReader.GetDateTime(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.Description = dataReader.GetString(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.TriggerDate = dataReader.GetDateTime(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.LastDismissDate = dataReader.GetDateTime(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.Recurrence = dataReader.GetBoolean(i);
			i++;
			// The recurrence type is stored as its integer value, the reverse of the (int) cast in
			// DoInsertOrUpdate.
			if (!dataReader.IsDBNull(i))
				userEvent.RecType = (UserEvent.RecurrenceType)dataReader.GetInt32(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.RecMonday = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.RecTuesday = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.RecWednesday = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.RecThursday = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.RecFriday = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.RecSaturday = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.RecSunday = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.RecDay = dataReader.GetInt32(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.RecMonth = dataReader.GetInt32(i);
			i++;
			if (!dataReader.IsDBNull(i))
				userEvent.ForAllUsers = dataReader.GetBoolean(i);
			i++;
			// -1 marks a missing user. A NULL UserID leaves it at -1, so no lookup happens, while
			// UserID 7 leads to UserMapper.Instance.Find(7), one extra lookup for each loaded
			// event.
			int userID = -1;
			if (!dataReader.IsDBNull(i))
				userID = dataReader.GetInt32(i);

			if(userID >= 0)
				userEvent.User = UserMapper.Instance.Find(userID);

			return userEvent;
		}

		protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
		{
			UserEvent userEvent = (UserEvent)subject;
			// One parameter per column, here 18. Each name is '@' plus the column name at the same
			// index, so index 2 gives '@Description', and i must advance exactly once per column.
			dbParams = new DBParameter[this.TableColumnsNames.Length];
			int i = 0;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.Enabled;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			// The date is passed as a DateTime value, matching the declared type.
			dbParams[i].Value = userEvent.CreatedDate;
			dbParams[i].Type = System.Data.DbType.DateTime;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.Description;
			dbParams[i].Type = System.Data.DbType.String;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.TriggerDate;
			dbParams[i].Type = System.Data.DbType.DateTime;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.LastDismissDate;
			dbParams[i].Type = System.Data.DbType.DateTime;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.Recurrence;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = (int)userEvent.RecType;
			dbParams[i].Type = System.Data.DbType.Int32;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.RecMonday;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.RecTuesday;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.RecWednesday;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.RecThursday;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.RecFriday;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.RecSaturday;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.RecSunday;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.RecDay;
			dbParams[i].Type = System.Data.DbType.Int32;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.RecMonth;
			dbParams[i].Type = System.Data.DbType.Int32;
			i++;

			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = userEvent.ForAllUsers;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;

			// This is the last parameter, index 17, so no i++ follows it. An event without a user
			// is written with a NULL UserID, which DoLoadObject reads back as -1, leaving User
			// unset.
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			if(userEvent.User != null)
				dbParams[i].Value = userEvent.User.ID;
			else
				dbParams[i].Value = DBNull.Value;
			dbParams[i].Type = System.Data.DbType.Int32;
		}


		public UserEvent Find(int id)
		{
			return (UserEvent)(AbstractFind(id));
		}

		public List<UserEvent> LoadAll()
		{
			// The base mapper returns plain objects, and each one is cast to UserEvent through
			// UnboxFromDomainObject.
			return AbstractLoadAll().ConvertAll(new Converter<object, UserEvent>(UnboxFromDomainObject));
		}

		private static UserEvent UnboxFromDomainObject(object domainObj)
		{
			return (UserEvent)domainObj;
		}

		public List<UserEvent> LoadAllForUser(User user)
		{
			// A null user throws ArgumentNullException before any query is built.
			if (user == null) throw new ArgumentNullException("user");
			// Returns the user's own events together with every event flagged AllUsers. For user
			// ID 5 that means the rows with UserID 5 plus all rows with AllUsers true, whatever
			// their UserID is.
			string queryString =
			"SELECT * FROM " + this.TableName +
				" WHERE UserID = @UserID or AllUsers = @AllUsers";

			DBParameter[] parameters = new DBParameter[2];
			parameters[0].Name = "@UserID";
			parameters[0].Value = user.ID;
			parameters[0].Type = DbType.Int32;
			parameters[1].Name = "@AllUsers";
			parameters[1].Value = true;
			parameters[1].Type = DbType.Boolean;

			List<object> domainObjs = SQLExecuteQuery(queryString, parameters);
			return domainObjs.ConvertAll(new Converter<object, UserEvent>(UnboxFromDomainObject));
		}

		#endregion
	}
}
