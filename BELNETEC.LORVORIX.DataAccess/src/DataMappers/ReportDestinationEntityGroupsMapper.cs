/*
 * Maps rows of the ReportDestinationEntityGroups table to ReportDestinationEntityGroup objects and
 * back, through one lazily created mapper. The overrides hand AbstractMapper the table, the
 * columns Code, Name_PT and Name_EN, and the domain type. The base class calls DoLoadObject to
 * build an object from a row and DoInsertOrUpdate to collect write parameters. FindByCode checks
 * the objects in LoadedMap before querying by code, and Find and LoadAll cast the results of the
 * base lookups.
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
    /// Class representing the mapper that maps ReportDestinationEntityGroup objects to/from the database.
    /// </summary>
    public class ReportDestinationEntityGroupsMapper : AbstractMapper
    {
        /// <summary>
        /// Stays null until Instance is first read, then holds the mapper that every later caller
        /// shares.
        /// </summary>
        private static ReportDestinationEntityGroupsMapper instance = null;

        protected ReportDestinationEntityGroupsMapper() { }

        public static ReportDestinationEntityGroupsMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new ReportDestinationEntityGroupsMapper();
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "ReportDestinationEntityGroups"; }
        }

        /// <summary>
        /// Parameter names are built from these entries by index in DoInsertOrUpdate, so reordering
        /// them would attach the wrong value to each column.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[]{ "Code", "Name_PT", "Name_EN" }; }
        }
        public override bool AutoID
        {
            get { return false; }
        }
        protected override Type DomainObjectType
        {
            get { return typeof(ReportDestinationEntityGroup); }
        }

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            int i = 0;
            ReportDestinationEntityGroup domainObj = new ReportDestinationEntityGroup();
            // Starting at i = 0 and pre-incrementing skips column 0; Code, Name_PT and Name_EN
            // come from columns 1, 2 and 3.
            if (!dataReader.IsDBNull(++i)) domainObj.Code = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Name_PT = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Name_EN = dataReader.GetString(i);
            return domainObj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            ReportDestinationEntityGroup o = (ReportDestinationEntityGroup)subject;
            // Sized from TableColumnsNames, so three parameters, "@Code", "@Name_PT" and
            // "@Name_EN", filled in the same order as the column list.
            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;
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

        public ReportDestinationEntityGroup Find(int id)
        {
            return (ReportDestinationEntityGroup)AbstractFind(id);
        }

        public ReportDestinationEntityGroup FindByCode(string code)
        {
            // look in cache first
            foreach (ReportDestinationEntityGroup mo in LoadedMap)
                if (mo.Code == code)
                    return mo;
            // if not cached, look in DB
            ReportDestinationEntityGroup cPort = null;
            // Reached only when no object in LoadedMap matched; the table name is a fixed string,
            // and the code is bound as @code rather than placed in the SQL text.
            string sql = "SELECT * FROM " + TableName + " WHERE Code = @code";
            DBParameter[] dbParams = new DBParameter[1];
            dbParams[0] = new DBParameter("@code", code, DbType.String);
            List<object> marineOrganizations = SQLExecuteQuery(sql, dbParams);
            // The first returned row wins when the code is not unique; an empty result returns
            // null.
            if (marineOrganizations.Count > 0)
                cPort = (ReportDestinationEntityGroup)marineOrganizations[0];

            return cPort;
        } 

        #endregion Find methods
        public List<ReportDestinationEntityGroup> LoadAll()
        {
            List<object> loadedObjs = AbstractLoadAll();
            // Casts every loaded object into a new List of ReportDestinationEntityGroup; nothing
            // loaded gives an empty list.
            return loadedObjs.ConvertAll(new Converter<object, ReportDestinationEntityGroup>(UnboxFromDomainObject));
        }


        private static ReportDestinationEntityGroup UnboxFromDomainObject(object domainObj)
        {
            return (ReportDestinationEntityGroup)domainObj;
        }

        #endregion // User defined methods


    }
}
