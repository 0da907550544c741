/*
 * Maps rows of the FishPackagingTypes table to FishPackagingType objects and back, as a subclass
 * of AbstractMapper. The base class does the database work: it calls DoLoad to turn a reader row
 * into an object and DoInsertOrUpdate to get the parameters for a write. TableName,
 * TableColumnsNames and DomainObjectType tell it what to query and what to build. Find and LoadAll
 * wrap the base lookups and cast their untyped results, and Instance hands out one shared mapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BELNETEC.LORVORIX.Protocol.Model;
using DomainObject = BELNETEC.LORVORIX.Protocol.Model.DomainObject;

namespace BELNETEC.DataAccess.DataMappers {
    public class FishPackagingTypesMapper : AbstractMapper {
        private static FishPackagingTypesMapper instance;

        protected FishPackagingTypesMapper() { }

        /// <summary>
        /// Creates the mapper on first access and returns that same object on every later call; the
        /// protected constructor stops code outside subclasses from making another.
        /// </summary>
        public static FishPackagingTypesMapper Instance {
            get {
                if (instance == null) {
                    instance = new FishPackagingTypesMapper();
                }
                return instance;
            }
        }


        #region AbstractMapper implementation

        protected override string TableName {
            get { return "FishPackagingTypes"; }
        }

        /// <summary>
        /// The order of these names is a contract: DoLoad reads ordinals 1 to 3 and
        /// DoInsertOrUpdate fills parameters 0 to 2 in this same sequence, so a new column needs
        /// changes in all three places.
        /// </summary>
        protected override string[] TableColumnsNames {
            get {
                return new String[] {
                    "Code",
                    "Description_PT",
                    "Description_EN"
                };
            }
        }

        public override bool AutoID {
            get { return false; }
        }

        protected override Type DomainObjectType {
            get { return typeof(FishPackagingType); }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader) {
            FishPackagingType fishPackagingType = new FishPackagingType();
            int columnNo = 0;
            // The pre-increment makes the first read use ordinal 1, so ordinal 0 of the row is
            // never read here; a NULL column leaves that property as the new object set it.
            if (!dataReader.IsDBNull(++columnNo)) {
                fishPackagingType.Code = dataReader.GetString(columnNo);
            }
            if (!dataReader.IsDBNull(++columnNo)) {
                fishPackagingType.Description_PT = dataReader.GetString(columnNo);
            }
            if (!dataReader.IsDBNull(++columnNo)) {
                fishPackagingType.Description_EN = dataReader.GetString(columnNo);
            }
            return fishPackagingType;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams) {
            FishPackagingType fishPackagingType = (FishPackagingType)subject;
            // One parameter per column, three in all; each slot is filled in place and named "@"
            // plus its column, e.g. "@Description_PT".
            dbParams = new DBParameter[TableColumnsNames.Length];
            int i_column = 0;
            string columnName;

            // Code
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = fishPackagingType.Code;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Description_PT
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = fishPackagingType.Description_PT;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Description_EN
            columnName = TableColumnsNames[i_column];
            // i_column is not incremented after this last block, so it ends at 2, the final index
            // of the three-slot array.
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = fishPackagingType.Description_EN;
            dbParams[i_column].Type = DbType.String;
        }
        #endregion

        /// <summary>
        /// A null from AbstractFind passes the reference cast as null, so a missing id gives null
        /// rather than an exception.
        /// </summary>
        public FishPackagingType Find(long id) {
            return (FishPackagingType)this.AbstractFind(id);
        }

        /// <summary>
        /// Every loaded object is cast; an element that is not a FishPackagingType would make
        /// ConvertAll throw InvalidCastException.
        /// </summary>
        public List<FishPackagingType> LoadAll() {
            List<DomainObject> domainObjectList;
            domainObjectList = this.AbstractLoadAll();
            return domainObjectList.ConvertAll(
                new Converter<DomainObject, FishPackagingType>(UnboxFromDomainObject));
        }

        private static FishPackagingType UnboxFromDomainObject(DomainObject domainObj) {
            return (FishPackagingType)domainObj;
        }

    }
}
