/*
 * Carries a batch of entity update operations plus two version numbers, encoded as a 16-bit header
 * followed by a GZip-compressed XML payload. The header is a 4-bit message version, a 4-bit
 * structure version and an 8-bit data version. The payload has no length field and runs to the end
 * of the bits, so it must stay the last field. Encoding and decoding of the payload share one
 * XmlSerializer, built lazily under a lock from the protocol model's overrides and type list.
 * Serialize first strips DELETE entities down to their IDs, then checks its output by decoding and
 * re-encoding it.
 */
namespace BELNETEC.LORVORIX.Protocol
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Xml.Serialization;

    using BELNETEC.LORVORIX.Protocol.Model;
    using BELNETEC.LORVORIX.Protocol.Model.EntitiesUpdate;
    #endregion

    public class DBEntitiesUpdateDataMessage : Message
    {
        #region Constants

        private const int CURRENT_MSG_VERSION = 1;
        private const int CURRENT_MSG_VERSION_BITS = 4; //This is the max number of bits used to the 'Version' field

        private const int CURRENT_DB_ENT_STRUCT_VERSION_BITS = 4; //This is the max number of bits used to the 'DBEntitiesStructVersion' field
        private const int CURRENT_DB_ENT_DATA_VERSION_BITS = 8; //This is the max number of bits used to the 'DBEntitiesDataVersion' field

        /// <summary>
        /// Guards the one-time creation of cachedSerializer when several threads serialize or
        /// decode at once.
        /// </summary>
        private static readonly object serializerLock = new object();
        /// <summary>
        /// Built on first use and then reused by every instance and thread.
        /// </summary>
        private static XmlSerializer cachedSerializer;
        #endregion

        #region Properties

        public int Version { get; set; }

        public int DBEntitiesStructVersion { get; set; }

        public int DBEntitiesDataVersion { get; set; }

        public List<EntityUpdateOperation> EntitiesData { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Rejects a null or empty list. The list is stored by reference, not copied, so Serialize
        /// later changes the caller's operation objects.
        /// </summary>
        public DBEntitiesUpdateDataMessage(int dbEntitiesStructVersion, int dbEntitiesDataVersion, List<EntityUpdateOperation> entitiesData)
        {
            if (entitiesData == null)
            {
                throw new ArgumentNullException("entitiesData");
            }

            if (entitiesData.Count < 1)
            {
                throw new ArgumentException("Empty list.", "entitiesData");
            }

            this.Version = DBEntitiesUpdateDataMessage.CURRENT_MSG_VERSION;
            this.DBEntitiesStructVersion = dbEntitiesStructVersion;
            this.DBEntitiesDataVersion = dbEntitiesDataVersion;
            this.EntitiesData = entitiesData;
        }

        public DBEntitiesUpdateDataMessage(BitArray messageData)
        {
            int index = 0;

            this.Version = Converter.RetrieveNumber(messageData, ref index, DBEntitiesUpdateDataMessage.CURRENT_MSG_VERSION_BITS);

            this.DBEntitiesStructVersion = Converter.RetrieveNumber(messageData, ref index, DBEntitiesUpdateDataMessage.CURRENT_DB_ENT_STRUCT_VERSION_BITS);

            // The header is 4 + 4 + 8 = 16 bits, so the payload starts on a byte boundary at bit
            // 16; every bit from index to the end is treated as the compressed payload.
            this.DBEntitiesDataVersion = Converter.RetrieveNumber(messageData, ref index, DBEntitiesUpdateDataMessage.CURRENT_DB_ENT_DATA_VERSION_BITS);
            
            // Retrieve the serialized XML Data.
            var serializedData = Converter.ConvertBitArrayToBytes(messageData, index);

            // Deserialize the update package.
            DeserializeUpdatePackage(serializedData);
        }

        #endregion

        #region Serialization Methods

        /// <summary>
        /// Rebuilds a message from binData, which decompresses and deserializes the XML, then
        /// re-encodes it without validation. The bits must match exactly, including the compressed
        /// bytes.
        /// </summary>
        private void ValidateSerialization(BitArray binData)
        {
            DBEntitiesUpdateDataMessage dbUpdDataMsgDeserialized = new DBEntitiesUpdateDataMessage(binData);
            BitArray binDataSerialized = dbUpdDataMsgDeserialized.Serialize(false);

            if (binData.Length != binDataSerialized.Length)
            {
                throw new MessageException("Error validating DBEntitiesUpdateDataMessage serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != binDataSerialized[i])
                {
                    throw new MessageException("Error validating DBEntitiesUpdateDataMessage serialization: diference found on bit " + i.ToString());
                }
            }
        }

        private BitArray Serialize(bool validateData)
        {
            List<BitArray> partialBitArray = new List<BitArray>();

            partialBitArray.Add(Converter.ConvertNumberToBits(DBEntitiesUpdateDataMessage.CURRENT_MSG_VERSION, DBEntitiesUpdateDataMessage.CURRENT_MSG_VERSION_BITS));

            partialBitArray.Add(Converter.ConvertNumberToBits(this.DBEntitiesStructVersion, DBEntitiesUpdateDataMessage.CURRENT_DB_ENT_STRUCT_VERSION_BITS));

            partialBitArray.Add(Converter.ConvertNumberToBits(this.DBEntitiesDataVersion, DBEntitiesUpdateDataMessage.CURRENT_DB_ENT_DATA_VERSION_BITS));



            // OPTMIZATION: REMOVE THE DOMAINOBJECT GENERICS. 
            // Ensure that the ID remains intact but any existing generic parameters are lost. Otherwise,
            // the serializer will included the generic parameters on the output (even if they are null).
            foreach (EntityUpdateOperation euo in this.EntitiesData)
            {
                // DELETE operations carry only the ID on the wire, so their entity is replaced by
                // a plain DomainObject with the same ID; RelevantArea deletes keep their full
                // entity. This changes the objects in EntitiesData and runs again on every
                // Serialize call.
                if (euo.ModificationType == ModificationType.DELETE &&
                        euo.EntityType != typeof(BELNETEC.LORVORIX.Protocol.Model.RelevantArea))
                {
                    int prevID = euo.Entity.ID;

                    euo.Entity = new DomainObject();
                    euo.Entity.ID = prevID;
                }
            }

            // new BitArray(byte[]) gives 8 bits per byte, lowest bit first within each byte, so a
            // 300-byte payload adds 2400 bits.
            var bitArraySerializedData = new BitArray(this.SerializeUpdatePackage());

            partialBitArray.Add(bitArraySerializedData);

            BitArray concatenatedBitArray = Converter.ConstructAllMessageBitArray(partialBitArray);

            if (validateData)
            {
                this.ValidateSerialization(concatenatedBitArray);
            }

            return concatenatedBitArray;
        }

        /// <summary>
        /// Writes EntitiesData as XML through a GZipStream into memory and returns the compressed
        /// bytes.
        /// </summary>
        private Byte[] SerializeUpdatePackage()
        {
            // Get XMLAttributeOverrides for inputs to XMLSerialization
            XmlAttributeOverrides xmlAttributes = PrepareProtocolModelToXMLSerialization.GetOAttFromProtocolTypesToXmlSerializer();

            // Create an XmlSerializer for DBEntitiesUpdateDataMessage type.            
            XmlSerializer serializer = GetSerializer(xmlAttributes);

            byte[] serializedData;

            // Serialize the XML to a memory stream.
            using (MemoryStream memStream = new MemoryStream())
            {
                // The GZipStream is disposed before ToArray so its final block and trailer are
                // written. ToArray still works after that disposal closes the MemoryStream.
                using (GZipStream gZipStream = new GZipStream(memStream, CompressionMode.Compress))
                {
                    serializer.Serialize(gZipStream, this.EntitiesData);
                }

                serializedData = memStream.ToArray();
            }

            return serializedData;
        }

        /// <summary>
        /// Reverses SerializeUpdatePackage: decompresses data and deserializes it into
        /// EntitiesData, replacing any earlier list.
        /// </summary>
        private void DeserializeUpdatePackage(Byte[] data)
        {
            // Get XMLAttributeOverrides for inputs to XMLSerialization
            XmlAttributeOverrides xmlAttributes = PrepareProtocolModelToXMLSerialization.GetOAttFromProtocolTypesToXmlSerializer();

            //Create an XmlSerializer for DBEntitiesUpdateDataMessage type.            
            XmlSerializer serializer = GetSerializer(xmlAttributes);

            // Create a memory stream from the stream of data.
            using (MemoryStream memStream = new MemoryStream(data))
            {
                using (GZipStream gZipStream = new GZipStream(memStream, CompressionMode.Decompress))
                {
                    this.EntitiesData = (List<EntityUpdateOperation>)serializer.Deserialize(gZipStream);
                }
            }
        }

        /// <summary>
        /// Building an XmlSerializer with attribute overrides is costly, so one instance is cached.
        /// The xmlAttributes passed on later calls are not used.
        /// </summary>
        private static XmlSerializer GetSerializer(XmlAttributeOverrides xmlAttributes)
        {
            lock (serializerLock)
            {
                if (cachedSerializer == null)
                {
                    cachedSerializer = new XmlSerializer(typeof(List<EntityUpdateOperation>), xmlAttributes, PrepareProtocolModelToXMLSerialization.GetAllProtocolModelTypes(), null, null);
                }

                return cachedSerializer;
            }
        }

        /// <summary>
        /// Always runs the round-trip check, which costs a full decompress, XML parse and
        /// recompress per call.
        /// </summary>
        public BitArray Serialize()
        {
            return this.Serialize(true);
        }

        #endregion
    }
}
