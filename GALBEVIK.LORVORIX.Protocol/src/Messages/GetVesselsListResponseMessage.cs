/*
 * Encodes and decodes the reply that lists available vessels. The layout is a 4-bit version, the
 * 16-bit ID of the request being answered, and the vessel list written by DataContractSerializer
 * as raw bytes. The value constructor stores what it is given. The BitArray constructor also takes
 * the message's own ID, which is not part of the bits, then reads the header and deserializes the
 * remaining bytes. Serialize decodes its output with ID 0 and compares it bit by bit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using BELNETEC.LORVORIX.Protocol.Model;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
  public class GetVesselsListResponseMessage : Message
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
    /// Available vessels list
    /// </summary>
    public List<VesselID> VesselsList { get; set; }

    /// <summary>
    /// GetVesselsListResponseMessage Constructor
    /// Use this method to construct the message.
    /// </summary>
    public GetVesselsListResponseMessage(List<VesselID> vesselsList, int originalMessageID)
    {
      Version = CURRENT_MSG_VERSION;
      // OriginalMessageID travels in 16 bits.
      this.OriginalMessageID = originalMessageID;
      // The list is stored by reference and is not checked for null.
      this.VesselsList = vesselsList;
    }

    /// <summary>
    /// GetVesselsListResponseMessage Constructor
    /// </summary>
    public GetVesselsListResponseMessage(BitArray messageData, Int32 messageID)
    {
      // MessageID, inherited from Message, comes from the caller rather than from messageData.
      this.MessageID = messageID;
      int startIndex = 0;

      this.Version = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_MSG_VERSION_BITS);
      // The literal 16 must match the width Serialize uses for OriginalMessageID.
      this.OriginalMessageID = Converter.RetrieveNumber(messageData, ref startIndex, 16);

      // After the 4 + 16 = 20 header bits, the rest is the serialized vessel list.
      byte[] message = Converter.ConvertBitArrayToBytes(messageData, startIndex);
      this.DeserializeVesselsList(message);
    }

    private byte[] SerializeVesselsList()
    {
      byte[] messageAsBytes;

      using (MemoryStream ms = new MemoryStream())
      {
        // A new serializer is built on each call. Both directions use typeof(List<VesselID>), so
        // they agree on the root contract.
        DataContractSerializer serializer = new DataContractSerializer(typeof(List<VesselID>));
        serializer.WriteObject(ms, VesselsList);

        messageAsBytes = ms.ToArray();
      }

      return messageAsBytes;
    }

    private void DeserializeVesselsList(byte[] data)
    {
      // Read-only stream over the received bytes.
      using (MemoryStream ms = new MemoryStream(data, false))
      {
        DataContractSerializer serializer = new DataContractSerializer(typeof(List<VesselID>));
        this.VesselsList = (List<VesselID>)serializer.ReadObject(ms);
      }
    }
		
    /// <summary>
    /// Validates the serialization by decoding and re-encoding it
    /// </summary>
    /// <param name="binData"></param>
    private void ValidateSerialization(BitArray binData)
    {
      // ID 0 is passed because the message ID is not in the bits and does not affect re-encoding.
      GetVesselsListResponseMessage validatedMessage = new GetVesselsListResponseMessage(binData, 0);
      BitArray newBinData = validatedMessage.Serialize(false);

      if (binData.Length != newBinData.Length)
        throw new MessageException("Error validating GetVesselsListMessageResponse serialization: inconsistent BitArray length");

      for (int i = 0; i < binData.Length; i++)
      {
        if (binData[i] != newBinData[i])
          throw new MessageException("Error validating GetVesselsListMessageResponse serialization: diference found on bit " + i.ToString());
      }
    }

    /// <summary>
    /// Serialize the message
    /// </summary>
    /// <param name="validateData">Whether or not to validate the data</param>
    private BitArray Serialize(bool validateData)
    {
      List<BitArray> messageList = new List<BitArray>()
                                          {
                                              Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS),
                                              Converter.ConvertNumberToBits(OriginalMessageID, 16)
                                          };
           
      // Eight bits per serialized byte, least significant bit first.
      BitArray vesselsListData = new BitArray(SerializeVesselsList());
      messageList.Add(vesselsListData);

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
