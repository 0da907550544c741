/*
 * Carries login credentials and an MTMID as a bit record: a 4-bit version, the user name and the
 * password each preceded by an 8-bit count, and a 32-bit MTMID. The BitArray constructor reads
 * these fields with a shared bit cursor in the same order Serialize writes them. The public
 * Serialize confirms the round trip by parsing its output and re-serializing it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace BELNETEC.LORVORIX.Protocol
{
    public class LoginMessage : Message
    {
        private const int CURRENT_MSG_VERSION = 1;
        private const int CURRENT_MSG_VERSION_BITS = 4;
        /// <summary>
        /// The 8-bit count fields hold values up to 255.
        /// </summary>
        private const int USER_NAME_COUNT_BITS = 8;
        private const int PASSWORD_COUNT_BITS = 8;
        private const int MTMID_BITS = 32;
        
        public int Version { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int MTMID { get; set; }

        public LoginMessage(string userName, string password, int mtmID)
        {
            Version = CURRENT_MSG_VERSION;
            UserName = userName;
            Password = password;
            MTMID = mtmID;
        }

        public LoginMessage(BitArray messageData)
        {
            int currentBitIndex = 0;

            Version = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_MSG_VERSION_BITS);
            // The embedded count tells the reader where each string ends, so the next field starts
            // right after it. Serialize writes both strings with the same count widths.
            UserName = Converter.RetrieveStringWithEmbeddedSize(messageData, ref currentBitIndex, USER_NAME_COUNT_BITS, false);
            Password = Converter.RetrieveStringWithEmbeddedSize(messageData, ref currentBitIndex, PASSWORD_COUNT_BITS, false);
            MTMID = Converter.RetrieveNumber(messageData, ref currentBitIndex, MTMID_BITS);
        }

        /// <summary>
        /// A length or bit mismatch throws MessageException; the inner Serialize(false) avoids
        /// validating again.
        /// </summary>
        private void ValidateSerialization(BitArray binData)
        {
            LoginMessage test = new LoginMessage(binData);
            BitArray serializedTest = test.Serialize(false);
            if (binData.Length != serializedTest.Length)
            {
                throw new MessageException("Error validating LoginMessage serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != serializedTest[i])
                {
                    throw new MessageException("Error validating LoginMessage serialization: diference found on bit " + i.ToString());
                }
            }
        }

        private BitArray Serialize(bool validateData)
        {
            List<BitArray> messageItems = new List<BitArray>();
            // The version comes from the constant rather than from the Version property.
            messageItems.Add(Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS));
            messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(UserName, USER_NAME_COUNT_BITS, false, false));
            messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(Password, PASSWORD_COUNT_BITS, false, false));
            messageItems.Add(Converter.ConvertNumberToBits(MTMID, MTMID_BITS));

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
