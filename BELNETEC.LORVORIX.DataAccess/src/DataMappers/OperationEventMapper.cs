/*
 * Maps rows of the OperationEvent table to OperationEvent objects and back through AbstractMapper,
 * with one shared instance. AutoID is true here, whereas the other mappers return false.
 * DoLoadObject reads the four columns into locals, falls back to defaults for nulls, and then
 * builds the event through its constructor. DoInsertOrUpdate sends the same four values, in the
 * order of TableColumnsNames, as typed parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using BELNETEC.Utilities;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model.Events;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class OperationEventMapper : AbstractMapper
    {

        #region Singleton

        private static OperationEventMapper instance;
        protected OperationEventMapper() { }

        public static OperationEventMapper Instance
        {
            get
            {
                if (instance == null) { instance = new OperationEventMapper(); }
                return instance;
            }
        }

        #endregion

        #region Methods and properties

        protected override string TableName
        {
            get { return "OperationEvent"; }
        }

        protected override string[] TableColumnsNames
        {
            get { return new string[] { "OperationID", "LastMainStateEnter", "Dismissed", "CreatedDate" }; }
        }

        public override bool AutoID
        {
            get { return true; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(OperationEvent); }
        }

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            // These defaults are used when a column is null: an operation ID of -1, the current
            // local time for either date, and not dismissed. Each DateTime.Now is read separately,
            // so the two fallback dates can differ slightly.
            int operationID = -1;
            DateTime lastStateEnter = DateTime.Now;
            DateTime createDate = DateTime.Now;
            bool dismissed = false;

            // i starts at ordinal 1 and is incremented after each read, so OperationID comes from
            // ordinal 1, LastMainStateEnter from 2, Dismissed from 3 and CreatedDate from 4.
            int i = 1;

            if (!dataReader.IsDBNull(i)) { operationID = dataReader.GetInt32(i); }

            i++;

            if (!dataReader.IsDBNull(i)) { lastStateEnter = dataReader.GetDateTime(i); }

            i++;

            if (!dataReader.IsDBNull(i)) { dismissed = dataReader.GetBoolean(i); }

            i++;

            if (!dataReader.IsDBNull(i)) { createDate = dataReader.GetDateTime(i); }

            // The constructor takes the ID, the state-enter time and the dismissed flag;
            // CreatedDate is assigned afterwards. For a row whose CreatedDate column is null, the
            // event gets the time at which this method ran.
            OperationEvent instance = new OperationEvent(operationID, lastStateEnter, dismissed);

            instance.CreatedDate = createDate;

            return instance;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            OperationEvent evt = (OperationEvent)subject;

            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int i = 0;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = evt.OperationID;
            dbParams[i].Type = DbType.Int32;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            // The date is sent as a DateTime value, matching the declared type.
            dbParams[i].Value = evt.LastMainStateEnter;
            dbParams[i].Type = DbType.DateTime;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            // The InternalDismissed property is the value stored in the Dismissed column.
            dbParams[i].Value = evt.InternalDismissed;
            dbParams[i].Type = DbType.Boolean;
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = evt.CreatedDate;
            dbParams[i].Type = DbType.DateTime;
        }

        #endregion

        #region Accessing methods and properties

        public OperationEvent Find(int id)
        {
            // The cast passes a null result through and throws InvalidCastException on any other
            // type.
            return (OperationEvent)AbstractFind(id);
        }

        public List<OperationEvent> LoadAll()
        {
            List<object> objectsList = this.AbstractLoadAll();

            return objectsList.ConvertAll<OperationEvent>(UnboxFromDomainObject);
        }

        private static OperationEvent UnboxFromDomainObject(object domainObj)
        {
            return (OperationEvent)domainObj;
        }

        #endregion

    }
}
