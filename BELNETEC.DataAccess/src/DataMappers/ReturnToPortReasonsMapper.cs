/*
 * Maps rows of the ReturnToPortReasons table to ReturnToPortReason objects and back through
 * AbstractMapper. The base class calls DoLoad for each reader row and takes the parameters from
 * DoInsertOrUpdate on writes, both in TableColumnsNames order. Find and LoadAll cast the base
 * results to the concrete type, and Instance returns one shared mapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BELNETEC.LORVORIX.Protocol.Model;
using DomainObject = BELNETEC.LORVORIX.Protocol.Model.DomainObject;

namespace BELNETEC.DataAccess.DataMappers
{
    public class ReturnToPortReasonsMapper : AbstractMapper {
        private static ReturnToPortReasonsMapper instance;

        protected ReturnToPortReasonsMapper() { }

        /// <summary>
        /// Creates the mapper on first access and returns that same object on every later call.
        /// </summary>
        public static ReturnToPortReasonsMapper Instance {
            get {
                if (instance == null) {
                    instance = new ReturnToPortReasonsMapper();
                }
                return instance;
            }
        }


        #region AbstractMapper implementation

        protected override string TableName {
            get { return "ReturnToPortReasons"; }
        }

        /// <summary>
        /// DoLoad reads ordinals 1 to 3 and DoInsertOrUpdate fills parameters 0 to 2 in this order,
        /// so the three must change together.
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
            get { return typeof(ReturnToPortReason); }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader) {
            ReturnToPortReason returnToPortReason = new ReturnToPortReason();
            int columnNo = 0;
            // The pre-increment makes the first read use ordinal 1, so ordinal 0 is never read; a
            // NULL column leaves its property as constructed.
            if (!dataReader.IsDBNull(++columnNo)) {
                returnToPortReason.Code = dataReader.GetString(columnNo);
            }
            if (!dataReader.IsDBNull(++columnNo)) {
                returnToPortReason.Description_PT = dataReader.GetString(columnNo);
            }
            if (!dataReader.IsDBNull(++columnNo)) {
                returnToPortReason.Description_EN = dataReader.GetString(columnNo);
            }
            return returnToPortReason;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams) {
            ReturnToPortReason returnToPortReason = (ReturnToPortReason)subject;
            // Three slots, one per column, each named "@" plus its column, e.g. "@Code".
            dbParams = new DBParameter[TableColumnsNames.Length];
            int i_column = 0;
            string columnName;

            // Code
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = returnToPortReason.Code;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Description_PT
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = returnToPortReason.Description_PT;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Description_EN
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = returnToPortReason.Description_EN;
            dbParams[i_column].Type = DbType.String;
        }

        #endregion

        /// <summary>
        /// A null from AbstractFind stays null through the reference cast, so a missing id returns
        /// null.
        /// </summary>
        public ReturnToPortReason Find(long id) {
            ReturnToPortReason returnToPortReason = (ReturnToPortReason)this.AbstractFind(id);
            return returnToPortReason;
        }

        /// <summary>
        /// Loads all elements
        /// </summary>
        public List<ReturnToPortReason> LoadAll() {
            List<DomainObject> domainObjectList;
            domainObjectList = this.AbstractLoadAll();
            // ConvertAll casts each element; one of another type would throw InvalidCastException.
            return domainObjectList.ConvertAll(
                new Converter<DomainObject, ReturnToPortReason>(UnboxFromDomainObject));
        }

        private static ReturnToPortReason UnboxFromDomainObject(DomainObject domainObj) {
            return (ReturnToPortReason)domainObj;
        }
    }
}
