/*
 * Maps rows of the GearTrawlTypes table to GearTrawlType objects and back through AbstractMapper,
 * handing out one shared instance. Only the two descriptions are mapped. DoLoadObject reads them
 * from reader ordinals 1 and 2, and DoInsertOrUpdate sends them as @Description_PT and
 * @Description_EN. Both follow the order of TableColumnsNames.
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
    public class GearTrawlTypesMapper : AbstractMapper
    {

        #region Singleton

        private static GearTrawlTypesMapper instance;
        protected GearTrawlTypesMapper() { }

        public static GearTrawlTypesMapper Instance
        {
            get
            {
                if (instance == null) { instance = new GearTrawlTypesMapper(); }
                return instance;
            }
        }

        #endregion

        #region Methods and properties

        protected override string TableName
        {
            get { return "GearTrawlTypes"; }
        }

        protected override string[] TableColumnsNames
        {
            // The order here fixes both the parameter order in DoInsertOrUpdate and the reader
            // ordinals, offset by one, in DoLoadObject.
            get { return new string[] { "Description_PT", "Description_EN" }; }
        }

        public override bool AutoID
        {
            get { return false; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(GearTrawlType); }
        }

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            GearTrawlType newInstance = new GearTrawlType();

            // i is pre-incremented, so Description_PT is read from ordinal 1 and Description_EN
            // from ordinal 2. A null column leaves its property at the default, and a read failure
            // is not caught here.
            int i = 0;

            if (!dataReader.IsDBNull(++i)) { newInstance.Description_PT = dataReader.GetString(i); }
            if (!dataReader.IsDBNull(++i)) { newInstance.Description_EN = dataReader.GetString(i); }

            return newInstance;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            GearTrawlType gear = (GearTrawlType)subject;

            // Two slots, matching the two entries of TableColumnsNames.
            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int i = 0;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = gear.Description_PT;
            dbParams[i].Type = DbType.String;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = gear.Description_EN;
            dbParams[i].Type = DbType.String;
        }

        #endregion

        #region Accessing methods and properties

        public GearTrawlType Find(int id)
        {
            // A null result from AbstractFind stays null; any other type makes the cast throw.
            return (GearTrawlType)AbstractFind(id);
        }

        public List<GearTrawlType> LoadAll()
        {
            List<object> objectsList = this.AbstractLoadAll();

            // Each element is cast by UnboxFromDomainObject into a new list of the same length.
            return objectsList.ConvertAll<GearTrawlType>(UnboxFromDomainObject);
        }

        private static GearTrawlType UnboxFromDomainObject(object domainObj)
        {
            return (GearTrawlType)domainObj;
        }

        #endregion

    }
}
