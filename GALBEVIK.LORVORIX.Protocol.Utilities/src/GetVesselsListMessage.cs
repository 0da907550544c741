/*
 * Represents a request for the vessel list whose only content is a 4-bit message version. The
 * BitArray constructor reads that field and the public Serialize writes it. Serialize then parses
 * the result back and re-serializes it to confirm that both directions produce the same bits.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace BELNETEC.LORVORIX.Protocol
{
    public class GetVesselsListMessage : Message
    {
        private const int CURRENT_MSG_VERSION = 1;
        private const int CURRENT_MSG_VERSION_BITS = 4;

        public int Version { get; set; }

        public GetVesselsListMessage()
        {
            Version = CURRENT_MSG_VERSION;
        }

        public GetVesselsListMessage(BitArray messageData)
        {
            int currentBitIndex = 0;

            Version = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_MSG_VERSION_BITS);
        }

        /// <summary>
        /// A difference in length or in any bit throws MessageException; calling Serialize(false)
        /// keeps the check from recursing.
        /// </summary>
        private void ValidateSerialization(BitArray binData)
        {
            GetVesselsListMessage test = new GetVesselsListMessage(binData);
            BitArray serializedTest = test.Serialize(false);
            if (binData.Length != serializedTest.Length)
            {
                throw new MessageException("Error validating GetVesselsListMessage serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != serializedTest[i])
                {
                    throw new MessageException("Error validating GetVesselsListMessage serialization: diference found on bit " + i.ToString());
                }
            }
        }

        private BitArray Serialize(bool validateData)
        {
            List<BitArray> messageItems = new List<BitArray>();
            // The constant is written, not the Version property, so a parsed message always
            // re-serializes as version 1.
            messageItems.Add(Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS));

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
