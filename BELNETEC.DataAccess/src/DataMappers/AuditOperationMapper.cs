/*
 * Stores and queries audit records in the AuditOperation table. DoLoad finds each column by name
 * and resolves the user ID into a User through UserMapper, so every loaded row that has a user
 * triggers a separate user lookup. DoInsertOrUpdate writes the date, user ID, operation code and
 * description as four named parameters. The filtered Find builds its SQL step by step, adding a
 * condition only for filters that are set. DeleteAuditOperations removes records from a fixed
 * start date up to a given time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using BELNETEC.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;


namespace BELNETEC.DataAccess.DataMappers
{
    /// <summary>
    /// Summary description for AuditOperationMapper.
    /// </summary>
    public class AuditOperationMapper : AbstractMapper
    {
        #region Instance/Constructor

        private static AuditOperationMapper instance;

        protected AuditOperationMapper()
        {
        }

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
        #endregion

        #region Overrided Proprieties

        protected override string TableName
        {
            get { return "AuditOperation"; }
        }

        protected override string[] TableColumnsNames
        {
            get
            {
                return new string[] {
										"DateAndTime",
										"UserID",
										"OperationCode",
										"Description" };
            }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AuditOperation); }
        }

        public override bool AutoID
        {
            get { return true; }
        }
        #endregion

        #region Overrided Members

        /// <summary>
        /// Columns are located with GetOrdinal rather than by position, so this method does not
        /// depend on column order. A column name absent from the result makes GetOrdinal throw.
        /// </summary>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            AuditOperation aop = new AuditOperation();
            int colIndex;

            colIndex = dataReader.GetOrdinal("DateAndTime");
            if (!dataReader.IsDBNull(colIndex))
            {
                aop.Date = dataReader.GetDateTime(colIndex);
            }

            colIndex = dataReader.GetOrdinal("UserID");
            if (!dataReader.IsDBNull(colIndex))
            {
                int iUserId = dataReader.GetInt32(colIndex);
                aop.User = UserMapper.Instance.Find(iUserId);
            }

            colIndex = dataReader.GetOrdinal("OperationCode");
            if (!dataReader.IsDBNull(colIndex))
            {
                // The stored integer is cast straight to AuditOperationCode; a number with no
                // matching member still yields an enum value.
                aop.Code = (AuditOperationCode)dataReader.GetInt32(colIndex);
            }

            colIndex = dataReader.GetOrdinal("Description");
            if (!dataReader.IsDBNull(colIndex))
            {
                aop.Description = dataReader.GetString(colIndex);
            }
            return aop;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            AuditOperation aop = (AuditOperation)subject;
            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int colIndex = 0;

            // Parameter names are written out here instead of being taken from TableColumnsNames,
            // so a renamed column must be changed in both places.
            dbParams[colIndex].Name = "@" + "DateAndTime";
            dbParams[colIndex].Value = aop.Date.ToString();
            dbParams[colIndex].Type = DbType.DateTime;

            colIndex++;
            dbParams[colIndex].Name = "@" + "UserID";
            if (aop.User != null)
                dbParams[colIndex].Value = aop.User.ID;
            else
                dbParams[colIndex].Value = System.DBNull.Value;
            dbParams[colIndex].Type = DbType.Int32;

            colIndex++;
            dbParams[colIndex].Name = "@" + "OperationCode";
            dbParams[colIndex].Value = (int)aop.Code;
            dbParams[colIndex].Type = DbType.Int32;

            colIndex++;
            dbParams[colIndex].Name = "@" + "Description";
            dbParams[colIndex].Value = aop.Description;
            dbParams[colIndex].Type = DbType.String;

        }
        #endregion

        #region Specific SELECTS

        public AuditOperation Find(long id)
        {
            return (AuditOperation)this.AbstractFind(id);
        }

        public List<AuditOperation> Find(DateTime startDate, DateTime endDate,
            AuditOperationCode operation, int userID)
        {
            // DateTime.MinValue marks a missing bound: the start becomes ten years before now and
            // the end becomes now.
            if (startDate == DateTime.MinValue)
                startDate = DateTime.Now.AddYears(-10);
            if (endDate == DateTime.MinValue)
                endDate = DateTime.Now;
            List<DBParameter> parametersList = new List<DBParameter>();
            // BETWEEN includes both ends, so records stamped exactly at either bound are returned.
            string sSQL =
                "SELECT * FROM AuditOperation WHERE " +
                "DateAndTime BETWEEN @StartDateAndTime AND @EndDateAndTime";
            parametersList.Add(new DBParameter(@"@StartDateAndTime",
                startDate.ToString(), DbType.DateTime));
            parametersList.Add(new DBParameter(@"@EndDateAndTime",
                endDate.ToString(), DbType.DateTime));
            if (operation != AuditOperationCode.NotDefined)
            {
                sSQL += " AND OperationCode = @OperationCode";
                parametersList.Add(new DBParameter(@"@OperationCode",
                    (int)operation, DbType.Int32));
            }
            // A user ID of zero or below means no user filter is applied.
            if (userID > 0)
            {
                sSQL += " AND UserID = @UserID";
                parametersList.Add(new DBParameter(@"@UserID",
                    userID, DbType.Int32));
            }
            List<DomainObject> domainObjList =
                this.SQLExecuteQuery(sSQL, parametersList.ToArray());
            return domainObjList.ConvertAll<AuditOperation>
                    (new Converter<DomainObject, AuditOperation>
                    (UnboxFromDomainObject));
        }
        /// <summary>
        /// Deletes every record whose DateAndTime lies between the fixed start date below and the
        /// given time, both inclusive. Records older than that start date are not touched.
        /// </summary>
        public void DeleteAuditOperations(DateTime dateTime)
        {
            List<DBParameter> parametersList = new List<DBParameter>();
            string sSQL = "DELETE FROM "
                + TableName + " WHERE DateAndTime BETWEEN @StartDay AND @EndDay";
            DateTime startDate = new DateTime(2000, 1, 1);
            parametersList.Add(new DBParameter(@"@StartDay",
                startDate.ToString(), DbType.DateTime));
            parametersList.Add(new DBParameter(@"@EndDay",
                dateTime.ToString(), DbType.DateTime));
            this.SQLExecuteNonQuery(sSQL, parametersList.ToArray());
        }
        /// <summary>
        /// Returns every record in the order the base load yields them; no sorting is applied here.
        /// </summary>
        public List<AuditOperation> LoadAll()
        {
            List<AuditOperation> list =
                this.AbstractLoadAll().ConvertAll
                    (new Converter<DomainObject, AuditOperation>(
                    UnboxFromDomainObject));
            return list;
        }
        #endregion

        #region Private/Protected methods

        /// <summary>
        /// Shared by both list-returning methods; a record of another type would raise
        /// InvalidCastException here.
        /// </summary>
        private static AuditOperation UnboxFromDomainObject(DomainObject domainObj)
        {
            return (BELNETEC.LORVORIX.Model.AuditOperation)domainObj;

        }

        #endregion
    }
}
