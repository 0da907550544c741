/*
 * Reads and writes the Portuguese description of each CCI report response error in the
 * CCIReportResponseErrors table, one row per CCIReportResponseError. On load, the single
 * description column is read from reader column 1; on save, it is bound as @Description_PT. Find
 * and LoadAll cast the base results to CCIReportResponseError.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.Utilities;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class CCIReportResponseErrorsMapper : AbstractMapper
    {
        private static CCIReportResponseErrorsMapper instance;

        protected CCIReportResponseErrorsMapper() { }

        public static CCIReportResponseErrorsMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CCIReportResponseErrorsMapper();
                }
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "CCIReportResponseErrors"; }
        }

        protected override string[] TableColumnsNames => new string[]
        {
            "Description_PT"
        };

        public override bool AutoID => false;

        protected override Type DomainObjectType => typeof(CCIReportResponseError);

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            CCIReportResponseError obj = new CCIReportResponseError();
            int index = 0;

            // The pre-increment moves index to 1 before the null check, which skips the id in
            // column 0 and makes the check and the read use the same column.
            if (!dataReader.IsDBNull(++index))
            {
                obj.Description_PT = dataReader.GetString(index);
            }
            return obj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            CCIReportResponseError obj = (CCIReportResponseError)subject;

            // TableColumnsNames has one entry, so exactly one parameter is built: @Description_PT,
            // carrying the description as a string.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int index = 0;

            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = obj.Description_PT;
            dbParams[index].Type = System.Data.DbType.String;
        }

        public CCIReportResponseError Find(int id)
        {
            return (CCIReportResponseError)base.AbstractFind(id);
        }

        public List<CCIReportResponseError> LoadAll()
        {
            // Loads every row and casts each one to CCIReportResponseError.
            return base.AbstractLoadAll().ConvertAll(UnboxFromDomainObject);
        }

        private static CCIReportResponseError UnboxFromDomainObject(object domainObj)
        {
            return (CCIReportResponseError)domainObj;
        }
    }
}
