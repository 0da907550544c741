/*
 * Maps ReportDestinationEntities rows to ReportDestinationEntity objects and back, through one
 * shared mapper created on first use. Unlike the other mappers here, each row carries four data
 * columns, with a group reference before the code and the two names. AbstractMapper drives the
 * reads and writes through DoLoadObject and DoInsertOrUpdate, using the overridden table name,
 * columns and domain type. FindByCode checks the objects already in LoadedMap before querying by
 * code, while Find and LoadAll cast the results of the base lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Protocol.Model;


namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    /// <summary>
    /// Class representing the mapper that maps ReportDestinationEntity objects to/from the database.
    /// </summary>
    public class ReportDestinationEntityMapper : AbstractMapper
    {
        /// <summary>
        /// The one mapper returned by Instance; null until the getter first runs.
        /// </summary>
        private static ReportDestinationEntityMapper instance = null;

        protected ReportDestinationEntityMapper() { }
        
        public static ReportDestinationEntityMapper Instance
        {
            get
            { 
                if (instance == null)
                    instance = new ReportDestinationEntityMapper();
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "ReportDestinationEntities"; }
        }
        /// <summary>
        /// Four columns, and DoInsertOrUpdate fills its parameters in exactly this order, so the
        /// group reference must stay first.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[] { 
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
        protected override Type DomainObjectType
        {
            get { return typeof(ReportDestinationEntity); }
        }

        /// <summary>
        /// Reads four columns by position, 1 through 4. Column 1 is an integer read with GetInt32
        /// into GroupID, and columns 2 to 4 are strings for Code, Name_PT and Name_EN. Any NULL
        /// column leaves that property at its default.
        /// </summary>
        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            int i = 0;
            ReportDestinationEntity domainObj = new ReportDestinationEntity();
            // skip id
            if (!dataReader.IsDBNull(++i)) domainObj.GroupID = dataReader.GetInt32(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Code = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Name_PT = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Name_EN = dataReader.GetString(i);
            return domainObj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            ReportDestinationEntity o = (ReportDestinationEntity)subject;
            // Four slots, one per column name; the first becomes "@ReportDestinationEntityGroupID"
            // and carries o.GroupID, and the next three carry the code and the two names.
            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = o.GroupID;
            dbParams[i].Type = System.Data.DbType.String;
            ++i;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = o.Code;
            dbParams[i].Type = System.Data.DbType.String;
            ++i;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = o.Name_PT;
            dbParams[i].Type = System.Data.DbType.String;
            ++i;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = o.Name_EN;
            dbParams[i].Type = System.Data.DbType.String;
        }

        #region User defined methods

        #region Find methods

        /// <summary>
        /// Finds the report destination entity with the id given as argument.
        /// If not found, null is returned.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>The ReportDestinationEntity domain object or null</returns>
        public ReportDestinationEntity Find(int id)
        {
            return (ReportDestinationEntity)AbstractFind(id);
        }

        /// <summary>
        /// Finds the report destination entity with the code given as argument,
        /// looking first in the loaded objects and then in the database.
        /// If not found, null is returned.
        /// </summary>
        /// <param name="code"></param>
        /// <returns>The ReportDestinationEntity domain object or null</returns>
        public ReportDestinationEntity FindByCode(string code)
        {
            // look in cache first
            foreach (ReportDestinationEntity cc in LoadedMap)
                if (cc.Code == code)
                    return cc;
            // if not cached, look in DB
            ReportDestinationEntity cEntity = null;
            // Runs only when no object in LoadedMap has this code; string equality there is
            // case-sensitive. The code is passed as the @code parameter, and only the fixed table
            // name is spliced into the text.
            string sql = "SELECT * FROM " + TableName + " WHERE Code = @code";
            DBParameter[] dbParams = new DBParameter[1];
            dbParams[0] = new DBParameter("@code", code, DbType.String);
            List<object> marineOrganizations = SQLExecuteQuery(sql, dbParams);
            // If several rows have the same code, the first one returned is taken; with none,
            // cEntity stays null.
            if (marineOrganizations.Count > 0)
                cEntity = (ReportDestinationEntity)marineOrganizations[0];

            return cEntity;
        }
        #endregion // Find methods

        public List<ReportDestinationEntity> LoadAll()
        {
            List<object> loadedObjs = AbstractLoadAll();
            // Each untyped object from AbstractLoadAll goes through
            // DomainObjectToReportDestinationEntity, a plain cast, into a new typed list.
            return loadedObjs.ConvertAll(new Converter<object, ReportDestinationEntity>(DomainObjectToReportDestinationEntity));
        }

        private static ReportDestinationEntity DomainObjectToReportDestinationEntity(object obj)
        {
            return (ReportDestinationEntity)obj;
        }

        #endregion // User defined methods
    }
}
