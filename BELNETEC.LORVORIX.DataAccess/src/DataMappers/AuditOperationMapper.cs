/*
 * Stores and queries audit records in the AuditOperation table, where each row holds a timestamp,
 * an optional user, an operation code and a description. Loading reads columns by name and
 * resolves the user id through UserMapper. Saving binds one typed parameter per column. The
 * filtered Find builds its WHERE clause from whichever filters are set, and DeleteAuditOperations
 * removes records up to a given moment.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AuditOperationMapper : AbstractMapper
    {
        private static AuditOperationMapper instance;

        protected AuditOperationMapper() { }

        public static AuditOperationMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AuditOperationMapper();
                }
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "AuditOperation"; }
        }

        protected override string[] TableColumnsNames
        {
            get { return new string[] { "DateAndTime", "UserID", "OperationCode", "Description" }; }
        }


        protected override Type DomainObjectType
        {
            get { return typeof(AuditOperation); }
        }

        /// <summary>
        /// Devolve o valor que indica se os IDs são automáticos
        /// </summary>
        public override bool AutoID
        {
            get { return true; }
        }


        #region AbstactMapper methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AuditOperation newObj = new AuditOperation();

            // Columns are located by name with GetOrdinal, so this load does not depend on the
            // column order the query returns.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("DateAndTime")))
            {
                newObj.Date = dataReader.GetDateTime(dataReader.GetOrdinal("DateAndTime"));
            }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("UserID")))
            {
                int userId = dataReader.GetInt32(dataReader.GetOrdinal("UserID"));
                // UserMapper.Find is called once for each row that has a user.
                newObj.User = UserMapper.Instance.Find(userId);
            }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("OperationCode")))
            {
                // The stored integer is cast straight to AuditOperationCode, so a number with no
                // matching enum member still becomes that numeric enum value.
                newObj.Code = (AuditOperationCode)dataReader.GetInt32(dataReader.GetOrdinal("OperationCode"));
            }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("Description")))
            {
                newObj.Description = dataReader.GetString(dataReader.GetOrdinal("Description"));
            }

            return newObj;
        }

        protected override void DoInsertOrUpdate(object subject,
                                                 out DBParameter[] dbParams,
                                                 ConnTransaction connTransaction)
        {
            AuditOperation operation = (AuditOperation)subject;

            dbParams = new DBParameter[TableColumnsNames.Length];
            int index = 0;

            dbParams[index].Name = "@DateAndTime";
            // The date is sent as a DateTime value, matching the declared type.
            dbParams[index].Value = operation.Date;
            dbParams[index].Type = DbType.DateTime;
            index++;

            dbParams[index].Name = "@UserID";
            // An operation with no user is saved with a NULL UserID, and when it loads back its
            // User stays unset.
            if (operation.User != null)
                dbParams[index].Value = operation.User.ID;
            else
                dbParams[index].Value = DBNull.Value;
            dbParams[index].Type = DbType.Int32;
            index++;

            dbParams[index].Name = "@OperationCode";
            dbParams[index].Value = (int)operation.Code;
            dbParams[index].Type = DbType.Int32;
            index++;
            dbParams[index].Name = "@Description";
            dbParams[index].Value = operation.Description;
            dbParams[index].Type = DbType.String;
        }

        #endregion


        #region Find methods

        public AuditOperation Find(int id)
        {
            return (AuditOperation)base.AbstractFind(id);
        }

        public List<AuditOperation> Find(DateTime startDate,
                                         DateTime endDate,
                                         AuditOperationCode operation,
                                         int userID)
        {
            // DateTime.MinValue means no start date was given, so the search starts ten years
            // before the current local time.
            if (startDate == DateTime.MinValue)
                startDate = DateTime.Now.AddYears(-10);

            // DateTime.MinValue means no end date was given, so the end becomes the current local
            // time.
            if (endDate == DateTime.MinValue)
                endDate = DateTime.Now;

            List<DBParameter> sqlParams = new List<DBParameter>();
            // BETWEEN includes both ends, so entries stamped exactly at startDate or endDate are
            // returned.
            string sql = "SELECT * FROM AuditOperation WHERE DateAndTime BETWEEN @StartDateAndTime " +
                         "AND @EndDateAndTime";

            sqlParams.Add(new DBParameter(@"@StartDateAndTime", startDate.ToString(), DbType.DateTime));
            sqlParams.Add(new DBParameter(@"@EndDateAndTime", endDate.ToString(), DbType.DateTime));

            // None means every operation code matches.
            if (operation != AuditOperationCode.None)
            {
                sql += " AND OperationCode = @OperationCode";
                sqlParams.Add(new DBParameter(@"@OperationCode", (int)operation, DbType.Int32));
            }

            // A userID of zero or less applies no user filter. For example,
            // Find(DateTime.MinValue, DateTime.MinValue, AuditOperationCode.None, 0) returns every
            // entry from the last ten years up to now.
            if (userID > 0)
            {
                sql += " AND UserID = @UserID";
                sqlParams.Add(new DBParameter(@"@UserID", userID, DbType.Int32));
            }

            List<object> ret = SQLExecuteQuery(sql, sqlParams.ToArray());
            return ret.ConvertAll(UnboxFromDomainObject);
        }

        public void DeleteAuditOperations(DateTime dateTime)
        {
            List<DBParameter> sqlParams = new List<DBParameter>();
            string sql = "DELETE FROM AuditOperation WHERE DateAndTime BETWEEN @StartDay AND @EndDay";

            // Entries from the start of the year 2000 through dateTime inclusive are deleted,
            // while entries stamped before 2000 fall outside the range and stay.
            DateTime minDate = new DateTime(2000, 1, 1);
            sqlParams.Add(new DBParameter(@"@StartDay", minDate.ToString(), DbType.DateTime));
            sqlParams.Add(new DBParameter(@"@EndDay", dateTime.ToString(), DbType.DateTime));

            SQLExecuteNonQuery(sql, sqlParams.ToArray());
        }

        public List<AuditOperation> LoadAll()
        {
            // Loads every row with the base loader and casts each one to AuditOperation.
            return base.AbstractLoadAll().ConvertAll(UnboxFromDomainObject);
        }

        private static AuditOperation UnboxFromDomainObject(object domainObj)
        {
            return (AuditOperation)domainObj;
        }

        #endregion Find methods
    }//class
}//ns
