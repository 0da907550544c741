/*
 * Maps ReportSenderType objects to the ReportSenderTypes table through AbstractMapper hooks for
 * the table name, three columns and the domain type. Reading a row is guarded: any exception while
 * reading fields is logged with Logger.WriteError, and the row yields null instead of a partly
 * filled object. Writing builds one string parameter per column by position. Callers use the
 * shared Instance with Find and LoadAll.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Resources;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    /// <summary>
    /// Summary description for ReportSenderTypesMapper.
    /// </summary>
    public class ReportSenderTypesMapper : AbstractMapper
    {
        #region Attributes

        /// <summary>
        /// The single shared mapper, created on first access to Instance.
        /// </summary>
        private static ReportSenderTypesMapper instance;

        #endregion //Attributes
		
        #region Constructors

        /// <summary> 
        /// Construtor.
        /// </summary>
        protected ReportSenderTypesMapper()
            : base()
        {
        }

        /// <summary>
        /// Obtem a instância de ReportSenderTypesMapper
        /// </summary>
        public static ReportSenderTypesMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ReportSenderTypesMapper();
                }
                return instance;
            }
        }

        #endregion //Constructors
        protected override string TableName
        {
            get
            {
                return "ReportSenderTypes";
            }
        }
        protected override string[] TableColumnsNames
        {
            get
            {
                // These positions give the parameter names in DoInsertOrUpdate, and DoLoadObject
                // reads the same fields at ordinals one higher.
                return new string[] { "Code", "Description_PT", "Description_EN" };
            }
        }
        public override bool AutoID
        {
            get
            {
                return false;
            }
        }

        protected override Type DomainObjectType
        {
            get
            {
                return typeof(ReportSenderType);
            }
        }
        #region Methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            var senderType = new ReportSenderType();

            try
            {
                //Mapeamento dos atributos
                var index = 0;

                // The pre-increment makes the first read ordinal 1: Code at 1, Description_PT at
                // 2, Description_EN at 3. NULL columns leave properties unset.
                if (!dataReader.IsDBNull(++index))
                {
                    senderType.Code = dataReader.GetString(index);
                }
                if (!dataReader.IsDBNull(++index))
                {
                    senderType.Description_PT = dataReader.GetString(index);
                }
                if (!dataReader.IsDBNull(++index))
                {
                    senderType.Description_EN = dataReader.GetString(index);
                }
            }
            catch (Exception ex)
            {
                // This catches any failure in the reads above, such as GetString throwing
                // InvalidCastException on a column that is not a string.
                Logger.WriteError(ex);
                // The partly filled object is discarded, so the caller gets null rather than a
                // half-read record.
                senderType = null;
            }

            return senderType;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            var senderType = (ReportSenderType)subject;
            // Three slots, one for each of the three blocks below.
            dbParams = new DBParameter[TableColumnsNames.Length];

            var index = 0;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = senderType.Code;
            dbParams[index].Type = DbType.String;
            
            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = senderType.Description_PT;
            dbParams[index].Type = DbType.String;

            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = senderType.Description_EN;
            dbParams[index].Type = DbType.String;
        }
        public ReportSenderType Find(int id)
        {
            return (ReportSenderType)AbstractFind(id);
        }
        public List<ReportSenderType> LoadAll()
        {
            // Each loaded object is cast to ReportSenderType through UnboxFromDomainObject to
            // build the typed list.
            return AbstractLoadAll().ConvertAll<ReportSenderType>(new Converter<object, ReportSenderType>(UnboxFromDomainObject));
        }

        private static ReportSenderType UnboxFromDomainObject(object domainObj)
        {
            return (ReportSenderType)domainObj;
        }


        #endregion //Methods
    }
}
