using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
  /// <summary>
  /// Carries only the 4-bit message version; it has no payload of its own.
  /// </summary>
  public class DBVersionMessage : Message
  {
    //Class Version
    private const Int32 CURRENT_MSG_VERSION = 1;
    private const Int32 CURRENT_MSG_VERSION_BITS = 4;

    /// <summary>
    /// Version of the message to encode/decode
    /// </summary>
    public Int32 Version { get; set; }

    /// <summary>
    /// DBVersionMessage Constructor
    /// </summary>
    public DBVersionMessage()
    {
      Version = CURRENT_MSG_VERSION;
    }

    /// <summary>
    /// DBVersionMessage Constructor
    /// </summary>
    public DBVersionMessage(BitArray messageData)
    {
      int startIndex = 0;
      // Reads just the four version bits; any bits after them are ignored.
      this.Version = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_MSG_VERSION_BITS);
    }
		
		
    /// <summary>
    /// Validates the serialization by decoding and re-encoding it
    /// </summary>
    /// <param name="binData"></param>
    private void ValidateSerialization(BitArray binData)
    {
      DBVersionMessage validatedMessage = new DBVersionMessage(binData);
      BitArray newBinData = validatedMessage.Serialize(false);

      if (binData.Length != newBinData.Length)
        throw new MessageException("Error validating DBVersionMessage serialization: inconsistent BitArray length");

      for (int i = 0; i < binData.Length; i++)
      {
        if (binData[i] != newBinData[i])
          throw new MessageException("Error validating DBVersionMessage serialization: diference found on bit " + i.ToString());
      }
    }

    /// <summary>
    /// Serialize the message
    /// </summary>
    /// <param name="validateData">Whether or not to validate the data</param>
    private BitArray Serialize(bool validateData)
    {
      // The encoding is always exactly the version field, so validation only checks that those
      // four bits round-trip.
      List<BitArray> messageList = new List<BitArray>();
      messageList.Add(Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS));

      BitArray messageData = Converter.ConstructAllMessageBitArray(messageList);

      if (validateData)
        ValidateSerialization(messageData);

      return messageData;
    }

    /// <summary>
    /// Serializes and then verifies the result by decoding and re-encoding it.
    /// </summary>
    public BitArray Serialize()
    {
      return Serialize(true);
    }
  }
}
