/*
 * Encodes and decodes a message that holds only a 4-bit version number. Serialize writes that one
 * field, then decodes and re-encodes it to check every bit, and throws a plain Exception on any
 * mismatch.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
  public class OperabilityTestMessage : GALBEVIK.LORVORIX.Protocol.Messages.Base.Message
  {
    private const Int32 CURRENT_VERSION = 1;
    private const Int32 CURRENT_VERSION_BITS = 4;

    /// <summary>
    /// Unlike the other messages here, the caller may choose the version, and Serialize writes the
    /// Version property. A chosen value therefore round-trips as long as it fits the 4-bit field.
    /// </summary>
    public OperabilityTestMessage(int? messageVersion = null)
    {
      // Example: new OperabilityTestMessage() gives version 1, and new OperabilityTestMessage(3)
      // gives 3.
      Version = messageVersion != null ? (int)messageVersion : CURRENT_VERSION;
    }

    public OperabilityTestMessage(BitArray messageData)
    {
      int startIndex = 0;
      Version = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_VERSION_BITS);
    }

    public int Version { get; set; }

    /// <summary>
    /// Serialize the message
    /// </summary>
    public BitArray Serialize()
    {
      return Serialize(true);
    }

    private void ValidateSerialization(BitArray binData)
    {
      // Re-encodes with validation off, so the check does not recurse.
      OperabilityTestMessage validatedMessage = new OperabilityTestMessage(binData);
      BitArray newBinData = validatedMessage.Serialize(false);

      if (binData.Length != newBinData.Length)
      {
        throw new Exception("Error validating OperabilityTestMessage serialization: inconsistent BitArray length");
      }

      for (int i = 0; i < binData.Length; i++)
      {
        if (binData[i] != newBinData[i])
        {
          throw new Exception("Error validating OperabilityTestMessage serialization: diference found on bit " + i.ToString());
        }
      }
    }

    /// <summary>
    /// Serialize the message
    /// </summary>
    /// <param name="validateData">Whether or not to validate the data</param>
    private BitArray Serialize(bool validateData)
    {
      // Writes Version itself rather than CURRENT_VERSION, so the decoded copy re-encodes to the
      // same bits.
      var messageList = new List<BitArray>
                          { Converter.ConvertNumberToBits(Version, CURRENT_VERSION_BITS) };

      BitArray messageData = Converter.ConstructAllMessageBitArray(messageList);

      if (validateData)
        ValidateSerialization(messageData);

      return messageData;
    }
  }
}
