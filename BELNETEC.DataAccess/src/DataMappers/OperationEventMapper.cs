/*
 * Maps the OperationEvent table to OperationEvent objects for the AbstractMapper base, with the
 * single mapper reached through Instance. Unlike the FAO mappers, AutoID returns true here. DoLoad
 * gathers the four column values into locals with fallbacks, builds the event through its
 * constructor and then sets CreatedDate. DoInsertOrUpdate writes the same four columns in
 * TableColumnsNames order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Events;

namespace BELNETEC.DataAccess.DataMappers
{
    /// <summary>
    /// Mapper for persisting OperationEvents
    /// </summary>
    public class OperationEventMapper : AbstractMapper
    {
        private static OperationEventMapper instance;

        protected OperationEventMapper() { }


        public static OperationEventMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new OperationEventMapper();
                return instance;
            }
        }

        protected override string TableName
        {
            get
            {
                return "OperationEvent";
            }
        }

        protected override string[] TableColumnsNames
        {
            get
            {
                // This order fixes reader ordinals 1 to 4 in DoLoad and parameter indexes 0 to 3
                // in DoInsertOrUpdate.
                return new string[4] { "OperationID",
                                        "LastMainStateEnter",
                                        "Dismissed",
                                        "CreatedDate"
                                    };
            }
        }

        public override bool AutoID
        {
            get { return true; }
        }

        protected override Type DomainObjectType
        {
            get
            {
                return typeof(OperationEvent);
            }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            // Fallbacks used when a column is NULL: an operation id of -1, a dismissed flag of
            // false, and the clock time at load for both dates.
            int operationID = -1;
            DateTime LastMainStateEnter = DateTime.Now;
            DateTime createdDate = DateTime.Now;
            bool dismissed = false;

            // Starts at ordinal 1 and steps by one, which matches the four-entry column list.
            int i = 1;
            if (!dataReader.IsDBNull(i))
                operationID = dataReader.GetInt32(i);

            i++;
            if (!dataReader.IsDBNull(i))
                LastMainStateEnter = dataReader.GetDateTime(i);

            i++;
            if (!dataReader.IsDBNull(i))
                dismissed = dataReader.GetBoolean(i);

            i++;
            if (!dataReader.IsDBNull(i))
                createdDate = dataReader.GetDateTime(i);            

            // The constructor takes the operation id, LastMainStateEnter and the dismissed flag.
            // CreatedDate is not a constructor argument, so it is set afterwards.
            OperationEvent tempEvent = new OperationEvent(operationID, LastMainStateEnter, dismissed);
            tempEvent.CreatedDate = createdDate;
            return tempEvent;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            OperationEvent evt = (OperationEvent) subject;

            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = evt.OperationID;
            dbParams[i].Type = DbType.Int32;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            // The date is passed as its ToString() text while the parameter is typed
            // DbType.DateTime, and CreatedDate below is sent the same way.
            dbParams[i].Value = evt.LastMainStateEnter.ToString();
            dbParams[i].Type = DbType.DateTime;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            // The stored flag comes from InternalDismissed, and DoLoad hands it back through the
            // constructor's dismissed argument.
            dbParams[i].Value = evt.InternalDismissed;
            dbParams[i].Type = DbType.Boolean;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = evt.CreatedDate.ToString();
            dbParams[i].Type = DbType.DateTime;
        }

        public OperationEvent Find(long id)
        {
            return (OperationEvent)AbstractFind(id);
        }

        public List<OperationEvent> LoadAll()
        {
            return AbstractLoadAll().ConvertAll(UnboxFromDomainObject);
        }

        private static OperationEvent UnboxFromDomainObject(DomainObject domainObj)
        {
            return (OperationEvent)domainObj;
        }
    }
}
