/*
 * Maps the GearTrawlTypes table to GearTrawlType objects, which hold only Portuguese and English
 * descriptions. The single mapper from Instance leaves the queries to AbstractMapper. DoLoad reads
 * the two description columns from reader ordinal 1, and DoInsertOrUpdate sends them as
 * @Description_PT and @Description_EN in TableColumnsNames order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
   public class GearTrawlTypesMapper : AbstractMapper
    {
        /// <summary>
        /// Set on the first read of Instance; later reads return the same object.
        /// </summary>
        private static GearTrawlTypesMapper instance;

        protected GearTrawlTypesMapper() { }

        public static GearTrawlTypesMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new GearTrawlTypesMapper();
                return instance;
            }
        }

        protected override string TableName
        {
            get
            {
                return "GearTrawlTypes";
            }
        }

        protected override string[] TableColumnsNames
        {
            get
            {
                // Two entries, so DoInsertOrUpdate allocates two parameters and DoLoad reads
                // ordinals 1 and 2.
                return new string[2] {"Description_PT", "Description_EN"};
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
                return typeof(GearTrawlType);
            }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            GearTrawlType temp = new GearTrawlType();
            int i = 0;
            // Ordinal 0 is not read, and a NULL description stays at the property's default. A
            // read failure is not caught here and reaches the caller.
            if (!dataReader.IsDBNull(++i))
                temp.Description_PT = dataReader.GetString(i);

            if (!dataReader.IsDBNull(++i))
                temp.Description_EN = dataReader.GetString(i);

            return temp;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            GearTrawlType gTrawlType = (GearTrawlType)subject;
            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = gTrawlType.Description_PT;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = gTrawlType.Description_EN;
            dbParams[i].Type = DbType.String;
        }

        public GearTrawlType Find(long id)
        {
            return (GearTrawlType)AbstractFind(id);
        }

        public List<GearTrawlType> LoadAll()
        {
            // UnboxFromDomainObject casts each DomainObject from AbstractLoadAll, and an object of
            // another type would throw InvalidCastException.
            return AbstractLoadAll().ConvertAll(UnboxFromDomainObject);
        }

        private static GearTrawlType UnboxFromDomainObject(DomainObject domainObj)
        {
            return (GearTrawlType)domainObj;
        }
    }
}
