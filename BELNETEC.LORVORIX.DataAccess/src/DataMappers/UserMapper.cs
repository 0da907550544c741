/*
 * Maps User objects to and from rows of the Users table through one mapper instance created on
 * first use. It gives the base mapper the table name, seven column names and the domain type. It
 * overrides DoLoadObject and DoInsertOrUpdate, which both walk the columns in the order of
 * TableColumnsNames, so the list and both methods must change together. UserEventMapper calls Find
 * here to set an event's user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
	/// <summary>
	/// Singleton Pattern.
	/// Maps users.
	/// </summary>
	public class UserMapper : AbstractMapper
	{

		/// <summary>
		/// UserMapper unique instance.
		/// </summary>
		private static UserMapper instance;

		protected UserMapper()
		{
		}

		/// <summary>
		/// Instance.
		/// </summary>
		public static UserMapper Instance
		{
			get
			{
				// Created on the first read and reused on every later read.
				if (instance == null)
				{
					instance = new UserMapper();
				}
				return instance;
			}
		}

		#region Abstract implementation

		protected override string TableName
		{
			get
			{
				return "Users";
			}
		}

		protected override string[] TableColumnsNames
		{
			get
			{
				// Index i in this list is parameter i in DoInsertOrUpdate and reader column i + 1
				// in DoLoadObject.
				return new string[] {
            "UserName",
            "PasswordEncrypted",
            "Type",
            "Deleted",
            "RememberPassword",
            "LoginName",
            "Address"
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
				return typeof(User);
			}
		}

		protected override object DoLoadObject(object id, System.Data.Common.DbDataReader dataReader,
			ConnTransaction connTransaction = null)
		{
			User user = new User();
			// Column 0 is skipped, so UserName is read at index 1 and Address at index 7. Any NULL
			// column leaves its property at the default value.
			int i = 1;
			if (!dataReader.IsDBNull(i)) user.UserName = dataReader.GetString(i);
			i++;
			if (!dataReader.IsDBNull(i)) user.PasswordEncrypted = dataReader.GetString(i);
			i++;
			// UserType is stored as its integer value, matching the (int) cast in
			// DoInsertOrUpdate.
			if (!dataReader.IsDBNull(i)) user.Type = (UserType)dataReader.GetInt32(i);
			i++;
			if (!dataReader.IsDBNull(i)) user.Deleted = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i)) user.RememberPassword = dataReader.GetBoolean(i);
			i++;
			if (!dataReader.IsDBNull(i)) user.LoginName = dataReader.GetString(i);
			i++;
			if (!dataReader.IsDBNull(i)) user.Address = dataReader.GetString(i);
			return user;
		}

		protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
		{
			User user = (User)subject;
			// Seven parameters, each named '@' plus the matching column, so index 1 becomes
			// '@PasswordEncrypted'. The last one, index 6, has no i++ after it.
			dbParams = new DBParameter[this.TableColumnsNames.Length];
			int i = 0;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = user.UserName;
			dbParams[i].Type = System.Data.DbType.String;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = user.PasswordEncrypted;
			dbParams[i].Type = System.Data.DbType.String;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = (int)user.Type;
			dbParams[i].Type = System.Data.DbType.Int32;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = user.Deleted;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = user.RememberPassword;
			dbParams[i].Type = System.Data.DbType.Boolean;
			i++;
			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = user.LoginName;
			dbParams[i].Type = System.Data.DbType.String;
			i++;

			dbParams[i].Name = "@" + this.TableColumnsNames[i];
			dbParams[i].Value = user.Address;
			dbParams[i].Type = System.Data.DbType.String;
		}


		public User Find(int id)
		{
			return (User)(AbstractFind(id));
		}

		public List<User> LoadAll()
		{
			// Each loaded object is cast to User through UnboxFromDomainObject.
			return AbstractLoadAll().ConvertAll(new Converter<object, User>(UnboxFromDomainObject));
		}

		private static User UnboxFromDomainObject(object domainObj)
		{
			return (User)domainObj;
		}

		#endregion
	}
}
