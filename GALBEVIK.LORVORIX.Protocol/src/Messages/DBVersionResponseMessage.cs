/*
 * Encodes and decodes the reply that carries the entity structure version, the entity data version
 * and the server's application version, all as fixed-width bit fields. The value constructor
 * requires an application version. Serialize writes the message version, structure version, data
 * version, then major, minor and build. The BitArray constructor reads them back in that order.
 * Serialize decodes its own output and re-encodes it to check that every bit matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
  public class DBVersionResponseMessage : Message
  {
    //Class Version
    private const Int32 CURRENT_MSG_VERSION = 1;
    private const Int32 CURRENT_MSG_VERSION_BITS = 4;

    /// <summary>
    /// Together with the 4-bit message version these make a 16-bit header (4 + 4 + 8).
    /// </summary>
    private const Int32 CURRENT_DB_ENT_STRUCT_VERSION_BITS = 4;
    private const Int32 CURRENT_DB_ENT_DATA_VERSION_BITS = 8;

    /// <summary>
    /// The application version takes 4 + 16 + 16 = 36 bits, so the whole message is 52 bits before
    /// ConstructAllMessageBitArray joins the parts.
    /// </summary>
    private const Int32 CURRENT_APP_VERSION_MAJOR_BITS = 4;
    private const Int32 CURRENT_APP_VERSION_MINOR_BITS = 16;
    private const Int32 CURRENT_APP_VERSION_BUILD_BITS = 16;

    /// <summary>
    /// Version of the message to encode/decode
    /// </summary>
    public Int32 Version { get; set; }

    /// <summary>
    /// Entities' structure version
    /// </summary>
    public Int32 DBEntitiesStructVersion { get; set; }

    /// <summary>
    /// Entities' data version
    /// </summary>
    public Int32 DBEntitiesDataVersion { get; set; }

    /// <summary>
    /// Server's app version
    /// </summary>
    public Version AppVersion { get; set; }

    /// <summary>
    /// DBVersionResponseMessage Constructor
    /// </summary>
    public DBVersionResponseMessage(Int32 dbEntStructVersion, Int32 dbEntDataVersion, Version appVersion)
    {
      // Null is rejected here because Serialize reads AppVersion's components without a check.
      if (appVersion == null)
        throw new ArgumentNullException("appVersion");

      // New messages always carry the current format version.
      Version = CURRENT_MSG_VERSION;

      this.DBEntitiesStructVersion = dbEntStructVersion;
      this.DBEntitiesDataVersion = dbEntDataVersion;
      this.AppVersion = appVersion; 
    }

    /// <summary>
    /// DBVersionResponseMessage Constructor
    /// </summary>
    public DBVersionResponseMessage(BitArray messageData)
    {
      // startIndex advances through each read; the order must match the order Serialize adds
      // fields.
      int startIndex = 0;

      this.Version = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_MSG_VERSION_BITS);
      this.DBEntitiesStructVersion = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_DB_ENT_STRUCT_VERSION_BITS);
      this.DBEntitiesDataVersion = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_DB_ENT_DATA_VERSION_BITS);

      // Major has only 4 bits, while minor and build have 16 bits each.
      int major = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_APP_VERSION_MAJOR_BITS);
      int minor = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_APP_VERSION_MINOR_BITS);
      int build = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_APP_VERSION_BUILD_BITS);

      // Only three components are sent, so the decoded Version always has Revision -1, even if the
      // sender's value had a revision.
      this.AppVersion = new Version(major, minor, build);
    }
		
		
    /// <summary>
    /// Validates the serialization by decoding and re-encoding it
    /// </summary>
    /// <param name="binData"></param>
    private void ValidateSerialization(BitArray binData)
    {
      // Re-encodes with validation off, so the check does not recurse.
      DBVersionResponseMessage validatedMessage = new DBVersionResponseMessage(binData);
      BitArray newBinData = validatedMessage.Serialize(false);

      if (binData.Length != newBinData.Length)
        throw new MessageException("Error validating DBVersionResponseMessage serialization: inconsistent BitArray length");

      for (int i = 0; i < binData.Length; i++)
      {
        if (binData[i] != newBinData[i])
          throw new MessageException("Error validating DBVersionResponseMessage serialization: diference found on bit " + i.ToString());
      }
    }

    /// <summary>
    /// Serialize the message
    /// </summary>
    /// <param name="validateData">Whether or not to validate the data</param>
    private BitArray Serialize(bool validateData)
    {
      List<BitArray> messageList = new List<BitArray>();
      // Writes the constant rather than the Version property, so a decoded message with another
      // version value re-encodes as version 1.
      messageList.Add(Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS));
      messageList.Add(Converter.ConvertNumberToBits(this.DBEntitiesStructVersion, CURRENT_DB_ENT_STRUCT_VERSION_BITS));
      messageList.Add(Converter.ConvertNumberToBits(this.DBEntitiesDataVersion, CURRENT_DB_ENT_DATA_VERSION_BITS));

      // Revision is never written.
      messageList.Add(Converter.ConvertNumberToBits(this.AppVersion.Major, CURRENT_APP_VERSION_MAJOR_BITS));
      messageList.Add(Converter.ConvertNumberToBits(this.AppVersion.Minor, CURRENT_APP_VERSION_MINOR_BITS));
      messageList.Add(Converter.ConvertNumberToBits(this.AppVersion.Build, CURRENT_APP_VERSION_BUILD_BITS));

      BitArray messageData = Converter.ConstructAllMessageBitArray(messageList);

      if (validateData)
        ValidateSerialization(messageData);

      return messageData;
    }

    /// <summary>
    /// Public entry point; it always validates by decoding and re-encoding.
    /// </summary>
    public BitArray Serialize()
    {
      return Serialize(true);
    }
  }
}
