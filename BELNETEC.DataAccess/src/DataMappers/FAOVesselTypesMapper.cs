/*
 * Maps the FAOVesselTypes table to FAOVesselType objects through the AbstractMapper base, with one
 * shared mapper exposed through Instance. DoLoad reads the four columns from reader ordinal 1
 * onward, and DoInsertOrUpdate emits one parameter per column. Both follow the order of
 * TableColumnsNames, so the two methods and the array must be kept in step. Unlike the gear and
 * species mappers, DoLoad has no try block, so a read failure reaches the caller instead of
 * producing null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.DataAccess.DataMappers
{
   public class FAOVesselTypesMapper : AbstractMapper
    {
        /// <summary>
        /// Created on the first read of Instance and reused afterwards.
        /// </summary>
        private static FAOVesselTypesMapper instance;

        protected FAOVesselTypesMapper() { }

        public static FAOVesselTypesMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new FAOVesselTypesMapper();
                return instance;
            }
        }

        protected override string TableName
        {
            get
            {
                return "FAOVesselTypes";
            }
        }

        protected override string[] TableColumnsNames
        {
            get
            {
                // All four columns are strings, read with GetString and written as DbType.String,
                // and Code is entry 0, read at ordinal 1.
                return new string[4] { "Code", "AlphaCode", "Name_PT", "Name_EN" };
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
                return typeof(FAOVesselType);
            }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            FAOVesselType temp = new FAOVesselType();
            int i = 0;
            // The pre-increment skips ordinal 0, and a NULL column leaves the property unset.
            if (!dataReader.IsDBNull(++i))
                temp.Code = dataReader.GetString(i);

            if (!dataReader.IsDBNull(++i))
                temp.AlphaCode = dataReader.GetString(i);

            if (!dataReader.IsDBNull(++i))
                temp.Name_PT = dataReader.GetString(i);

            if (!dataReader.IsDBNull(++i))
                temp.Name_EN = dataReader.GetString(i);

            return temp;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            FAOVesselType faoGearType = (FAOVesselType)subject;
            // One parameter is built per column, named "@" plus the column name, so index 3 gives
            // "@Name_EN".
            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faoGearType.Code;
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
            dbParams[i].Value = faoGearType.Name_EN;
            dbParams[i].Type = DbType.String;
        }

        public FAOVesselType Find(long id)
        {
            // A null from AbstractFind passes through the cast unchanged.
            return (FAOVesselType)AbstractFind(id);
        }

        public List<FAOVesselType> LoadAll()
        {
            return AbstractLoadAll().ConvertAll(UnboxFromDomainObject);
        }

        private static FAOVesselType UnboxFromDomainObject(DomainObject domainObj)
        {
            return (FAOVesselType)domainObj;
        }
    }
}
