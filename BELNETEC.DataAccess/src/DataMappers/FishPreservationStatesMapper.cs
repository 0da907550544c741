/*
 * Maps rows of the FishPreservationStates table to FishPreservationState objects and back through
 * AbstractMapper. The base class reads rows and hands each one to DoLoad, and on writes it takes
 * the parameter array that DoInsertOrUpdate builds in TableColumnsNames order. FindByCode checks
 * the mapper's loadedMap before querying the table by code. Find and LoadAll only cast what the
 * base returns, and Instance gives one shared mapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BELNETEC.LORVORIX.Protocol.Model;
using DomainObject = BELNETEC.LORVORIX.Protocol.Model.DomainObject;

namespace BELNETEC.DataAccess.DataMappers
{
    public class FishPreservationStatesMapper : AbstractMapper
    {
        private static FishPreservationStatesMapper instance;

        protected FishPreservationStatesMapper() { }

        /// <summary>
        /// Creates the single mapper the first time it is asked for and returns that object from
        /// then on.
        /// </summary>
        public static FishPreservationStatesMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FishPreservationStatesMapper();
                }
                return instance;
            }
        }


        #region AbstractMapper implementation

        protected override string TableName
        {
            get { return "FishPreservationStates"; }
        }

        /// <summary>
        /// Column order here fixes the reader ordinals in DoLoad (1 to 3) and the parameter indices
        /// in DoInsertOrUpdate (0 to 2); keep all three aligned.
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
            get { return typeof(FishPreservationState); }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            FishPreservationState fishPreservationState = new FishPreservationState();
            int columnNo = 0;
            // The first ++columnNo yields 1, so reads cover ordinals 1 to 3 and never ordinal 0;
            // NULL columns are skipped and leave the property as constructed.
            if (!dataReader.IsDBNull(++columnNo))
            {
                fishPreservationState.Code = dataReader.GetString(columnNo);
            }
            if (!dataReader.IsDBNull(++columnNo))
            {
                fishPreservationState.Description_PT = dataReader.GetString(columnNo);
            }
            if (!dataReader.IsDBNull(++columnNo))
            {
                fishPreservationState.Description_EN = dataReader.GetString(columnNo);
            }

            return fishPreservationState;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            FishPreservationState fishPreservationState = (FishPreservationState)subject;
            // Three slots, one per column, named "@" plus the column, e.g. "@Description_EN"; the
            // value types are all DbType.String.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int i_column = 0;
            string columnName;

            // Code
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = fishPreservationState.Code;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Description_PT
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = fishPreservationState.Description_PT;
            dbParams[i_column].Type = DbType.String;
            i_column++;

            // Description_EN
            columnName = TableColumnsNames[i_column];
            dbParams[i_column].Name = "@" + columnName;
            dbParams[i_column].Value = fishPreservationState.Description_EN;
            dbParams[i_column].Type = DbType.String;
        }
        #endregion

        public FishPreservationState Find(long id)
        {
            return (FishPreservationState)this.AbstractFind(id);
        }

        /// <summary>
        /// Searches loadedMap first, then the table; returns null only when both find nothing.
        /// </summary>
        public FishPreservationState FindByCode(string code)
        {
            FishPreservationState fishPreservationState = null;
            //Check if is in loaded objects.
            foreach (FishPreservationState tmpfishPreservationState in loadedMap.Values)
            {
                // Comparison is ordinal and case-sensitive, and the loop returns the first object
                // that matches.
                if (tmpfishPreservationState.Code == code)
                {
                    return tmpfishPreservationState;
                }
            }
            //Load from database if not found
            string sqlCmd = "SELECT * FROM " + TableName + 
                                    " WHERE Code = @code";
            // The code is passed as a bound parameter, so its value is never part of the SQL text.
            DBParameter[] sqlCmdParams = new DBParameter[1];
            sqlCmdParams[0] = new DBParameter(
                                "@code", code, DbType.String);
            List<DomainObject> resultSet =
                                SQLExecuteQuery(sqlCmd, sqlCmdParams);
            // With more than one matching row only resultSet[0] is kept; with none, the method
            // returns null.
            if (resultSet.Count > 0)
            {
                fishPreservationState = (FishPreservationState)resultSet[0];
            }
            return fishPreservationState;
        }


        /// <summary>
        /// ConvertAll casts every element; one that is not a FishPreservationState would throw
        /// InvalidCastException.
        /// </summary>
        public List<FishPreservationState> LoadAll()
        {
            List<DomainObject> domainObjectList;
            domainObjectList = this.AbstractLoadAll();
            return domainObjectList.ConvertAll(
                new Converter<DomainObject, FishPreservationState>(
                                            UnboxFromDomainObject));
        }

        private static FishPreservationState UnboxFromDomainObject(
                                                    DomainObject domainObj)
        {
            return (FishPreservationState)domainObj;
        }

    }
}
