/*
 * Maps ReportDestinationEntity objects to rows of the ReportDestinationEntities table and back
 * through AbstractMapper. Each row carries a group id, a code and a name in two languages. The
 * base class calls DoLoad per reader row and uses DoInsertOrUpdate's parameter array on writes,
 * both following the column order in TableColumnsNames. FindByCode looks in loadedMap before
 * running a parameterised query on Code, and Find and LoadAll cast the base results. Instance
 * hands out one shared mapper.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using DomainObject = BELNETEC.LORVORIX.Protocol.Model.DomainObject;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
    public class ReportDestinationEntityMapper : AbstractMapper
    {

        private static ReportDestinationEntityMapper instance;

        protected ReportDestinationEntityMapper() { }

        /// <summary>
        /// Builds the mapper on first use and returns that one object afterwards.
        /// </summary>
        public static ReportDestinationEntityMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ReportDestinationEntityMapper();
                }
                return instance;
            }
        }


        #region AbstractMapper implementation
        protected override string TableName
        {
            get { return "ReportDestinationEntities"; }
        }

        /// <summary>
        /// Four columns in a fixed order: DoLoad reads them at ordinals 1 to 4 and DoInsertOrUpdate
        /// fills parameters 0 to 3 in this same sequence.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get {
                return new String[] {
                    "ReportDestinationEntityGroupID", 
                    "Code", 
                    "Name_PT",
                    "Name_EN"
                };
            }
        }

        public override bool AutoID
        {
            get { return false; }
        }

        /// <summary>
        /// Class that corresponds to the domain object
        /// </summary>
        protected override Type DomainObjectType
        {
            get { return typeof(ReportDestinationEntity); }
        }

        /// <summary>
        /// Delegate of type DomainObject that loads an object from the DataReader.
        /// </summary>
        /// <param name="id">Id of the object to load</param>
        /// <param name="dataReader">DataReader with data to populate the object.</param>
        /// <returns>The DomainObject</returns>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {

            ReportDestinationEntity entity = new ReportDestinationEntity();
            // Ordinal 1 is the first column read, so ordinal 0 of the row is never used here.
            int columnNo = 1;

            // ReportDestinationEntityGroupID
            if (!dataReader.IsDBNull(columnNo))
                entity.GroupID = dataReader.GetInt32(columnNo);

            // Code
            columnNo = 2;
            // Each later ordinal is assigned outright rather than incremented, so the four reads
            // are independent of each other, but each number must still match the column's place
            // in the table's row.
            if (!dataReader.IsDBNull(columnNo))
                entity.Code = dataReader.GetString(columnNo);

            // Name_PT
            columnNo = 3;
            if (!dataReader.IsDBNull(columnNo))
                entity.Name_PT = dataReader.GetString(columnNo);

            // Name_EN
            columnNo = 4;
            // A NULL in any column leaves that property as the new entity set it.
            if (!dataReader.IsDBNull(columnNo))
                entity.Name_EN = dataReader.GetString(columnNo);

            return entity;
        }

        /// <summary>
        /// Implement contract specified in AbstractMapper.DoInsertOrUpdate
        /// </summary>
        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            ReportDestinationEntity entityReportDestination = (ReportDestinationEntity)subject;

            // Four slots, one per column, each filled in place and named "@" plus its column, e.g.
            // "@Name_PT".
            dbParams = new DBParameter[TableColumnsNames.Length];
            int i_column = 0;
            string columnName;

            // ReportDestinationEntityGroupID
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = entityReportDestination.GroupID;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Code
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = entityReportDestination.Code;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Name_PT
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = entityReportDestination.Name_PT;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Name_EN
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = entityReportDestination.Name_EN;
            // i_column is not incremented after this last block; it stops at 3, the final index of
            // the four-slot array.
            dbParams[i_column].Type = DbType.String;
        }

        #endregion

        /// <summary>
        /// A null from AbstractFind stays null through the cast, so a missing id returns null.
        /// </summary>
        public ReportDestinationEntity Find(int id)
        {
            return (ReportDestinationEntity)this.AbstractFind(id);
        }

        /// <summary>
        /// Returns a match from loadedMap without a database call when one exists, otherwise the
        /// first row whose Code matches, or null.
        /// </summary>
        public ReportDestinationEntity FindByCode(string code)
        {
            ReportDestinationEntity entity = null;
            //Check if it is in the loaded objects
            foreach (ReportDestinationEntity item in loadedMap.Values)
            {
                // String == is ordinal and case-sensitive; the first match in the map's
                // enumeration order is returned.
                if (item.Code == code) return item;
            }

            //Load from database if not found
            string sqlCmd = "SELECT * FROM " + TableName + 
                                    " WHERE Code = @code";
            DBParameter[] sqlCmdParams = new DBParameter[1];
            // The code is bound as the @code parameter, so only the table name is built into the
            // SQL text.
            sqlCmdParams[0] = new DBParameter("@code", code, DbType.String);
            List<DomainObject> resultSet =
                                SQLExecuteQuery(sqlCmd, sqlCmdParams);
            // If several rows share the code, only the first is kept; no rows leaves entity null.
            if (resultSet.Count > 0)
            {
                entity = (ReportDestinationEntity)resultSet[0];
            }
            return entity;
        }

        /// <summary>
        /// Loads all elements of type ReportDestinationEntity.
        /// </summary>
        public List<ReportDestinationEntity> LoadAll()
        {
            // Every loaded object is cast; any element that is not a ReportDestinationEntity would
            // throw InvalidCastException.
            List<DomainObject> domainObjectList = this.AbstractLoadAll();
            return domainObjectList.ConvertAll(
                        new Converter<DomainObject, ReportDestinationEntity>(
                            DomainObjectToReportDestinationEntity));
        }

        private static ReportDestinationEntity DomainObjectToReportDestinationEntity(
                                                        DomainObject obj)
        {
            return (ReportDestinationEntity)obj;
        }
    }
}
