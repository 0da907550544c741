/*
 * Encodes and decodes a login request. The layout is a 4-bit version, the user name and password
 * each with an embedded 8-bit size, and a 32-bit MTMID. The value constructor stores the fields as
 * given. Serialize writes them in that order, and the BitArray constructor reads them back in the
 * same order, each read starting where the previous one ended. Before returning, Serialize decodes
 * its own output and re-encodes it to compare every bit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
  public class LoginMessage : Message
  {
    //Class Version
    private const Int32 CURRENT_MSG_VERSION = 1;
    private const Int32 CURRENT_MSG_VERSION_BITS = 4;

    /// <summary>
    /// The 8-bit size fields bound how long the user name and password can be; the constructor
    /// itself does not check lengths.
    /// </summary>
    private const Int32 USER_NAME_COUNT_BITS = 8;
    private const Int32 PASSWORD_COUNT_BITS = 8;
    /// <summary>
    /// MTMID uses the full 32 bits of an Int32.
    /// </summary>
    private const Int32 MTMID_BITS = 32;

    /// <summary>
    /// Version of the message to encode/decode
    /// </summary>
    public Int32 Version { get; set; }

    /// <summary>
    /// UserName
    /// </summary>
    public String UserName { get; set; }

    /// <summary>
    /// Password
    /// </summary>
    public String Password { get; set; }

    /// <summary>
    /// MTM ID
    /// </summary>
    public Int32 MTMID { get; set; }

    /// <summary>
    /// LoginMessage Constructor
    /// </summary>
    public LoginMessage(String userName, String password, Int32 mtmID)
    {
      Version = CURRENT_MSG_VERSION;

      // Stored as given, with no null or length check.
      this.UserName = userName;
      this.Password = password;
      this.MTMID = mtmID;
    }

    /// <summary>
    /// LoginMessage Constructor
    /// </summary>
    public LoginMessage(BitArray messageData)
    {
      int startIndex = 0;

      this.Version = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_MSG_VERSION_BITS);
      // Each string is read as its embedded size followed by its content; the two must be read in
      // the same order Serialize writes them.
      this.UserName = Converter.RetrieveStringWithEmbeddedSize(messageData, ref startIndex, USER_NAME_COUNT_BITS, false);
      this.Password = Converter.RetrieveStringWithEmbeddedSize(messageData, ref startIndex, PASSWORD_COUNT_BITS, false);
      this.MTMID = Converter.RetrieveNumber(messageData, ref startIndex, MTMID_BITS);
    }
		
		
    /// <summary>
    /// Validates the serialization by decoding and re-encoding it
    /// </summary>
    /// <param name="binData"></param>
    private void ValidateSerialization(BitArray binData)
    {
      // Re-encodes with validation off, so the check does not recurse.
      LoginMessage validatedMessage = new LoginMessage(binData);
      BitArray newBinData = validatedMessage.Serialize(false);

      if (binData.Length != newBinData.Length)
        throw new MessageException("Error validating LoginMessage serialization: inconsistent BitArray length");

      for (int i = 0; i < binData.Length; i++)
      {
        if (binData[i] != newBinData[i])
          throw new MessageException("Error validating LoginMessage serialization: diference found on bit " + i.ToString());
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
      messageList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(UserName, USER_NAME_COUNT_BITS, false));
      messageList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(Password, PASSWORD_COUNT_BITS, false));
      // MTMID is the last field, so its bits end the message.
      messageList.Add(Converter.ConvertNumberToBits(MTMID, MTMID_BITS));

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
