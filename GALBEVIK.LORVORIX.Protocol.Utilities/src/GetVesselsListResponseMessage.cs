/*
 * Answers a vessel list request with a 4-bit version, the 16-bit ID of the request being answered,
 * and the vessel list as BinaryFormatter bytes. The BitArray constructor reads the two numbers
 * through a bit cursor and hands every remaining bit, as bytes, to DeserializeVesselsList.
 * Serialize writes the same three parts and checks itself by parsing and re-serializing. A nested
 * binder limits which types the formatter may resolve while reading the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol
{
    public class GetVesselsListResponseMessage : Message
    {
        private const int CURRENT_MSG_VERSION = 1;
        private const int CURRENT_MSG_VERSION_BITS = 4;

        public int Version { get; set; }
        public int OriginalMessageID { get; set; }
        public List<VesselID> VesselsList { get; set; }

        public GetVesselsListResponseMessage(List<VesselID> vesselsList, int originalMessageID)
        {
            Version = CURRENT_MSG_VERSION;
            this.OriginalMessageID = originalMessageID;
            VesselsList = vesselsList;
        }

        /// <summary>
        /// The message ID comes from the caller, not from the bits; the payload carries only the ID
        /// of the original request.
        /// </summary>
        public GetVesselsListResponseMessage(BitArray messageData, int messageID)
        {
            MessageID = messageID;

            int currentBitIndex = 0;
            Version = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_MSG_VERSION_BITS);
            OriginalMessageID = Converter.RetrieveNumber(messageData, ref currentBitIndex, 16);
            // Bytes are taken from bit 20 onward, after the 4-bit version and the 16-bit original
            // ID. The list is the last field, so it runs to the end of the data.
            byte[] data = Converter.ConvertBitArrayToBytes(messageData, currentBitIndex);
            DeserializeVesselsList(data);
        }

        private byte[] SerializeVesselsList()
        {
            byte[] bytes;
            using (MemoryStream ms = new MemoryStream())
            {
                // No binder is set when writing; type limits apply only when reading.
                IFormatter serializer = new BinaryFormatter();
                serializer.Serialize(ms, VesselsList);
                bytes = ms.GetBuffer();
            }
            return bytes;
        }

        private void DeserializeVesselsList(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data, false))
            {
                IFormatter serializer = new BinaryFormatter();
                // Every type named in the stream passes through VesselsListBinder, so one rejected
                // type aborts the whole read with a SerializationException.
                serializer.Binder = new VesselsListBinder();
                VesselsList = (List<VesselID>)serializer.Deserialize(ms);
            }
        }

        /// <summary>
        /// Limita os tipos aceites na deserialização da lista de embarcações
        /// </summary>
        private sealed class VesselsListBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With false, GetType returns null for an unknown type instead of throwing, and
                // that null is turned into the same SerializationException as a rejected type.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Unexpected type in vessels list: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Accepts arrays by their element type; primitives, enums, string, DateTime and
            /// decimal; any type from the assembly that defines VesselID; and List&lt;T&gt; or
            /// Nullable&lt;T&gt; when every type argument is accepted. For example,
            /// List&lt;VesselID&gt; and int[] pass, while Dictionary&lt;string, int&gt; fails
            /// because its generic definition is neither List&lt;&gt; nor Nullable&lt;&gt;.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal))
                {
                    return true;
                }
                if (type.Assembly == typeof(VesselID).Assembly)
                {
                    return true;
                }
                if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Nullable<>)))
                {
                    return type.GetGenericArguments().All(IsAllowed);
                }
                return false;
            }
        }

        private void ValidateSerialization(BitArray binData)
        {
            // Serialize does not write MessageID, so the 0 passed here cannot affect the
            // comparison.
            GetVesselsListResponseMessage test = new GetVesselsListResponseMessage(binData, 0);
            BitArray serializedTest = test.Serialize(false);
            if (binData.Length != serializedTest.Length)
            {
                throw new MessageException("Error validating GetVesselsListMessageResponse serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != serializedTest[i])
                {
                    throw new MessageException("Error validating GetVesselsListMessageResponse serialization: diference found on bit " + i.ToString());
                }
            }
        }

        private BitArray Serialize(bool validateData)
        {
            List<BitArray> messageItems = new List<BitArray>();
            messageItems.Add(Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS));
            // The original ID field has 16 bits, so values from 0 to 65535 fit.
            messageItems.Add(Converter.ConvertNumberToBits(OriginalMessageID, 16));

            BitArray vesselList = new BitArray(SerializeVesselsList());
            messageItems.Add(vesselList);

            BitArray response = Converter.ConstructAllMessageBitArray(messageItems);

            if (validateData)
            {
                ValidateSerialization(response);
            }

            return response;
        }

        public BitArray Serialize()
        {
            return Serialize(true);
        }
    }
}
