/*
 * Maps rows of the FishPackagingTypes table to FishPackagingType objects and back, through one
 * mapper instance that is created on first use and then shared. Its overrides give AbstractMapper
 * the table name, the three data columns and the domain type. The base class runs the queries and
 * calls DoLoadObject for each row read and DoInsertOrUpdate for each object written. Find and
 * LoadAll wrap the base lookups and cast their untyped results to FishPackagingType.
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
    /// Class representing the mapper that maps FishPackagingType objects to/from the database.
    /// </summary>
    public class FishPackagingTypesMapper : AbstractMapper
    {
        /// <summary>
        /// Holds the one mapper handed out by Instance; it stays null until Instance is first read.
        /// </summary>
        private static FishPackagingTypesMapper instance = null;
   
        /// <summary>
        /// Protected so that other code gets the mapper only through Instance, which builds it the
        /// first time it is read.
        /// </summary>
        protected FishPackagingTypesMapper() { }
        
        public static FishPackagingTypesMapper Instance
        {
            get { 
                if (instance == null)
                    instance = new FishPackagingTypesMapper();
                return instance;
            }
        }

        protected override string TableName{
            get { return "FishPackagingTypes"; }
        }
        /// <summary>
        /// Order matters: DoInsertOrUpdate pairs its values with these names by index, and
        /// DoLoadObject reads the same three fields from row columns 1 to 3 in this order.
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
            get { return typeof(FishPackagingType); }
        }

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            int i = 0;
            FishPackagingType domainObj = new FishPackagingType();
            // The prefix increment moves past column 0 before the first read, so Code comes from
            // column 1, Description_PT from 2 and Description_EN from 3; a NULL column leaves that
            // property at its default.
            if (!dataReader.IsDBNull(++i)) domainObj.Code = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Description_PT = dataReader.GetString(i);
            if (!dataReader.IsDBNull(++i)) domainObj.Description_EN = dataReader.GetString(i);
            return domainObj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            FishPackagingType facility = (FishPackagingType)subject;
            // One slot per entry of TableColumnsNames, here three, filled in that order; each
            // parameter is named "@" plus its column, so slot 0 becomes "@Code".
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

        public FishPackagingType Find(int id)
        {
            // AbstractFind returns an untyped object, and the cast narrows it to
            // FishPackagingType.
            return (FishPackagingType)AbstractFind(id);
        }
        #endregion Find methods
        public List<FishPackagingType> LoadAll()
        {
            List<object> loadedObjs = AbstractLoadAll();
            // ConvertAll casts each loaded object into a new typed list; an empty load gives an
            // empty list.
            return loadedObjs.ConvertAll(new Converter<object, FishPackagingType>(UnboxFromDomainObject));
        }


        private static FishPackagingType UnboxFromDomainObject(object domainObj)
        {
            return (FishPackagingType)domainObj;
        }

        #endregion // User defined methods


    }
}
