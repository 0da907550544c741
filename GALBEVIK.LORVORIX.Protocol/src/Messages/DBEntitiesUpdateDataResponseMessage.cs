/*
 * Encodes and decodes the reply to an entity update: a 4-bit version followed by two optional
 * fields, each preceded by a presence flag. The value constructor caps the error text length.
 * Serialize writes a field only when it holds a non-default value. The BitArray constructor reads
 * each flag and then reads the field only if the flag is set. Serialize decodes its own output and
 * compares it bit by bit before returning it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using BELNETEC.LORVORIX.Protocol.Model;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
  [Serializable]
  public class DBEntitiesUpdateDataResponseMessage : Message
  {
    //Class Version
    private const Int32 CURRENT_MSG_VERSION = 1;
    private const Int32 CURRENT_MSG_VERSION_BITS = 4;

    /// <summary>
    /// Public wire widths: the error code must fit in 4 bits and the embedded text size in 7 bits.
    /// </summary>
    public const Int32 MSG_ERROR_CODE_BITS = 4;
    public const Int32 MSG_ERROR_STRING_SIZE_BITS = 7;

    /// <summary>
    /// Version of the message to encode/decode
    /// </summary>
    public Int32 Version { get; set; }

    /// <summary>
    /// Response Error Code
    /// </summary>
    public DBEntitesUpdateResponseErrorCodesEnum ResponseErrorCode { get; set; }

    /// <summary>
    /// Error Message
    /// </summary>
    public String ErrorMessage { get; set; }

    public static Int32 ErrorMessageMaxLength
    {
      // Derived from the 7-bit size field, so the text limit follows MSG_ERROR_STRING_SIZE_BITS if
      // that width changes.
      get { return Converter.MaxValue(MSG_ERROR_STRING_SIZE_BITS); }
    }

    /// <summary>
    /// DBEntitiesUpdateDataResponseMessage Constructor
    /// </summary>
    public DBEntitiesUpdateDataResponseMessage(DBEntitesUpdateResponseErrorCodesEnum errorCode, String errorMessage)
    {
      // Null passes this check and is later encoded as absent. The limit is compared with the
      // string's character count.
      if (errorMessage != null && errorMessage.Length > DBEntitiesUpdateDataResponseMessage.ErrorMessageMaxLength)
      {
        throw new MessageException("Error message length exceeds the limit in bytes.");
      }

      Version = CURRENT_MSG_VERSION;
      ResponseErrorCode = errorCode;
      ErrorMessage = errorMessage;
    }

    /// <summary>
    /// DBEntitiesUpdateDataResponseMessage Constructor
    /// </summary>
    public DBEntitiesUpdateDataResponseMessage(BitArray messageData)
    {
      int startIndex = 0;

      // Fields are read in the order Serialize wrote them, with startIndex advanced through each
      // read.
      this.Version = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_MSG_VERSION_BITS);

      bool hasField1 = Converter.RetrieveBoolean(messageData, ref startIndex);
      // When the flag is clear, the code stays at its default value. This matches Serialize, which
      // sends the default code as a clear flag.
      if (hasField1)
        this.ResponseErrorCode = (DBEntitesUpdateResponseErrorCodesEnum)Converter.RetrieveNumber(messageData, ref startIndex, MSG_ERROR_CODE_BITS);
      
      bool hasField2 = Converter.RetrieveBoolean(messageData, ref startIndex);
      // When the flag is clear, ErrorMessage stays null, so an empty string sent in comes back as
      // null; the bits still match because null and empty are both encoded as absent.
      if (hasField2)
        this.ErrorMessage = Converter.RetrieveStringWithEmbeddedSize(messageData, ref startIndex, MSG_ERROR_STRING_SIZE_BITS, false);
    }
		
		
    /// <summary>
    /// Validates the serialization by decoding and re-encoding it
    /// </summary>
    /// <param name="binData"></param>
    private void ValidateSerialization(BitArray binData)
    {
      // Re-encodes with validation off, so the check does not recurse.
      DBEntitiesUpdateDataResponseMessage validatedMessage = new DBEntitiesUpdateDataResponseMessage(binData);
      BitArray newBinData = validatedMessage.Serialize(false);

      if (binData.Length != newBinData.Length)
        throw new MessageException("Error validating DBEntitiesUpdateDataResponseMessage serialization: inconsistent BitArray length");

      for (int i = 0; i < binData.Length; i++)
      {
        if (binData[i] != newBinData[i])
          throw new MessageException("Error validating DBEntitiesUpdateDataResponseMessage serialization: diference found on bit " + i.ToString());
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

      // The default enum value (numeric zero) is sent as a clear flag with no code bits. Example:
      // a default code with null text gives the version bits followed by two clear flags.
      if (ResponseErrorCode != default(DBEntitesUpdateResponseErrorCodesEnum))
      {
        messageList.Add(Converter.ConvertBooleanToBits(true));
        messageList.Add(Converter.ConvertNumberToBits((Int32)ResponseErrorCode, MSG_ERROR_CODE_BITS));
      }
      else
        messageList.Add(Converter.ConvertBooleanToBits(false));

      // Null and empty text both produce only a clear flag.
      if (!String.IsNullOrEmpty(ErrorMessage))
      {
        messageList.Add(Converter.ConvertBooleanToBits(true));
        messageList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(ErrorMessage, MSG_ERROR_STRING_SIZE_BITS, false));
      }
      else
        messageList.Add(Converter.ConvertBooleanToBits(false));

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
