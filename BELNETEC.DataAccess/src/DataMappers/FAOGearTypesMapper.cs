/*
 * Maps rows of the FAOGearTypes table to FAOGearType objects and back, as one of the
 * AbstractMapper subclasses. A single shared mapper is reached through Instance. The base class
 * does the database work and calls back into TableName, TableColumnsNames, DoLoad and
 * DoInsertOrUpdate. DoLoad reads the seven columns from reader ordinal 1 onward in the order
 * TableColumnsNames lists them, and DoInsertOrUpdate builds one parameter per column in that same
 * order, so the array, the reads and the parameters must be kept in step. Find and LoadAll cast
 * the base results to FAOGearType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
   public class FAOGearTypesMapper : AbstractMapper
    {
        /// <summary>
        /// Holds the one mapper, created on the first read of Instance and returned on every later
        /// read.
        /// </summary>
        private static FAOGearTypesMapper instance;

        /// <summary>
        /// Protected so that other code goes through Instance rather than creating its own mapper.
        /// </summary>
        protected FAOGearTypesMapper() { }

        public static FAOGearTypesMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new FAOGearTypesMapper();
                return instance;
            }
        }

        protected override string TableName
        {
            get
            {
                return "FAOGearTypes";
            }
        }

        protected override string[] TableColumnsNames
        {
            get
            {
                // The order here fixes both the reader ordinals in DoLoad (entry 0 is read at
                // ordinal 1) and the parameter indexes in DoInsertOrUpdate, and the length of 7
                // sizes the parameter array.
                return new string[7] { "ISSCFGCode", "AlphaCode", "Name_PT", "Remarks_PT", "Name_EN", "Remarks_EN", "FAOGearTypeClassificationID"};
            }
        }

        public override bool AutoID
        {
            get { return false; }
        }

        protected override Type DomainObjectType
        {
            get
            {
                return typeof(FAOGearType);
            }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            FAOGearType temp = new FAOGearType();
            try
            {
                int i = 0;
                // The pre-increment makes the first read use ordinal 1, so ordinal 0 is never read
                // here, and a NULL column leaves the matching property at its default.
                if (!dataReader.IsDBNull(++i))
                    temp.ISSFGCode = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.AlphaCode = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.Name_PT = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.Remarks_PT = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.Name_EN = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.Remarks_EN = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.FAOGearTypeClassificationID = dataReader.GetInt32(i);
            }
            catch (Exception e)
            {
                // Any read or conversion failure is logged, and the method returns null instead of
                // a partly filled object.
                Logger.WriteError(e);
                temp = null;
            }
            return temp;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            FAOGearType faoGearType = (FAOGearType)subject;
            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;
            // Each parameter is named "@" plus the column at the same index, so index 6 gives
            // "@FAOGearTypeClassificationID" typed DbType.Int32.
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faoGearType.ISSFGCode;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faoGearType.AlphaCode;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faoGearType.Name_PT;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faoGearType.Remarks_PT;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faoGearType.Name_EN;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faoGearType.Remarks_EN;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faoGearType.FAOGearTypeClassificationID;
            dbParams[i].Type = DbType.Int32;
        }

        public FAOGearType Find(long id)
        {
            // A null from AbstractFind passes through the cast as null.
            return (FAOGearType)AbstractFind(id);
        }

        public List<FAOGearType> LoadAll()
        {
            return AbstractLoadAll().ConvertAll(UnboxFromDomainObject);
        }

        private static FAOGearType UnboxFromDomainObject(DomainObject domainObj)
        {
            return (FAOGearType)domainObj;
        }
    }
}
