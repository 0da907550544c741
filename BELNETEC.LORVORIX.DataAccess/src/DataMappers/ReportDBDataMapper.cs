/*
 * Persists ReportDBData records in the Report table. The report content is stored as one
 * serialized byte array, while message IDs, trip, GUIID, data type, delivery state and error
 * details each have their own column. DoLoadObject and DoInsertOrUpdate are the hooks the
 * AbstractMapper base uses to read and write rows, and both walk the same fourteen columns in
 * TableColumnsNames order. The public lookups build parameterized SELECT statements from TableName
 * and indices into TableColumnsNames, so reordering that array changes which column each query
 * filters on. Lookups by MessageID or DeleteMessageID expect at most one matching row.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class ReportDBDataMapper : AbstractMapper
    {

        #region Singleton implementation

        private static ReportDBDataMapper instance;
        protected ReportDBDataMapper() { }
        
        public static ReportDBDataMapper Instance
        {
            get
            {
                // The instance is created on the first read of Instance and the same object is
                // returned afterwards.
                if (instance == null)
                {
                    instance = new ReportDBDataMapper();
                }
                return instance;
            }
        }
        #endregion

        #region implement methods

        protected override string TableName
        {
            get { return "Report"; }
        }

        /// <summary>
        /// Position matters here. DoLoadObject reads these columns at reader positions 1 to 14, and
        /// DoInsertOrUpdate writes them at parameter indices 0 to 13. The queries below pick
        /// MessageID, DeleteMessageID, TripID and GUIID as indices 0, 2, 3 and 4. The StateID
        /// column is the one that carries the report data type.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get
            {
                return new string[] { "MessageID", "OriginalMessageID","DeleteMessageID", "TripID", "GUIID", "StateID", "SerializedData",
                                      "CreationDateTimeUTC", "OriginalReportID", "DataIsInvalid", "ReasonToCorrectOrDelete",
                                      "DeliveryStateID", "DeliveryErrorCodeID", "DeliveryErrorMessage"};
            }
        }

        public override bool AutoID { get { return true; } }

        protected override Type DomainObjectType { get { return typeof(ReportDBData); } }

        /// <summary>
        /// Reads by position after the ID at position 0, so a SELECT * result must have the table's
        /// columns in this order. A NULL column leaves the property at its default value.
        /// </summary>
        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {

            ReportDBData reportDBData = new ReportDBData();
            int column = 1;  //cero es el id

            if (!dataReader.IsDBNull(column))
            {
                reportDBData.MessageID = dataReader.GetInt32(column);
            }
            column++;

            if (!dataReader.IsDBNull(column))
            {
                reportDBData.OriginalMessageID = dataReader.GetInt32(column);
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                reportDBData.DeleteMessageID = dataReader.GetInt32(column);
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                reportDBData.TripID = dataReader.GetInt32(column);
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                reportDBData.GUIID = dataReader.GetInt32(column);
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                // The integer in StateID is cast straight to ReportDataTypeEnum. An enum cast
                // never checks range, so a value with no named member is kept as it is.
                reportDBData.DataTypeEnum = (ReportDataTypeEnum)dataReader.GetInt32(column);
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                // The SerializedData bytes are rebuilt into the Report by the base
                // DeserializeObject, so the column must hold bytes produced by SerializeObject in
                // DoInsertOrUpdate.
                reportDBData.Report = (Report)DeserializeObject((byte[])dataReader.GetValue(column));
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                reportDBData.CreationDateTimeUTC = dataReader.GetDateTime(column);
            }
            column++;
                
            if (!dataReader.IsDBNull(column))
            {
                reportDBData.OriginalReportID = dataReader.GetInt32(column);
            }
            column++;

            if (!dataReader.IsDBNull(column))
            {
                reportDBData.DataIsInvalid = dataReader.GetBoolean(column);
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                reportDBData.ReasonToCorrectOrDelete = dataReader.GetString(column);
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                // Delivery state and error code are cast from their stored integers in the same
                // unchecked way as the data type.
                reportDBData.DeliveryStateEnum = (ReportDeliveryStateEnum)dataReader.GetInt32(column); 
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                reportDBData.DeliveryErrorCodeEnum = (CCIReportResponseErrorCodeEnum)dataReader.GetInt32(column);
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                reportDBData.DeliveryErrorMessage = dataReader.GetString(column);
            }
            column++;
         
            return reportDBData;
        }



        /// <summary>
        /// Builds the fourteen parameters in TableColumnsNames order, each named "@" plus the
        /// column name, so every column is written on both insert and update.
        /// </summary>
        protected override void DoInsertOrUpdate(Object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            
            ReportDBData reportDBData = (ReportDBData)subject;

            // The array length follows TableColumnsNames, so a column added there needs a matching
            // block below or the extra parameter keeps its default contents.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int column = 0;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.MessageID;
            dbParams[column].Type = System.Data.DbType.Int32;

            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.OriginalMessageID;
            dbParams[column].Type = System.Data.DbType.Int32;
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.DeleteMessageID;
            dbParams[column].Type = System.Data.DbType.Int32;
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.TripID;
            dbParams[column].Type = System.Data.DbType.Int32;
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.GUIID;
            dbParams[column].Type = System.Data.DbType.Int32;
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            // Enum properties are passed typed as Int32, mirroring the Int32 reads and casts in
            // DoLoadObject.
            dbParams[column].Value = reportDBData.DataTypeEnum;
            dbParams[column].Type = System.Data.DbType.Int32;
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            // The whole Report goes into a single binary column, so its inner fields cannot be
            // filtered on in SQL; only the separate columns can.
            dbParams[column].Value = SerializeObject((Object)reportDBData.Report);
            dbParams[column].Type = System.Data.DbType.Binary;
           
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            // The date is passed as a DateTime value and typed DateTime, so no text conversion
            // takes place.
            dbParams[column].Value = reportDBData.CreationDateTimeUTC;
            dbParams[column].Type = System.Data.DbType.DateTime;
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.OriginalReportID;
            dbParams[column].Type = System.Data.DbType.Int32;

            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.DataIsInvalid;
            dbParams[column].Type = System.Data.DbType.Boolean;

            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.ReasonToCorrectOrDelete;
            dbParams[column].Type = System.Data.DbType.String;

            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.DeliveryStateEnum;
            dbParams[column].Type = System.Data.DbType.Int32;
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.DeliveryErrorCodeEnum;
            dbParams[column].Type = System.Data.DbType.Int32;
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = reportDBData.DeliveryErrorMessage;
            dbParams[column].Type = System.Data.DbType.String;
        }
        #endregion

        /// <summary>
        /// A primary-key lookup through the base AbstractFind.
        /// </summary>
        public ReportDBData GetReportByReportID(int reportID)
        {
            ReportDBData reportDBData = (ReportDBData)AbstractFind(reportID);
            return reportDBData;
        }

        /// <summary>
        /// Returns null when no report has this MessageID and throws when more than one does. A
        /// caller therefore gets either nothing or the single match.
        /// </summary>
        public ReportDBData GetReportByMessageID(Int32 messageID)
        {

            string query = "SELECT * FROM [" + TableName + "] " +
                                        "WHERE " + TableColumnsNames[0] + " = @" + TableColumnsNames[0];
                    
            DBParameter[] queryParameter = new DBParameter[1];
            queryParameter[0].Name = "@" + TableColumnsNames[0];
            queryParameter[0].Value = messageID;
            queryParameter[0].Type = System.Data.DbType.Int32;

            List<Object> resultList = SQLExecuteQuery(query, queryParameter);
            
            // Zero rows is a normal "not found"; two or more means the uniqueness the callers
            // expect does not hold, so no row is picked.
            if (resultList.Count == 0) return null;
            else if (resultList.Count > 1 ) throw new Exception("Multiple reports found for message ID " + messageID);
            
            return (ReportDBData)resultList[0];
        }

     
        
        /// <summary>
        /// Same contract as GetReportByMessageID, applied to the DeleteMessageID column (index 2):
        /// null when none, exception when several.
        /// </summary>
        public ReportDBData GetReportByDeleteMessageID(Int32 deleteMessageID)
        {

            string query = "SELECT * FROM [" + TableName + "] " +
                                        "WHERE " + TableColumnsNames[2] + " = @" + TableColumnsNames[2];
                                        

            DBParameter[] queryParameter = new DBParameter[1];
            queryParameter[0].Name = "@" + TableColumnsNames[2]; //DeleteMessageID
            queryParameter[0].Value = deleteMessageID;
            queryParameter[0].Type = System.Data.DbType.Int32;

            List<Object> resultList = SQLExecuteQuery(query, queryParameter);

            if (resultList.Count == 0) return null;
            else if (resultList.Count > 1) throw new Exception("Multiple reports found for message ID " + deleteMessageID);

            return (ReportDBData)resultList[0];
        }


        /// <summary>
        /// Returns the highest GUIID among one trip's reports. For a trip whose reports have GUIIDs
        /// 1, 2 and 5, the result is 5.
        /// </summary>
        public int GetLastReportGUIID(Int32 tripID)
        {
            string query = "SELECT MAX (" + TableColumnsNames[4] + ")" +
                            " FROM [" + TableName + "] " +
                            " WHERE " + TableColumnsNames[3] + " = @" + TableColumnsNames[3];
                            

            DBParameter[] queryParameters = new DBParameter[1];
            queryParameters[0].Name = "@" + TableColumnsNames[3];
            queryParameters[0].Value =  tripID;
            queryParameters[0].Type = System.Data.DbType.Int32;

            System.Data.DataTable resultDataTable = SQLExecuteQueryDT(query, queryParameters);


            // MAX over no matching rows still returns one row holding NULL, so a trip without
            // reports yields 0 instead of failing.
            if (resultDataTable.Rows[0][0] == System.DBNull.Value)
            {
                return 0;
            }
            else
            {
                // The cast needs the aggregate to come back as a 32-bit integer.
                return (int)resultDataTable.Rows[0][0];
            }
        }

        /// <summary>
        /// Loads every report of one trip. The query has no ORDER BY, so the order is whatever the
        /// database returns.
        /// </summary>
        public List<ReportDBData> LoadAll(int tripID)
        {
            string query = "SELECT * FROM [" + TableName + "]" +
                            " WHERE "+TableColumnsNames[3] + " = @" + TableColumnsNames[3];

            DBParameter[] queryParameter = new DBParameter[1];
            queryParameter[0].Name = "@" + TableColumnsNames[3];
            queryParameter[0].Value = tripID;
            queryParameter[0].Type = System.Data.DbType.Int32;

            List<Object> resultList = SQLExecuteQuery(query, queryParameter);
            
            return resultList.ConvertAll<ReportDBData>(delegate(Object x) { return (ReportDBData)x; });
        }
    }
}
