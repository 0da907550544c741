using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
  /// <summary>
  /// Request with no payload beyond the 4-bit message version.
  /// </summary>
  public class GetVesselsListMessage : Message
  {
    //Class Version
    private const Int32 CURRENT_MSG_VERSION = 1;
    private const Int32 CURRENT_MSG_VERSION_BITS = 4;

    /// <summary>
    /// Version of the message to encode/decode
    /// </summary>
    public Int32 Version { get; set; }

    /// <summary>
    /// GetVesselsListMessage Constructor
    /// </summary>
    public GetVesselsListMessage()
    {
      Version = CURRENT_MSG_VERSION;
    }

    /// <summary>
    /// GetVesselsListMessage Constructor
    /// </summary>
    public GetVesselsListMessage(BitArray messageData)
    {
      int startIndex = 0;
      // Only the version bits are read; the rest of the array is not inspected.
      this.Version = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_MSG_VERSION_BITS);
    }
		
		
    /// <summary>
    /// Validates the serialization by decoding and re-encoding it
    /// </summary>
    /// <param name="binData"></param>
    private void ValidateSerialization(BitArray binData)
    {
      GetVesselsListMessage validatedMessage = new GetVesselsListMessage(binData);
      BitArray newBinData = validatedMessage.Serialize(false);

      if (binData.Length != newBinData.Length)
        throw new MessageException("Error validating GetVesselsListMessage serialization: inconsistent BitArray length");

      for (int i = 0; i < binData.Length; i++)
      {
        if (binData[i] != newBinData[i])
          throw new MessageException("Error validating GetVesselsListMessage serialization: diference found on bit " + i.ToString());
      }
    }

    /// <summary>
    /// Serialize the message
    /// </summary>
    /// <param name="validateData">Whether or not to validate the data</param>
    private BitArray Serialize(bool validateData)
    {
      List<BitArray> messageList = new List<BitArray>();
      messageList.Add(Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS));

      BitArray messageData = Converter.ConstructAllMessageBitArray(messageList);

      // Validation re-decodes these four bits and compares them bit by bit.
      if (validateData)
        ValidateSerialization(messageData);

      return messageData;
    }

    public BitArray Serialize()
    {
      return Serialize(true);
    }
  }
}
