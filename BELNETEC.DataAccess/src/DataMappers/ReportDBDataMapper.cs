/*
 * Stores ReportDBData objects in the Report table, converting between the object's properties and
 * fourteen columns through the AbstractMapper hooks. DoLoad and DoInsertOrUpdate walk
 * TableColumnsNames in the same order, reading by reader ordinal and writing by parameter slot.
 * The Report payload is kept as a byte array through SerializeObject and DeserializeObject. The
 * lookup methods build parameterized SELECT statements whose column names come from fixed
 * positions in TableColumnsNames, and hand them to SQLExecuteQuery or SQLExecuteQueryDT.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Data.Common;
using System.Data;

namespace BELNETEC.DataAccess.DataMappers
{

    public class ReportDBDataMapper : AbstractMapper
    {
        #region singleton
        protected ReportDBDataMapper() 
        { }

        private static ReportDBDataMapper instance;

        public static ReportDBDataMapper Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new ReportDBDataMapper();
                }

                return instance; 
            }
        }
        #endregion

        protected override string TableName
        {
            get { return "Report"; }
        }

        /// <summary>
        /// GetReportByMessageID, GetReportByDeleteMessageID, GetLastReportGUIID and LoadAll pick
        /// columns by index (0 MessageID, 2 DeleteMessageID, 3 TripID, 4 GUIID), and DoLoad and
        /// DoInsertOrUpdate depend on the same order, so any reordering must update all of them.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[] { "MessageID", "OriginalMessageID", "DeleteMessageID", "TripID", "GUIID", "StateID", "SerializedData", "CreationDateTimeUTC", "OriginalReportID", 
            "DataIsInvalid", "ReasonToCorrectOrDelete", "DeliveryStateID", "DeliveryErrorCodeID", "DeliveryErrorMessage" }; }
        }

        public override bool AutoID
        {
            get { return true; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(ReportDBData); }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            ReportDBData report = new ReportDBData();

            //Preserve Order

            int i = 1;

            if (!dataReader.IsDBNull(i))
                report.MessageID = dataReader.GetInt32(i);
            i++;

            if (!dataReader.IsDBNull(i))
                report.OriginalMessageID = dataReader.GetInt32(i);
            i++;

            if (!dataReader.IsDBNull(i))
                report.DeleteMessageID = dataReader.GetInt32(i);
            i++;

            if (!dataReader.IsDBNull(i))
                report.TripID = dataReader.GetInt32(i);
            i++;

            if (!dataReader.IsDBNull(i))
                report.GUIID = dataReader.GetInt32(i);
            i++;

            // The StateID column holds the integer value of ReportDataTypeEnum, and the cast
            // accepts any integer, including values no enum member defines.
            if (!dataReader.IsDBNull(i))
                report.DataTypeEnum = (ReportDataTypeEnum)dataReader.GetInt32(i);
            i++;

            // SerializedData comes back as a byte array that DeserializeObject turns into the
            // Report payload; the cast throws if the result is not a Report.
            if (!dataReader.IsDBNull(i))
                report.Report = (Report)DeserializeObject((Byte[])dataReader.GetValue(i));
            i++;

            if (!dataReader.IsDBNull(i))
                report.CreationDateTimeUTC = dataReader.GetDateTime(i);
            i++;

            if (!dataReader.IsDBNull(i))
                report.OriginalReportID = dataReader.GetInt32(i);
            i++;

            if (!dataReader.IsDBNull(i))
                report.DataIsInvalid = dataReader.GetBoolean(i);
            i++;

            if (!dataReader.IsDBNull(i))
                report.ReasonToCorrectOrDelete = dataReader.GetString(i);
            i++;

            // Delivery state and error code are stored as their integer enum values and cast back
            // here.
            if (!dataReader.IsDBNull(i))
                report.DeliveryStateEnum = (ReportDeliveryStateEnum)dataReader.GetInt32(i);
            i++;

            if (!dataReader.IsDBNull(i))
                report.DeliveryErrorCodeEnum = (CCIReportResponseErrorCodeEnum)dataReader.GetInt32(i);
            i++;

            if (!dataReader.IsDBNull(i))
                report.DeliveryErrorMessage = dataReader.GetString(i);
            i++;

            return report;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            ReportDBData report = (ReportDBData)subject;

            // Fourteen slots, one per column name, filled in the same order DoLoad reads them;
            // each block advances i in its Type assignment.
            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.MessageID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.OriginalMessageID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.DeleteMessageID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.TripID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.GUIID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.DataTypeEnum;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            // The payload is stored as the bytes from SerializeObject, matching the byte-array
            // read in DoLoad.
            dbParams[i].Value = SerializeObject(report.Report);
            dbParams[i++].Type = System.Data.DbType.Binary;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.CreationDateTimeUTC.ToString();
            dbParams[i++].Type = System.Data.DbType.DateTime;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.OriginalReportID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.DataIsInvalid;
            dbParams[i++].Type = System.Data.DbType.Boolean;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.ReasonToCorrectOrDelete;
            dbParams[i++].Type = System.Data.DbType.String;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.DeliveryStateEnum;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.DeliveryErrorCodeEnum;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = report.DeliveryErrorMessage;
            dbParams[i++].Type = System.Data.DbType.String;
        }

        public ReportDBData GetReportByReportID(int reportID)
        {
            ReportDBData foundReport = (ReportDBData)AbstractFind(reportID);
            return foundReport; 
        }
 
        public ReportDBData GetReportByMessageID(int messageID)
        {
            // Selects on MessageID (index 0) through the @MessageID parameter, so the message ID
            // travels as a parameter value and only the fixed table and column names are
            // concatenated.
            string sqlStatement = "SELECT * FROM [" + this.TableName + "] WHERE " + this.TableColumnsNames[0] + " = @" +this.TableColumnsNames[0];
            DBParameter[] whereParams = new DBParameter[1];
            whereParams[0].Name = "@" + this.TableColumnsNames[0];
            whereParams[0].Value = messageID;
            whereParams[0].Type = System.Data.DbType.Int32;

            List<DomainObject> results = SQLExecuteQuery(sqlStatement, whereParams);

            // No match yields null, and more than one row throws, so callers get at most one
            // report per message ID.
            if (results.Count == 0)
                return null;

            if (results.Count > 1)
                throw new Exception("Multiple reports found for message ID " + messageID.ToString());

            return (ReportDBData)results[0];
        }

        public ReportDBData GetReportByDeleteMessageID(int deleteMessageID)
        {
            // Same lookup as GetReportByMessageID but on DeleteMessageID (index 2), with the same
            // null-or-single-row outcome.
            string sqlStatement = "SELECT * FROM [" + this.TableName + "] WHERE " + this.TableColumnsNames[2] + " = @" + this.TableColumnsNames[2];
            DBParameter[] whereParams = new DBParameter[1];
            whereParams[0].Name = "@" + this.TableColumnsNames[2];
            whereParams[0].Value = deleteMessageID;
            whereParams[0].Type = System.Data.DbType.Int32;

            List<DomainObject> results = SQLExecuteQuery(sqlStatement, whereParams);

            if (results.Count == 0)
                return null;

            if (results.Count > 1)
                throw new Exception("Multiple reports found for message ID " + deleteMessageID.ToString());

            return (ReportDBData)results[0];
        }

        public int GetLastReportGUIID(int tripID)
        {
            // Selects MAX(GUIID) among the rows whose TripID matches. An aggregate without GROUP
            // BY returns one row even when nothing matches, holding NULL, and that case returns 0.
            // For a trip whose reports have GUIIDs 3 and 8, the result is 8.
            string sqlStatement = "SELECT MAX (" + this.TableColumnsNames[4] + ") FROM [" + this.TableName + "] WHERE " + this.TableColumnsNames[3] + " = @" + this.TableColumnsNames[3];
            DBParameter[] whereParams = new DBParameter[1];
            whereParams[0].Name = "@" + this.TableColumnsNames[3];
            whereParams[0].Value = tripID;
            whereParams[0].Type = System.Data.DbType.Int32;

            DataTable results = SQLExecuteQueryDT(sqlStatement, whereParams);
            
            if (results.Rows[0][0] == System.DBNull.Value)
                return 0;

            // The unboxing cast needs the value to be a boxed int; any other numeric type throws
            // InvalidCastException.
            return (int)results.Rows[0][0];
        }

        public List<ReportDBData> LoadAll(int tripID)
        {
            // Loads every report with the given TripID (index 3); an unknown trip gives an empty
            // list.
            string sqlStatement = "SELECT * FROM [" + this.TableName + "] WHERE " + this.TableColumnsNames[3] + " = @" + this.TableColumnsNames[3];
            DBParameter[] whereParams = new DBParameter[1];
            whereParams[0].Name = "@" + this.TableColumnsNames[3];
            whereParams[0].Value = tripID;
            whereParams[0].Type = System.Data.DbType.Int32;

            List<DomainObject> results = SQLExecuteQuery(sqlStatement, whereParams);

            return results.ConvertAll<ReportDBData>(delegate(DomainObject x) { return (ReportDBData)x; });
        }
    }
}
