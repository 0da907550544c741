/*
 * Maps ReturnToPortReasons rows to ReturnToPortReason objects and back, through one mapper that is
 * created on first use and then shared. AbstractMapper gets the table name, the Code,
 * Description_PT and Description_EN columns and the domain type from the overrides. It calls
 * DoLoadObject for each row it reads and DoInsertOrUpdate for the parameters of a write. Find and
 * LoadAll only cast what the base lookups return.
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
    /// Class representing the mapper that maps ReturnToPortReason objects to/from the database.
    /// </summary>
    public class ReturnToPortReasonsMapper : AbstractMapper
    {
        /// <summary>
        /// Null until Instance is first read; from then on it holds the mapper every caller
        /// receives.
        /// </summary>
        private static ReturnToPortReasonsMapper instance = null;

        protected ReturnToPortReasonsMapper() { }
        
        public static ReturnToPortReasonsMapper Instance
        {
            get{
                if (instance == null)
                    instance = new ReturnToPortReasonsMapper();
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "ReturnToPortReasons"; }
        }

        /// <summary>
        /// Kept in the same order as the assignments in DoInsertOrUpdate, which names each
        /// parameter from the entry at the same index.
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
            get { return typeof(ReturnToPortReason); }
        }

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            int i = 0;
            ReturnToPortReason domainObj = new ReturnToPortReason();
            // Because i is pre-incremented, column 0 is skipped and the reads take columns 1, 2
            // and 3; a NULL column leaves that property unset.
            if (!dataReader.IsDBNull(++i)) domainObj.Code = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Description_PT = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Description_EN = dataReader.GetString(i);
            return domainObj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            ReturnToPortReason facility = (ReturnToPortReason)subject;
            // Three parameters, one per column, named "@" plus the column name, for example
            // "@Description_EN" for the last one.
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

        public ReturnToPortReason Find(int id)
        {
            // Casts the untyped result of AbstractFind to ReturnToPortReason.
            return (ReturnToPortReason)AbstractFind(id);
        }
        #endregion Find methods
        public List<ReturnToPortReason> LoadAll()
        {
            List<object> loadedObjs = AbstractLoadAll();
            // Builds a new typed list by casting each loaded object; an empty load returns an
            // empty list.
            return loadedObjs.ConvertAll(new Converter<object, ReturnToPortReason>(UnboxFromDomainObject));
        }


        private static ReturnToPortReason UnboxFromDomainObject(object domainObj)
        {
            return (ReturnToPortReason)domainObj;
        }

        #endregion // User defined methods
    }
}
