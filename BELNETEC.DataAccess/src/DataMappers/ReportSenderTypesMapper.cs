/*
 * Maps the ReportSenderTypes table, which holds a code plus Portuguese and English descriptions,
 * to ReportSenderType objects and back through AbstractMapper. It follows the same position-based
 * pattern as the other description tables. The difference is that DoLoad catches any read error,
 * logs it and returns null instead of a partly filled object. Find and LoadAll only cast the base
 * results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
    /// <summary>
    /// Singleton reached through Instance; the protected constructor blocks direct creation from
    /// outside.
    /// </summary>
    public class ReportSenderTypesMapper : AbstractMapper
    {
        private static ReportSenderTypesMapper instance;

        protected ReportSenderTypesMapper() { }

        /// <summary>
        /// Created on first use and reused afterwards.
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



        protected override string TableName
        {
            get { return "ReportSenderTypes"; }
        }


        protected override string[] TableColumnsNames
        {
            get { return new string[] { "Code", "Description_PT", "Description_EN" }; }
        }


        public override bool AutoID
        {
            get { return false; }
        }


        protected override Type DomainObjectType
        {
            get { return typeof(ReportSenderType); }
        }


        /// <summary>
        /// Reads Code, Description_PT and Description_EN from ordinals 1, 2 and 3; the
        /// pre-increment skips ordinal 0. Any exception, for example a non-string column reaching
        /// GetString, goes to Logger.WriteError and the method returns null. Code that gets this
        /// row therefore receives null rather than an exception.
        /// </summary>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            ReportSenderType toBeReturned = new ReportSenderType();

            try
            {
                int columnPosition = 0;

                if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Code = dataReader.GetString(columnPosition); }
                if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_PT = dataReader.GetString(columnPosition); }
                if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_EN = dataReader.GetString(columnPosition); }
            }
            catch (Exception error)
            {
                Logger.WriteError(error);
                toBeReturned = null;
            }
            return toBeReturned;
        }


        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            ReportSenderType reportSenderType = (ReportSenderType)subject;

            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int columnPosition = 0;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = reportSenderType.Code;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = reportSenderType.Description_PT;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = reportSenderType.Description_EN;
            dbParams[columnPosition].Type = DbType.String;
        }


        public ReportSenderType Find(long id)
        {
            return (ReportSenderType)this.AbstractFind(id);
        }


        /// <summary>
        /// If the base list holds a null left by a failed DoLoad, the cast keeps it as null in the
        /// result.
        /// </summary>
        public List<ReportSenderType> LoadAll()
        {
            return this.AbstractLoadAll().ConvertAll<ReportSenderType>(UnboxFromDomainObject);
        }


        private static ReportSenderType UnboxFromDomainObject(DomainObject domainObj)
        {
            return (ReportSenderType)domainObj;
        }
    }
}
