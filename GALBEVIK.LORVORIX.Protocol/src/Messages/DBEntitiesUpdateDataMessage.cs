/*
 * Builds and parses a message that carries a batch of entity update operations. The layout is a
 * fixed bit header followed by a gzip-compressed XML body. The value constructor checks the
 * caller's list and stores it. Serialize writes the message version, the structure version and the
 * data version, then the compressed list, and by default decodes the result again and compares it
 * bit by bit. The BitArray constructor reads the header in the same order and widths and passes
 * the remaining bytes to DeserializeUpdatePackage. Both directions use one lazily built
 * XmlSerializer, so they agree on overrides and known types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using BELNETEC.LORVORIX.Protocol.Model.EntitiesUpdate;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
  public class DBEntitiesUpdateDataMessage : Message
  {
    //Class Version
    private const Int32 CURRENT_MSG_VERSION = 1;
    /// <summary>
    /// Width of the message version field; the decoding constructor must use the same width as
    /// Serialize, or every later field shifts.
    /// </summary>
    private const Int32 CURRENT_MSG_VERSION_BITS = 4;

    /// <summary>
    /// With the 4-bit version these give a 16-bit header (4 + 4 + 8), and the compressed body
    /// starts right after it.
    /// </summary>
    private const Int32 CURRENT_DB_ENT_STRUCT_VERSION_BITS = 4;
    private const Int32 CURRENT_DB_ENT_DATA_VERSION_BITS = 8;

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
    /// List of updates
    /// </summary>
    public List<EntityUpdateOperation> EntitiesData { get; set; }
	
    /// <summary>
    /// DBEntitiesUpdateDataMessage Constructor
    /// Use this method to construct the message and for use in Lorvorix Server
    /// Navigational properties are not serealized. Instead, only object IDs are serealized. 
    /// Each update deletion generates a new updated object with only the ID.
    /// </summary>
    public DBEntitiesUpdateDataMessage(Int32 dbEntitiesStructVersion, Int32 dbEntitiesDataVersion, List<EntityUpdateOperation> entitiesData)
    {
      // A null list is rejected here rather than failing later in Serialize's foreach; an empty
      // list is rejected too, although the decoding constructor accepts whatever list the XML
      // holds.
      if (entitiesData == null)
      {
        throw new ArgumentNullException("entitiesData");
      }
      if (entitiesData.Count < 1)
      {
        throw new ArgumentException("Empty list.", "entitiesData");
      }

      // New messages always carry the current format version. The list is kept by reference, not
      // copied, so later changes to it or its items show up in what Serialize writes.
      Version = CURRENT_MSG_VERSION;
      DBEntitiesStructVersion = dbEntitiesStructVersion;
      DBEntitiesDataVersion = dbEntitiesDataVersion;
      EntitiesData = entitiesData;
    }

    /// <summary>
    /// DBEntitiesUpdateDataMessage Constructor
    /// </summary>
    public DBEntitiesUpdateDataMessage(BitArray messageData)
    {
      // startIndex is passed by ref through each read, so each field starts where the previous one
      // ended; the read order must match the order Serialize adds fields.
      int startIndex = 0;

      this.Version = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_MSG_VERSION_BITS);
      this.DBEntitiesStructVersion = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_DB_ENT_STRUCT_VERSION_BITS);
      this.DBEntitiesDataVersion = Converter.RetrieveNumber(messageData, ref startIndex, CURRENT_DB_ENT_DATA_VERSION_BITS);

      // Everything after the 16-bit header is treated as the compressed XML body.
      byte[] message = Converter.ConvertBitArrayToBytes(messageData, startIndex);
      DeserializeUpdatePackage(message);
    }
		
		
    /// <summary>
    /// Validates the serialization by decoding and re-encoding it
    /// </summary>
    /// <param name="binData"></param>
    private void ValidateSerialization(BitArray binData)
    {
      // Re-encodes with validation off, so the check does not recurse into itself.
      DBEntitiesUpdateDataMessage validatedMessage = new DBEntitiesUpdateDataMessage(binData);
      BitArray newBinData = validatedMessage.Serialize(false);

      // Lengths are compared first, so the bit loop below never indexes past the end of
      // newBinData.
      if (binData.Length != newBinData.Length)
        throw new MessageException("Error validating DBEntitiesUpdateDataMessage serialization: inconsistent BitArray length");

      for (int i = 0; i < binData.Length; i++)
      {
        if (binData[i] != newBinData[i])
          throw new MessageException("Error validating DBEntitiesUpdateDataMessage serialization: diference found on bit " + i.ToString());
      }
    }

    /// <summary>
    /// Serialize the message
    /// </summary>
    /// <param name="validateData">Whether or not to validate the data</param>
    private BitArray Serialize(bool validateData)
    {
      List<BitArray> messageList = new List<BitArray>();
      // Writes the constant rather than the Version property, so a message decoded with another
      // version value is re-encoded as version 1.
      messageList.Add(Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS));
      messageList.Add(Converter.ConvertNumberToBits(this.DBEntitiesStructVersion, CURRENT_DB_ENT_STRUCT_VERSION_BITS));
      messageList.Add(Converter.ConvertNumberToBits(this.DBEntitiesDataVersion, CURRENT_DB_ENT_DATA_VERSION_BITS));

      //Nullify original update navigation objects
      foreach (var update in this.EntitiesData)
      {
        // Each deletion whose EntityType is not RelevantArea has its entity replaced by a new
        // DomainObject that holds only the original ID, so the XML carries just the ID. This
        // changes the items in the caller's list and must happen before the body is encoded.
        // Example: deleting an entity with ID 42 sends a fresh DomainObject whose ID is 42.
        if (update.ModificationType == ModificationType.Deleted && update.EntityType != typeof(RelevantArea))
        {
          int originalId = update.Entity.ID;
          update.Entity = new BELNETEC.LORVORIX.Protocol.Model.Base.DomainObject();
          update.Entity.ID = originalId;
        }
      }

      // new BitArray(byte[]) gives eight bits per byte, least significant bit first, so a 100-byte
      // compressed body adds 800 bits.
      BitArray updatePackageBits = new BitArray(SerializeUpdatePackage());
      messageList.Add(updatePackageBits);

      // The parts are joined in list order, and that order is the layout the BitArray constructor
      // reads back.
      BitArray messageData = Converter.ConstructAllMessageBitArray(messageList);

      // The public Serialize passes true; the validation pass passes false.
      if (validateData)
        ValidateSerialization(messageData);

      return messageData;
    }

    /// <summary>
    /// Built on first use and shared by all instances. The framework does not cache XmlSerializer
    /// instances created with attribute overrides, so holding one avoids building a new serializer
    /// on every call. Lazy's default mode makes that first creation thread-safe.
    /// </summary>
    private static readonly Lazy<XmlSerializer> updatePackageSerializer = new Lazy<XmlSerializer>(CreateUpdatePackageSerializer);

    private static XmlSerializer CreateUpdatePackageSerializer()
    {
      // Overrides and extra known types come from PrepareProtocolModelToXMLSerialization, so
      // encoding and decoding agree on element names and on derived model types.
      XmlAttributeOverrides xmlOverrides = PrepareProtocolModelToXMLSerialization.GetOAttFromProtocolTypesToXmlSerializer();

      // No custom root attribute or default namespace is given, so the list uses its default root
      // element.
      return new XmlSerializer(typeof(List<EntityUpdateOperation>), xmlOverrides,
                               PrepareProtocolModelToXMLSerialization.GetAllProtocolModelTypes(), (XmlRootAttribute)null, null);
    }

    private byte[] SerializeUpdatePackage()
    {
      byte[] updatePackageBytes;

      XmlSerializer serializer = updatePackageSerializer.Value;

      using (MemoryStream ms = new MemoryStream())
      {
        // The GZip stream must be disposed before ms.ToArray(), so its last compressed block and
        // trailer reach the MemoryStream; reading inside this using would give truncated data.
        using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress))
        {
          serializer.Serialize(zipStream, EntitiesData);
        }

        updatePackageBytes = ms.ToArray();
      }

      return updatePackageBytes;
    }

    private void DeserializeUpdatePackage(byte[] data)
    {
      XmlSerializer serializer = updatePackageSerializer.Value;

      using (MemoryStream ms = new MemoryStream(data))
      {
        using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Decompress))
        {
          // A DTD in the input makes the reader throw, and with no resolver no external resources
          // are fetched while reading.
          using (XmlReader reader = XmlReader.Create(zipStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
          {
            // Replaces EntitiesData with the decoded list; no empty-list check is made on this
            // path.
            EntitiesData = (List<EntityUpdateOperation>)serializer.Deserialize(reader);
          }
        }         
      }
    }


    /// <summary>
    /// Public entry point. It always validates, so each call compresses the body twice and
    /// decompresses it once.
    /// </summary>
    public BitArray Serialize()
    {
      return Serialize(true);
    }
  }
}
