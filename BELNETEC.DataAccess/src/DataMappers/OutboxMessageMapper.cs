/*
 * Maps OutboxMessage objects to rows of the OutboxMessage table and back through AbstractMapper,
 * with fifteen columns of mixed types. DoLoad reads each column by ordinal with a typed getter and
 * converts stored forms back to model types: bytes to a BitArray, small integers to enums, and a
 * decimal to a long. DoInsertOrUpdate does the reverse in the same column order, and writes an
 * unset resend time as NULL. Find and LoadAll cast the base results, and Instance returns one
 * shared mapper.
 */
using System;
using System.Data;
using System.Data.Common;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.Model.Messages;
using DomainObject = BELNETEC.LORVORIX.Protocol.Model.DomainObject;
using VesselMessage = BELNETEC.LORVORIX.Protocol.VesselMessage;

namespace BELNETEC.DataAccess.DataMappers
{
    public class OutboxMessageMapper : AbstractMapper {

	private static OutboxMessageMapper instance;

	protected OutboxMessageMapper() { }

	/// <summary>
	/// Lazily creates the mapper on first access and returns the same object on every later call.
	/// </summary>
	public static OutboxMessageMapper Instance {
		get {
			if (instance == null) {
				instance = new OutboxMessageMapper();
			}
			return instance;
		}
	}


    #region AbstractMapper Implementation

	protected override string TableName {
		get { return "OutboxMessage"; }
	}

	/// <summary>
	/// Fifteen columns; DoLoad reads them at ordinals 1 to 15 and DoInsertOrUpdate fills parameters
	/// 0 to 14 in this exact order, so any change here needs matching changes in both.
	/// </summary>
	protected override string[] TableColumnsNames {
		get {
			return new String[] {
				"MTM_ID", 
				"TripID", 
				"PayloadData", 
				"RequestACK", 
				"Latitude", 
				"Longitude", 
				"MessageType",
				"DateHour", 
				"MsgSentState", 
				"CommChannelMsgID", 
				"MsgText", 
				"MsgDesc", 
				"MsgArea", 
				"FatherID", 
				"LastResendDateHour"
			};
		}
	}

	/// <summary>
	/// Returns true, while the lookup-table mappers in this namespace return false.
	/// </summary>
	public override bool AutoID {
		get { return true; }
	}

	protected override Type DomainObjectType {
		get { return typeof(OutboxMessage); }
	}

	protected override DomainObject DoLoad(long id, DbDataReader dataReader) {
		OutboxMessage outboxMessage = new OutboxMessage();
	    // i starts at 1 and is incremented after every column whether or not it was NULL, which
	    // keeps each later ordinal in step.
	    int i = 1;
	    if (!dataReader.IsDBNull(i)) {
	    	outboxMessage.MTM_ID = dataReader.GetInt32(i);
	    }
	    i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.TripID = dataReader.GetInt32(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			// BitArray puts the lowest bit of the first byte at index 0, so a stored byte 0x01
			// gives eight bits with only bit 0 set; the write side turns the bits back into bytes
			// through ConvertersUtils.
			outboxMessage.PayloadData = new System.Collections.BitArray((byte[])dataReader.GetValue(i));
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.RequestACK = dataReader.GetBoolean(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.Latitude = dataReader.GetDouble(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.Longitude = dataReader.GetDouble(i);
		}
        i++;
        if (!dataReader.IsDBNull(i))
        {
            // Stored as a 16-bit integer and cast to the enum; a cast to an enum does no range
            // check, so a number with no matching member still loads.
            outboxMessage.MessageType = (BELNETEC.LORVORIX.Protocol.MessageTypeEnum)dataReader.GetInt16(i);
        }
		i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.DateHour = dataReader.GetDateTime(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.MsgSentState = (OutboxMessage.SentMessageState)dataReader.GetInt16(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			// The explicit decimal-to-long conversion drops any fraction and throws
			// OverflowException if the value lies outside the long range; the write side turns the
			// long back into a decimal.
			outboxMessage.CommChannelMsgID = (long)dataReader.GetDecimal(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.MsgText = dataReader.GetString(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.MsgDesc = dataReader.GetString(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.MsgArea = dataReader.GetString(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			outboxMessage.FatherID = dataReader.GetInt32(i);
		}
		i++;
		if (!dataReader.IsDBNull(i)) {
			// A NULL here leaves LastResendDateHour as the new OutboxMessage set it; on write,
			// DateTime.MinValue is the value that becomes NULL.
			outboxMessage.LastResendDateHour = dataReader.GetDateTime(i);
		}
		return outboxMessage;
	}

	protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams) {
	    OutboxMessage outboxMessage = (OutboxMessage)subject;
	    // Fifteen slots, one per column, each named "@" plus its column name, e.g. "@MTM_ID"; each
	    // is filled in place.
	    dbParams = new DBParameter[TableColumnsNames.Length];
	    int i_column = 0;
    	
		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
		dbParams[i_column].Value = outboxMessage.MTM_ID;
		dbParams[i_column].Type = DbType.Int32;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
		dbParams[i_column].Value = outboxMessage.TripID;
		dbParams[i_column].Type = DbType.Int32;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        byte[] payloadAsBytes = ConvertersUtils.ConvertBitArrayToBytes(outboxMessage.PayloadData);
        dbParams[i_column].Value = payloadAsBytes;
		dbParams[i_column].Type = DbType.Binary;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
		dbParams[i_column].Value = outboxMessage.RequestACK;
		dbParams[i_column].Type = DbType.Boolean;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        dbParams[i_column].Value = outboxMessage.Latitude;
		dbParams[i_column].Type = DbType.Double;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
		dbParams[i_column].Value = outboxMessage.Longitude;
		dbParams[i_column].Type = DbType.Double;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        // The enum is written as its short value, the same width that DoLoad reads back with
        // GetInt16.
        dbParams[i_column].Value = (short)outboxMessage.MessageType;
        dbParams[i_column].Type = DbType.Int16;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
		dbParams[i_column].Value = outboxMessage.DateHour;
		dbParams[i_column].Type = DbType.DateTime;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        dbParams[i_column].Value = (short)outboxMessage.MsgSentState;
        dbParams[i_column].Type = DbType.Int16;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        dbParams[i_column].Value = (decimal)outboxMessage.CommChannelMsgID;
		dbParams[i_column].Type = DbType.Decimal;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        dbParams[i_column].Value = outboxMessage.MsgText;
		dbParams[i_column].Type = DbType.String;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        dbParams[i_column].Value = outboxMessage.MsgDesc;
		dbParams[i_column].Type = DbType.String;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        dbParams[i_column].Value = outboxMessage.MsgArea;
		dbParams[i_column].Type = DbType.String;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        dbParams[i_column].Value = outboxMessage.FatherID;
		dbParams[i_column].Type = DbType.Int32;
		i_column++;

		dbParams[i_column].Name = "@" + TableColumnsNames[i_column];
        // DateTime.MinValue is written as database NULL, and any other value is stored as it is;
        // DateHour has no such check and is always written.
        if (outboxMessage.LastResendDateHour == DateTime.MinValue) {
            dbParams[i_column].Value = DBNull.Value;
        } else {
            dbParams[i_column].Value = outboxMessage.LastResendDateHour;
        }
		dbParams[i_column].Type = DbType.DateTime;
    }

    #endregion

	public OutboxMessage Find(int id) 
	{
		OutboxMessage outboxMessage = (OutboxMessage)this.AbstractFind(id);
		return outboxMessage;
	}

	/// <summary>
	/// Load all elements of type OutboxMessage.
	/// Its not desirable to load too many OutboxMessages at one time,
	/// it is recommended that we only load OutboxMessages for one Trip at a time.
	/// </summary>
	public System.Collections.Generic.List<OutboxMessage> LoadAll()
    {
		System.Collections.Generic.List<DomainObject> domainObjectList;
		domainObjectList = this.AbstractLoadAll();

        // Casts every loaded object to OutboxMessage; an element of another type would make
        // ConvertAll throw InvalidCastException.
        return domainObjectList.ConvertAll(item => (OutboxMessage)item);
    }
}
}
