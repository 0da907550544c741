/*
 * Maps rows of the FAOGearTypes table to FAOGearType objects and back, on top of AbstractMapper,
 * which supplies the lookup and bulk loading through AbstractFind and AbstractLoadAll. One shared
 * instance is handed out by Instance. Reading goes through DoLoadObject, which fills a new object
 * field by field from the data reader. Writing goes through DoInsertOrUpdate, which builds one
 * named parameter per entry of TableColumnsNames. Both methods rely on the order of that column
 * list, so a column added, removed or moved there must be matched in both.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using BELNETEC.Utilities;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class FAOGearTypesMapper : AbstractMapper
    {

        #region Singleton

        /// <summary>
        /// Created on first access of Instance and then reused; the protected constructor leaves
        /// creation to Instance and to subclasses.
        /// </summary>
        private static FAOGearTypesMapper instance;
        protected FAOGearTypesMapper() { }

        public static FAOGearTypesMapper Instance
        {
            get
            {
                if (instance == null) { instance = new FAOGearTypesMapper(); }
                return instance;
            }
        }

        #endregion

        #region Methods and properties

        protected override string TableName
        {
            get { return "FAOGearTypes"; }
        }

        protected override string[] TableColumnsNames
        {
            // Order matters here: DoInsertOrUpdate pairs entry k with the k-th parameter, and
            // DoLoadObject reads the same field from reader ordinal k+1. A new array is built on
            // every access.
            get { return new string[] { "ISSCFGCode", "AlphaCode", "Name_PT", "Remarks_PT", "Name_EN", "Remarks_EN", "FAOGearTypeClassificationID"}; }
        }

        public override bool AutoID
        {
            get { return false; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(FAOGearType); }
        }

        protected override object DoLoadObject(object id, System.Data.Common.DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            FAOGearType newInstance = new FAOGearType();
            try
            {
                // i starts at 0 and is pre-incremented before each read, so the first read is
                // ordinal 1: ISSFGCode comes from ordinal 1 and FAOGearTypeClassificationID from
                // ordinal 7. A null column leaves its property at the default value.
                int i = 0;
                if (!dataReader.IsDBNull(++i)) { newInstance.ISSFGCode = dataReader.GetString(i); }
                if (!dataReader.IsDBNull(++i)) { newInstance.AlphaCode = dataReader.GetString(i); }
                if (!dataReader.IsDBNull(++i)) { newInstance.Name_PT = dataReader.GetString(i); }
                if (!dataReader.IsDBNull(++i)) { newInstance.Remarks_PT = dataReader.GetString(i); }
                if (!dataReader.IsDBNull(++i)) { newInstance.Name_EN = dataReader.GetString(i); }
                if (!dataReader.IsDBNull(++i)) { newInstance.Remarks_EN = dataReader.GetString(i); }
                if (!dataReader.IsDBNull(++i)) { newInstance.FAOGearTypeClassificationID = dataReader.GetInt32(i); }
            }
            catch (Exception e)
            {
                // Any read failure, such as a column that is not a string or an integer, is
                // logged, and the method returns null rather than a half-filled object.
                Logger.WriteError(e);
                newInstance = null;
            }
            return newInstance;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            FAOGearType port = (FAOGearType)subject;

            // Sized from TableColumnsNames, which has seven entries here, so indexes 0 to 6 are
            // filled below; each name is the column name with an @ prefix, e.g. @AlphaCode.
            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int i = 0;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = port.ISSFGCode;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = port.AlphaCode;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = port.Name_PT;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = port.Remarks_PT;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = port.Name_EN;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = port.Remarks_EN;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = port.FAOGearTypeClassificationID;
            dbParams[i].Type = DbType.Int32;
        }

        #endregion

        #region Accessing methods and properties

        public FAOGearType Find(int id)
        {
            // AbstractFind returns object; the cast passes a null result through as null and
            // throws InvalidCastException if any other type comes back.
            return (FAOGearType)AbstractFind(id);
        }

        public List<FAOGearType> LoadAll()
        {
            List<object> objectsList = this.AbstractLoadAll();

            // ConvertAll applies UnboxFromDomainObject to each element, giving a new typed list of
            // the same length and order.
            return objectsList.ConvertAll<FAOGearType>(UnboxFromDomainObject);
        }

        private static FAOGearType UnboxFromDomainObject(object domainObj)
        {
            return (FAOGearType)domainObj;
        }

        #endregion

    }
}
