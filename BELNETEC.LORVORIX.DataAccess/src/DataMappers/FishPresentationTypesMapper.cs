/*
 * Maps FishPresentationTypes rows to FishPresentationType objects and back, with one mapper shared
 * through Instance. AbstractMapper uses the overridden table name, column list and domain type,
 * calling DoLoadObject for each row and DoInsertOrUpdate to build the parameters for a write.
 * FindByCode first scans the objects already held in LoadedMap and queries the table only when
 * none of them has the code. Find and LoadAll pass through to the base lookups and cast the
 * results.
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
    /// Class representing the mapper that maps FishPresentationType objects to/from the database.
    /// </summary>
    public class FishPresentationTypesMapper : AbstractMapper
    {
        /// <summary>
        /// Single shared mapper, created by the first read of Instance and returned unchanged
        /// afterwards.
        /// </summary>
        private static FishPresentationTypesMapper instance = null;

        protected FishPresentationTypesMapper() { }

        public static FishPresentationTypesMapper Instance
        {
            get{
                if (instance == null)
                    instance = new FishPresentationTypesMapper();
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "FishPresentationTypes"; }
        }
        /// <summary>
        /// DoInsertOrUpdate names its parameters from this array by position, so the order here
        /// must match the order in which it assigns Code, Description_PT and Description_EN.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[]{ 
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

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            int i = 0;
            FishPresentationType domainObj = new FishPresentationType();
            // Column 0 is never read, because ++i makes the first index 1; columns 1 to 3 feed
            // Code and the two descriptions, and a NULL column leaves that property unset.
            if (!dataReader.IsDBNull(++i)) domainObj.Code = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Description_PT = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Description_EN = dataReader.GetString(i);
            return domainObj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            FishPresentationType facility = (FishPresentationType)subject;
            // Three slots, one per column, named "@Code", "@Description_PT" and "@Description_EN"
            // in turn, each typed as a string.
            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = facility.Code;
            dbParams[i].Type = System.Data.DbType.String;
            ++i;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = facility.Description_PT;
            dbParams[i].Type = System.Data.DbType.String;
            ++i;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = facility.Description_EN;
            dbParams[i].Type = System.Data.DbType.String;
        }

        #region User defined methods

        #region Find methods

        /// <summary>
        /// Finds the fish presentation type with the id given as argument.
        /// If not found, null is returned.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>The FishPresentationType domain object or null</returns>
        public FishPresentationType Find(int id)
        {
            return (FishPresentationType)AbstractFind(id);
        }

        /// <summary>
        /// Finds the fish presentation type with the code given as argument,
        /// looking first in the loaded objects and then in the database.
        /// If not found, null is returned.
        /// </summary>
        /// <param name="code"></param>
        /// <returns>The FishPresentationType domain object or null</returns>
        public FishPresentationType FindByCode(string code)
        {
            // look in cache first
            foreach (FishPresentationType cc in LoadedMap)
                if (cc.Code == code)
                    return cc;
            // if not cached, look in DB
            FishPresentationType cPresentation = null;
            // This query runs only when no object in LoadedMap has the code; the comparison there
            // uses string equality, so it is case-sensitive. Only the fixed table name is joined
            // into the SQL text, and the code is sent as the @code parameter.
            string sql = "SELECT * FROM " + TableName + " WHERE Code = @code";
            DBParameter[] dbParams = new DBParameter[1];
            dbParams[0] = new DBParameter("@code", code, DbType.String);
            List<object> marineResourcePresentations = SQLExecuteQuery(sql, dbParams);
            // If several rows share the code, the first row returned is used; with no rows,
            // cPresentation stays null.
            if (marineResourcePresentations.Count > 0)
                cPresentation = (FishPresentationType)marineResourcePresentations[0];

            return cPresentation;
        }
        #endregion Find methods
        public List<FishPresentationType> LoadAll()
        {
            List<object> loadedObjs = AbstractLoadAll();
            // Each untyped object from AbstractLoadAll is cast by UnboxFromDomainObject; an
            // element of another type would throw InvalidCastException.
            return loadedObjs.ConvertAll(new Converter<object, FishPresentationType>(UnboxFromDomainObject));
        }


        private static FishPresentationType UnboxFromDomainObject(object domainObj)
        {
            return (FishPresentationType)domainObj;
        }

        #endregion // User defined methods
    }
}
