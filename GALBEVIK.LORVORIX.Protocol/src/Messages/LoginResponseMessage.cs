using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
  /// <summary>
  /// Bit layout: 4-bit version, 16-bit original message ID, one bit for the authentication result.
  /// </summary>
  public class LoginResponseMessage : Message
  {
    //Class Version
    private const Int32 CURRENT_MSG_VERSION = 1;
    private const Int32 CURRENT_MSG_VERSION_BITS = 4;

    /// <summary>
    /// Version of the message to encode/decode
    /// </summary>
    public Int32 Version { get; set; }

    /// <summary>
    /// ID of the original message
    /// </summary>
    public Int32 OriginalMessageID { get; set; }

    /// <summary>
    /// Valid Authentitcation
    /// </summary>
    public Boolean ValidAuthentication { get; set; }

    /// <summary>
    /// LoginResponseMessage Constructor
    /// Use this method to construct the message.
    /// </summary>
    public LoginResponseMessage(Boolean validAuthentitcation, int originalMessageID)
    {
      Version = CURRENT_MSG_VERSION;

      this.ValidAuthentication = validAuthentitcation;
      this.OriginalMessageID = originalMessageID;
    }

    /// <summary>
    /// LoginResponseMessage Constructor
    /// </summary>
    public LoginResponseMessage(BitArray messageData, Int32 messageID)
    {
      // The message ID comes from the caller and is not part of the encoded bits.
      this.MessageID = messageID;
      int startIndex = 0;

      this.Version = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_MSG_VERSION_BITS);
      // Only 16 bits are kept, so the original ID must fit 0 to 65535.
      this.OriginalMessageID = Converter.RetrieveNumber(messageData, ref startIndex, 16);
      this.ValidAuthentication = Converter.RetrieveBoolean(messageData, ref startIndex);

    }
		
		
    /// <summary>
    /// Validates the serialization by decoding and re-encoding it
    /// </summary>
    /// <param name="binData"></param>
    private void ValidateSerialization(BitArray binData)
    {
      // Zero is passed as the message ID because it plays no part in the bit comparison.
      LoginResponseMessage validatedMessage = new LoginResponseMessage(binData, 0);
      BitArray newBinData = validatedMessage.Serialize(false);

      if (binData.Length != newBinData.Length)
        throw new MessageException("Error validating LoginResponseMessage serialization: inconsistent BitArray length");

      for (int i = 0; i < binData.Length; i++)
      {
        if (binData[i] != newBinData[i])
          throw new MessageException("Error validating LoginResponseMessage serialization: diference found on bit " + i.ToString());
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
      messageList.Add(Converter.ConvertNumberToBits(OriginalMessageID, 16));
      messageList.Add(Converter.ConvertBooleanToBits(ValidAuthentication));

      BitArray messageData = Converter.ConstructAllMessageBitArray(messageList);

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
