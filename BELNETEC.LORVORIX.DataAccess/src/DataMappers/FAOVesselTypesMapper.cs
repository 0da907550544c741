/*
 * Maps rows of the FAOVesselTypes table to FAOVesselType objects and back through the shared
 * AbstractMapper machinery, with one instance handed out by Instance. DoLoadObject turns a reader
 * row into an object, and DoInsertOrUpdate turns an object into four named parameters. Both follow
 * the order of TableColumnsNames: Code, AlphaCode, Name_PT, Name_EN.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using BELNETEC.Utilities;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class FAOVesselTypesMapper : AbstractMapper
    {

        #region Singleton

        private static FAOVesselTypesMapper instance;
        protected FAOVesselTypesMapper() { }

        public static FAOVesselTypesMapper Instance
        {
            get
            {
                if (instance == null) { instance = new FAOVesselTypesMapper(); }
                return instance;
            }
        }

        #endregion

        #region Methods and properties

        protected override string TableName
        {
            get { return "FAOVesselTypes"; }
        }

        protected override string[] TableColumnsNames
        {
            // Entry k becomes parameter k in DoInsertOrUpdate and is read from reader ordinal k+1
            // in DoLoadObject, so all three must change together.
            get { return new string[] { "Code", "AlphaCode", "Name_PT", "Name_EN" }; }
        }

        public override bool AutoID
        {
            get { return false; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(FAOVesselType); }
        }


        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            FAOVesselType newInstance = new FAOVesselType();

            // i is pre-incremented before each read, so Code comes from ordinal 1 and Name_EN from
            // ordinal 4; a null column leaves its property at the default. Unlike the gear type
            // mapper, this method has no try/catch, so a read failure reaches the caller as an
            // exception.
            int i = 0;

            if (!dataReader.IsDBNull(++i)) { newInstance.Code = dataReader.GetString(i); }

            if (!dataReader.IsDBNull(++i)) { newInstance.AlphaCode = dataReader.GetString(i); }

            if (!dataReader.IsDBNull(++i)) { newInstance.Name_PT = dataReader.GetString(i); }

            if (!dataReader.IsDBNull(++i)) { newInstance.Name_EN = dataReader.GetString(i); }

            return newInstance;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            FAOVesselType faosubject = (FAOVesselType)subject;

            // Four slots, one per column; each name is the column name with an @ prefix, e.g.
            // @Code, and all four are sent as DbType.String.
            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int i = 0;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faosubject.Code;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faosubject.AlphaCode;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faosubject.Name_PT;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = faosubject.Name_EN;
            dbParams[i].Type = DbType.String;
        }

        #endregion

        #region Accessing methods and properties

        public FAOVesselType Find(int id)
        {
            // The cast passes a null result through and throws InvalidCastException on any other
            // type.
            return (FAOVesselType)AbstractFind(id);
        }

        public List<FAOVesselType> LoadAll()
        {
            List<object> objectsList = this.AbstractLoadAll();

            // Each element is cast by UnboxFromDomainObject; the resulting list keeps the order
            // that AbstractLoadAll gave.
            return objectsList.ConvertAll<FAOVesselType>(UnboxFromDomainObject);
        }

        private static FAOVesselType UnboxFromDomainObject(object domainObj)
        {
            return (FAOVesselType)domainObj;
        }

        #endregion

    }
}
