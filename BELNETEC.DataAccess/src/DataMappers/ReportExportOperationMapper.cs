/*
 * Persists ReportExportOperation objects in the ReportExportOperation table, and their links to
 * reports in the ReportExportOperation_Report relation table. The base hooks handle only the three
 * scalar columns. Find and LoadAll then call LoadReports, which reads the relation rows for an
 * operation and resolves each ReportID through ReportDBDataMapper. Insert runs the base insert
 * first, then writes one relation row per report using the ID the operation holds afterwards.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Data.Common;
using System.Data;
using BELNETEC.LORVORIX.Model;


namespace BELNETEC.DataAccess.DataMappers
{
    public class ReportExportOperationMapper : AbstractMapper
    {
        #region Singleton pattern
        protected ReportExportOperationMapper() 
        {
        }

        private static ReportExportOperationMapper instance;

        public static ReportExportOperationMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ReportExportOperationMapper();
                }
                return instance;
            }

        }
        #endregion

        /// <summary>
        /// Index 0 is the operation-side key and index 1 the report-side key; LoadReports and
        /// Insert both rely on these positions.
        /// </summary>
        protected string[] RelationTableColumnsNames
        {
            get { return new string[] { "ReportExportOperationID", "ReportID" }; }
        }

        protected string RelationTableTableName
        {
            get { return "ReportExportOperation_Report"; }
        }

        protected override string TableName
        {
            get { return "ReportExportOperation"; }
        }

        protected override string[] TableColumnsNames
        {
            get { return new string[] {"ExportDate", "UserID", "TripID" }; }
        }

        public override bool AutoID
        {
            get { return true; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(ReportExportOperation); }
        }

        protected override DomainObject DoLoad(long id, System.Data.Common.DbDataReader dataReader)
        {
            /*
             * the loading of Reports of the method is processed separatly
             * */ 
            ReportExportOperation operation = new ReportExportOperation();

            int i = 1;
            if (!dataReader.IsDBNull(i))
                operation.ExportDate = dataReader.GetDateTime(i);
            i++;

            //Load USER
            if (!dataReader.IsDBNull(i))
                operation.User = UserMapper.Instance.Find(dataReader.GetInt32(i));
            // If User is null after this step, whether because the UserID column was NULL or
            // because UserMapper returned null, the load throws instead of yielding an operation
            // without a user.
            if (operation.User == null)
                throw (new Exception("User not found for ReportExportOperation with ID " + id.ToString()));
            i++;
            if (!dataReader.IsDBNull(i))
                operation.TripID = dataReader.GetInt32(i);

            return operation;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            ReportExportOperation aOperation = (ReportExportOperation)subject;

            // Three slots in the order of TableColumnsNames; the last block leaves i unchanged.
            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = aOperation.ExportDate.ToString();
            dbParams[i++].Type = System.Data.DbType.DateTime;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = aOperation.User.ID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = aOperation.TripID;
            dbParams[i].Type = System.Data.DbType.Int32;
        }

        /// <summary>
        /// Adds the linked reports to the base find. If no row is found, null is returned and no
        /// reports are loaded.
        /// </summary>
        public new ReportExportOperation Find(int id)
        {
            ReportExportOperation foundOperation = (ReportExportOperation)base.AbstractFind(id);
            
            if (foundOperation != null)
                LoadReports(foundOperation); 

            return foundOperation; 
        }

        
        public List<ReportExportOperation> LoadAll()
        {
            List<DomainObject> foundOperations = base.AbstractLoadAll();

            // Each operation then gets its reports through LoadReports, which costs one relation
            // query plus one report lookup per link, for every operation.
            List<ReportExportOperation> inspectionOperationList = foundOperations.ConvertAll<ReportExportOperation>(delegate(DomainObject item) { return (ReportExportOperation)item; });

            inspectionOperationList.ForEach(delegate(ReportExportOperation x) { LoadReports(x); });

            return inspectionOperationList; 
        }

        /// <summary>
        /// This hides the base Insert with new, so the relation rows are written only when the call
        /// goes through a ReportExportOperationMapper-typed reference.
        /// </summary>
        public new long Insert(ReportExportOperation operation)
        {
            // The base insert must run first, because operation.ID is read afterwards for each
            // relation row; the rows use whatever ID that call left on the object.
            base.Insert(operation);
            
            //insert relations with reports
            foreach (ReportDBData r in operation.Reports){
                string sqlStatement = "INSERT INTO " + RelationTableTableName + " (" + RelationTableColumnsNames[0] + 
                ", " + RelationTableColumnsNames[1] + ") VALUES (@" + RelationTableColumnsNames[0] + ", @" + RelationTableColumnsNames[1] + ")" ;
                DBParameter[] insertParams = { new DBParameter("@" + RelationTableColumnsNames[0], operation.ID, System.Data.DbType.Int32),
                    new DBParameter("@" + RelationTableColumnsNames[1], r.ID, System.Data.DbType.Int32) };
                SQLExecuteNonQuery(sqlStatement, insertParams);
            }

            //return the operation id
            return operation.ID;
        }
        
        #region private methods
        private void LoadReports(ReportExportOperation operation)
        {
            #region Queries

            string sqlStatement = "SELECT * FROM [" + RelationTableTableName + "] WHERE " + RelationTableColumnsNames[0]
                + " = @" + RelationTableColumnsNames[0];
            DBParameter[] whereParams = { new DBParameter("@" + RelationTableColumnsNames[0], operation.ID, System.Data.DbType.Int32) };
            #endregion

            DataTable queryResults = SQLExecuteQueryDT(sqlStatement, whereParams);

            // Reports is replaced by a fresh list, so any reports already on the object are
            // dropped before the relation rows are read.
            operation.Reports = new List<ReportDBData>();

            foreach (DataRow row in queryResults.Rows)
            {
                // Each relation row's ReportID is resolved through ReportDBDataMapper, and reports
                // are added in the order the query returns the rows; a link to a missing report
                // throws DataException rather than leaving a gap.
                int reportID = (int)row[RelationTableColumnsNames[1]];
                ReportDBData report = ReportDBDataMapper.Instance.GetReportByReportID(reportID);
                if(report==null)
                    throw (new DataException("Error loading report with ID " + reportID.ToString()));
                operation.Reports.Add(report);
            }
        }        
        #endregion
    }
}
