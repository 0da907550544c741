/*
 * Maps rows of the FishPresentationTypes table to FishPresentationType objects and back through
 * the AbstractMapper base class. The base class calls DoLoad to build an object from a reader row
 * and DoInsertOrUpdate to collect write parameters, using TableName and TableColumnsNames to shape
 * its SQL. FindByCode first searches the objects the mapper already holds in loadedMap, then runs
 * its own parameterised query. Find and LoadAll cast the base results to the concrete type, and
 * Instance returns one shared mapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BELNETEC.LORVORIX.Protocol.Model;
using DomainObject = BELNETEC.LORVORIX.Protocol.Model.DomainObject;

namespace BELNETEC.DataAccess.DataMappers
{
    public class FishPresentationTypesMapper : AbstractMapper
    {
        private static FishPresentationTypesMapper instance;

        protected FishPresentationTypesMapper() { }

        /// <summary>
        /// Builds the mapper lazily on first use and hands the same object back afterwards.
        /// </summary>
        public static FishPresentationTypesMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FishPresentationTypesMapper();
                }
                return instance;
            }
        }


        #region AbstractMapper implementation

        protected override string TableName
        {
            get { return "FishPresentationTypes"; }
        }

        /// <summary>
        /// DoLoad and DoInsertOrUpdate both walk the columns in this order, so the three lists must
        /// change together.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get
            {
                return new String[] {
                    "Code",
                    "Description_PT",
                    "Description_EN"
                };
            }
        }

        public override bool AutoID
        {
            get { return false; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(FishPresentationType); }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            FishPresentationType fishPresentationType = new FishPresentationType();
            int columnNo = 0;
            // Pre-incrementing from 0 reads ordinals 1, 2 and 3; ordinal 0 is skipped, and a NULL
            // column leaves its property untouched.
            if (!dataReader.IsDBNull(++columnNo))
            {
                fishPresentationType.Code = dataReader.GetString(columnNo);
            }
            if (!dataReader.IsDBNull(++columnNo))
            {
                fishPresentationType.Description_PT = dataReader.GetString(columnNo);
            }
            if (!dataReader.IsDBNull(++columnNo))
            {
                fishPresentationType.Description_EN = dataReader.GetString(columnNo);
            }
            return fishPresentationType;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            FishPresentationType fishPresentationType = (FishPresentationType)subject;
            // Sized from the column list, three slots, each named "@" plus its column, e.g.
            // "@Code".
            dbParams = new DBParameter[TableColumnsNames.Length];
            int i_column = 0;
            string columnName;

            // Code
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = fishPresentationType.Code;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Description_PT
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = fishPresentationType.Description_PT;
            dbParams[i_column].Type = DbType.String;
            i_column++;


            // Description_EN
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = fishPresentationType.Description_EN;
            dbParams[i_column].Type = DbType.String;
        }
        #endregion

        public FishPresentationType Find(long id)
        {
            return (FishPresentationType)this.AbstractFind(id);
        }

        /// <summary>
        /// Returns a matching object already in loadedMap without touching the database, otherwise
        /// the first row of a query on Code, or null when neither finds one.
        /// </summary>
        public FishPresentationType FindByCode(string code)
        {
            FishPresentationType fishPresentationType = null;
            //Check if is in loaded objects.
            foreach (FishPresentationType tmpfishPresentationType in loadedMap.Values)
            {
                // String == compares ordinally and case-sensitively, so "abc" does not match
                // "ABC"; the first match found in the map's enumeration order is returned.
                if (tmpfishPresentationType.Code == code)
                {
                    return tmpfishPresentationType;
                }
            }
            //Load from database if not found
            string sqlCmd = "SELECT * FROM " + TableName + 
                                    " WHERE Code = @code";
            // The code is sent as the @code parameter rather than spliced into the SQL; only the
            // table name is concatenated into the text.
            DBParameter[] sqlCmdParams = new DBParameter[1];
            sqlCmdParams[0] = new DBParameter(
                                "@code", code, DbType.String);
            List<DomainObject> resultSet =
                                SQLExecuteQuery(sqlCmd, sqlCmdParams);
            // If several rows share a code, only the first one returned is used; an empty result
            // leaves the null from the start.
            if (resultSet.Count > 0)
            {
                fishPresentationType = (FishPresentationType)resultSet[0];
            }
            return fishPresentationType;
        }


        /// <summary>
        /// Casts each loaded object to FishPresentationType; any other type in the list would make
        /// ConvertAll throw InvalidCastException.
        /// </summary>
        public List<FishPresentationType> LoadAll()
        {
            List<DomainObject> domainObjectList;
            domainObjectList = this.AbstractLoadAll();
            return domainObjectList.ConvertAll(
                new Converter<DomainObject, FishPresentationType>(UnboxFromDomainObject));
        }

        private static FishPresentationType
                        UnboxFromDomainObject(DomainObject domainObj)
        {
            return (FishPresentationType)domainObj;
        }

    }
}
