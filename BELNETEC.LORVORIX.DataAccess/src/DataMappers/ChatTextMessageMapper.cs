/*
 * Stores and loads chat messages in the ChatTextMessage table. DoLoadObject fills a
 * ChatTextMessage from reader ordinals 1 to 6. DoInsertOrUpdate turns a message back into six
 * parameters in the order of TableColumnsNames, with the two enums saved as their integer values.
 * Find and LoadAll go through the base class's lookup, and LoadAll also orders the result by
 * message time. The mapper itself is a single instance created on first access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BELNETEC.LORVORIX.Model;
using BELNETEC.DataAccess;
using BELNETEC.Utilities;
using System.Data.Common;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class ChatTextMessageMapper : AbstractMapper
    {
        /// <summary>
        /// The single shared mapper, built on the first access to Instance and reused afterwards.
        /// </summary>
        static ChatTextMessageMapper instance;

        protected ChatTextMessageMapper()
        { }



        //
        // Public Properties
        //

        // singleton
        public static ChatTextMessageMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ChatTextMessageMapper();
                }

                return instance;
            }
        }



        //
        // Overrides Mapper
        //

        /// <summary>
        /// Database table name
        /// </summary>
        protected override string TableName
        {
            get { return "ChatTextMessage"; }
        }

        /// <summary>
        /// Database columns names
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get
            {
                return new string[]
			    {
					"MessageText",
					"MessageDateTime",
                    "MessageDirection",
                    "DeliveryState",
					"CommMessageID", 
                    "Deleted"
			    };
            }
        }

        public override bool AutoID
        {
            get
            {
                // Auto ID
                return true;
            }
        }

        /// <summary>
        /// Model object type
        /// </summary>
        protected override Type DomainObjectType
        {
            get { return typeof(ChatTextMessage); }
        }


        /// <summary>
        /// Load domain object from database reader
        /// </summary>
        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            ChatTextMessage chatTextMessage = new ChatTextMessage();

            // Ordinals 1 to 6 are read in the same order as TableColumnsNames. Each read is
            // guarded by IsDBNull, so a null column leaves that property at the value a new
            // ChatTextMessage starts with.
            int count = 1;
            if (!dataReader.IsDBNull(count)) chatTextMessage.Text = dataReader.GetString(count);
            count++;
            if (!dataReader.IsDBNull(count)) chatTextMessage.DateTime = dataReader.GetDateTime(count);
            count++;
            // The stored integer is cast straight to the enum, and a number with no matching
            // member is kept as it is, not rejected.
            if (!dataReader.IsDBNull(count)) chatTextMessage.Direction = (ChatMessageDirectionEnum)dataReader.GetInt32(count);
            count++;
            if (!dataReader.IsDBNull(count)) chatTextMessage.DeliveryStateEnum = (ChatMessageDeliveryStateEnum)dataReader.GetInt32(count);
            count++;
            if (!dataReader.IsDBNull(count)) chatTextMessage.CommMessageID = dataReader.GetInt32(count);
            count++;
            if (!dataReader.IsDBNull(count)) chatTextMessage.Deleted = dataReader.GetBoolean(count);

            return chatTextMessage;
        }

        /// <summary>
        /// Populate database CRUD parameters with domain object data.
        /// </summary>
        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            ChatTextMessage chatTextMessage = (ChatTextMessage)subject;

            // The array is sized from TableColumnsNames, six entries. Each parameter name is the
            // column name with an @ prefix; for example, index 3 gives "@DeliveryState".
            dbParams = new DBParameter[TableColumnsNames.Length];

            int count = 0;
            dbParams[count].Name = "@" + TableColumnsNames[count];
            dbParams[count].Value = chatTextMessage.Text;
            dbParams[count].Type = DbType.String;
            count++;
            dbParams[count].Name = "@" + TableColumnsNames[count];
            // The date is passed as a DateTime value and sent to the provider as DbType.DateTime.
            dbParams[count].Value = chatTextMessage.DateTime;
            dbParams[count].Type = DbType.DateTime;
            count++;
            dbParams[count].Name = "@" + TableColumnsNames[count];
            // Enums are written as their underlying integers, matching the GetInt32 casts in
            // DoLoadObject, so a saved value reads back as the same member.
            dbParams[count].Value = (int)chatTextMessage.Direction;
            dbParams[count].Type = DbType.Int32;
            count++;
            dbParams[count].Name = "@" + TableColumnsNames[count];
            dbParams[count].Value = (int)chatTextMessage.DeliveryStateEnum;
            dbParams[count].Type = DbType.Int32;
            count++;
            dbParams[count].Name = "@" + TableColumnsNames[count];
            dbParams[count].Value = chatTextMessage.CommMessageID;
            dbParams[count].Type = DbType.Int32;
            count++;
            dbParams[count].Name = "@" + TableColumnsNames[count];
            dbParams[count].Value = chatTextMessage.Deleted;
            dbParams[count].Type = DbType.Boolean;
        }

        //
        // CRUD Methods
        //

        public ChatTextMessage Find(int id)
        {
            return (ChatTextMessage)AbstractFind(id);
        }

        public List<ChatTextMessage> LoadAll()
        {
            // Each object from the base load is cast back to ChatTextMessage through
            // UnboxFromDomainObject.
            List<ChatTextMessage> result = AbstractLoadAll().ConvertAll<ChatTextMessage>(new Converter<object, ChatTextMessage>(UnboxFromDomainObject));

            // Sorted ascending by DateTime in memory. List.Sort is not stable, so messages with
            // the same timestamp may come back in any relative order.
            result.Sort(delegate(ChatTextMessage x, ChatTextMessage y) { return (x.DateTime.CompareTo(y.DateTime)); });

            return result;
        }

        private static ChatTextMessage UnboxFromDomainObject(object domainObj)
        {
            return (ChatTextMessage)domainObj;
        }
    }
}
