/*
 * Persists chat text messages in the ChatTextMessage table. DoLoad maps the six data columns of a
 * row onto a ChatTextMessage, and DoInsertOrUpdate turns one back into six parameters in the same
 * column order. Enum properties travel as integers in both directions. LoadAll returns every
 * message ordered by timestamp, while Find fetches one message by ID.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using BELNETEC.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;
using System;

namespace BELNETEC.DataAccess.DataMappers
{
    /// <summary>
    /// Summary description for ChatTextMessageMapper.
    /// </summary>
    public class ChatTextMessageMapper : AbstractMapper
    {
        #region Instance/Constructor

        private static ChatTextMessageMapper instance;

        protected ChatTextMessageMapper() { }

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
        #endregion

        #region Overrided Proprieties

        protected override string TableName
        {
            get { return "ChatTextMessage"; }
        }

        /// <summary>
        /// DoLoad reads these fields at fixed positions 1 to 6 in this same order, and
        /// DoInsertOrUpdate names its parameters from this array, so both must be changed together.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get
            {
                return new string[] {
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
            get { return true; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(ChatTextMessage); }
        }
        #endregion

        #region Overrided Members

        /// <summary>
        /// Reading starts at column 1. A null column leaves its property at its default; for
        /// example, a null MessageDirection leaves Direction at the enum's default value.
        /// </summary>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            ChatTextMessage ctxMsg = new ChatTextMessage();
            int colIndex = 1;

            if (!dataReader.IsDBNull(colIndex))
            {
                ctxMsg.Text = dataReader.GetString(colIndex);
            }

            colIndex++;
            if (!dataReader.IsDBNull(colIndex))
            {
                ctxMsg.DateTime = dataReader.GetDateTime(colIndex);
            }

            colIndex++;
            if (!dataReader.IsDBNull(colIndex))
            {
                // Direction and delivery state are stored as integers and cast back to their enums
                // with no range check.
                ctxMsg.Direction = (ChatMessageDirectionEnum)dataReader.GetInt32(colIndex);
            }

            colIndex++;
            if (!dataReader.IsDBNull(colIndex))
            {
                ctxMsg.DeliveryStateEnum = (ChatMessageDeliveryStateEnum)dataReader.GetInt32(colIndex);
            }

            colIndex++;
            if (!dataReader.IsDBNull(colIndex))
            {
                ctxMsg.CommMessageID = dataReader.GetInt32(colIndex);
            }

            colIndex++;
            if (!dataReader.IsDBNull(colIndex))
            {
                ctxMsg.Deleted = dataReader.GetBoolean(colIndex);
            }

            return ctxMsg;
        }
        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            ChatTextMessage message = (ChatTextMessage)subject;

            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int colIndex = 0;

            dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
            dbParams[colIndex].Value = message.Text;
            dbParams[colIndex].Type = DbType.String;

            colIndex++;
            dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
            // Sent as a DateTime value, so no culture-dependent text conversion is involved.
            dbParams[colIndex].Value = message.DateTime;
            dbParams[colIndex].Type = DbType.DateTime;

            colIndex++;
            dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
            // Enums are written as their integer values, matching the casts in DoLoad.
            dbParams[colIndex].Value = (int)message.Direction;
            dbParams[colIndex].Type = DbType.Int32;

            colIndex++;
            dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
            dbParams[colIndex].Value = (int)message.DeliveryStateEnum;
            dbParams[colIndex].Type = DbType.Int32;

            colIndex++;
            dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
            // CommMessageID is written as Int32 and read back with GetInt32 in DoLoad.
            dbParams[colIndex].Value = message.CommMessageID;
            dbParams[colIndex].Type = DbType.Int32;

            colIndex++;
            dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
            dbParams[colIndex].Value = message.Deleted;
            dbParams[colIndex].Type = DbType.Boolean;
        }

        #endregion

        #region Specific SELECTS

        public ChatTextMessage Find(long id)
        {
            return (ChatTextMessage)AbstractFind(id);
        }

        public List<ChatTextMessage> LoadAll()
        {
            List<ChatTextMessage> list =
                AbstractLoadAll().ConvertAll
                (new Converter<DomainObject, ChatTextMessage>(
                UnboxFromDomainObject));
            // Sorts ascending by DateTime, so the oldest message comes first. List.Sort is not
            // stable, so messages sharing a timestamp may come out in any order.
            list.Sort(delegate(ChatTextMessage x, ChatTextMessage y)
            {
                return x.DateTime.CompareTo(y.DateTime);
            });
            return list;
        }
        #endregion

        #region Private/Protected methods

        private static ChatTextMessage UnboxFromDomainObject(DomainObject domainObj)
        {
            return (ChatTextMessage)domainObj;

        }

        #endregion
    }
}
