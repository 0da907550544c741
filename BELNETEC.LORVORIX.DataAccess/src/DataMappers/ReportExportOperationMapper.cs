/*
 * Stores export operations (date, user and trip) in the ReportExportOperation table, and links
 * each one to its exported reports through the ReportExportOperation_Report table. Insert writes
 * the operation row through the base mapper and then one link row per report. Find and LoadAll
 * read operation rows and then call LoadReports, which reads the link rows and fetches each report
 * through ReportDBDataMapper. Reports must therefore already be stored before an operation that
 * references them is inserted. Loading throws if a linked report or the operation's user cannot be
 * found.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.Model.Reports;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class ReportExportOperationMapper : AbstractMapper
    {
        #region Singleton implementation

        private static ReportExportOperationMapper instance;
        protected ReportExportOperationMapper() { }
        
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
        /// Columns of the link table: index 0 is the operation ID and index 1 the report ID. A new
        /// array is built on each read.
        /// </summary>
        protected string[] RelationTableColumnsNames
        {
            get { return new string[] {"ReportExportOperationID", "ReportID" }; }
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
            get { return new string[] { "ExportDate", "UserID", "TripID" }; }    
        }

        public override bool AutoID { get { return true; } }

        protected override Type DomainObjectType { get { return typeof(ReportExportOperation); } }

        /// <summary>
        /// The user is required. A NULL UserID, or an ID that UserMapper.Find does not resolve,
        /// throws with the operation's ID. Reports are not filled here; Find and LoadAll add them
        /// afterwards through LoadReports.
        /// </summary>
        protected override Object DoLoadObject(Object id, DbDataReader dataReader, ConnTransaction connTransaction = null) 
        {
            ReportExportOperation reportExportOperation = new ReportExportOperation();
            int column = 1;  //cero é o id

            if (!dataReader.IsDBNull(column))
            {
                reportExportOperation.ExportDate = dataReader.GetDateTime(column);
            }
            column++;
         
            if (!dataReader.IsDBNull(column))
            {
                reportExportOperation.User = UserMapper.Instance.Find(dataReader.GetInt32(column));
            }
            if (reportExportOperation.User == null)
                throw new Exception("User not found for ReportExportOperation with ID " + id);
            column++;
            
            if (!dataReader.IsDBNull(column))
            {
                reportExportOperation.TripID = dataReader.GetInt32(column);
            }

            return reportExportOperation;
        }

        /// <summary>
        /// Parameters follow TableColumnsNames order. User must be set, since its ID is read
        /// without a check.
        /// </summary>
        protected override void DoInsertOrUpdate(Object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            ReportExportOperation reportExportOperation = (ReportExportOperation)subject;

            dbParams = new DBParameter[TableColumnsNames.Length];
            int column = 0;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            // Date passed as a DateTime value and typed DateTime, as in the report mapper.
            dbParams[column].Value = reportExportOperation.ExportDate;
            dbParams[column].Type = System.Data.DbType.DateTime;

            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportExportOperation.User.ID;
            dbParams[column].Type = System.Data.DbType.Int32;

            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportExportOperation.TripID;
            dbParams[column].Type = System.Data.DbType.Int32;
        }

        public ReportExportOperation Find(int id)
        {
            ReportExportOperation ReportExportOperation = (ReportExportOperation)AbstractFind(id);
            // LoadReports runs only when a row was found; a missing ID returns null with no link
            // query.
            if (ReportExportOperation != null)
                LoadReports(ReportExportOperation);
            return ReportExportOperation;
        }

        /// <summary>
        /// Runs one link query per operation plus one report lookup per link, so the number of
        /// round trips grows with both operations and links.
        /// </summary>
        public List<ReportExportOperation> LoadAll()
        {
            List<Object> resultados = AbstractLoadAll();
            List<ReportExportOperation> itens = resultados.ConvertAll<ReportExportOperation>(delegate(Object item) { return (ReportExportOperation)item; });
            itens.ForEach(delegate(ReportExportOperation x) { LoadReports(x); });
            return itens;
        }

        /// <summary>
        /// operation.ID is read after base.Insert, so by then it must hold the key of the new row.
        /// Each report's ID must already be the key of a stored Report row. One INSERT is issued
        /// per report, and an operation with no reports gets no link rows.
        /// </summary>
        public long Insert(ReportExportOperation operation)
        {
            base.Insert(operation);
            foreach (ReportDBData report in operation.Reports)
            {
                string query = "INSERT INTO " + RelationTableTableName +
                                " (" + RelationTableColumnsNames[0] + ", " + RelationTableColumnsNames[1] + ")" +
                                " VALUES (@" + RelationTableColumnsNames[0] + ", @" + RelationTableColumnsNames[1] + ")";

                DBParameter[] queryParameters = new DBParameter[2];
                queryParameters[0].Name = "@" + RelationTableColumnsNames[0];
                queryParameters[0].Value = operation.ID;
                queryParameters[0].Type = System.Data.DbType.Int32;
                queryParameters[1].Name = "@" + RelationTableColumnsNames[1];
                queryParameters[1].Value = report.ID;
                queryParameters[1].Type = System.Data.DbType.Int32;

                SQLExecuteNonQuery(query, queryParameters);
            }
            return operation.ID;
        }

        /// <summary>
        /// Replaces operation.Reports with a fresh list on each call, so loading twice does not
        /// duplicate entries. An operation with no link rows ends with an empty list. Every linked
        /// ReportID must resolve to a stored report, otherwise a DataException names the missing
        /// ID.
        /// </summary>
        private void LoadReports(ReportExportOperation operation)
        {
            string query = "SELECT * FROM [" + RelationTableTableName + "]" +
                            " WHERE " + RelationTableColumnsNames[0] + " = @" + RelationTableColumnsNames[0];

            DBParameter[] queryParameters = new DBParameter[1];
            queryParameters[0].Name = "@" + RelationTableColumnsNames[0];
            queryParameters[0].Value = operation.ID;
            queryParameters[0].Type = System.Data.DbType.Int32;

            System.Data.DataTable resultados = SQLExecuteQueryDT(query, queryParameters);
            
            operation.Reports = new List<ReportDBData>();
            foreach (System.Data.DataRow dr in resultados.Rows)
            {
                // The cast needs ReportID to come back as a 32-bit integer.
                int reportID = (int)dr[RelationTableColumnsNames[1]];
                ReportDBData reportDBData = ReportDBDataMapper.Instance.GetReportByReportID(reportID);
                if (reportDBData == null)
                {
                    throw new System.Data.DataException("Error loading report with ID " + reportID);
                }
                operation.Reports.Add(reportDBData);

            }
        }

       
    }
}
