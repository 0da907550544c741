/*
 * Answers a login with a 4-bit version, the 16-bit ID of the login request and one authentication
 * flag. The BitArray constructor reads those fields in order, and the message's own ID is supplied
 * by the caller. The public Serialize writes the same fields and checks the result by parsing and
 * re-serializing it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace BELNETEC.LORVORIX.Protocol
{
    public class LoginResponseMessage : Message
    {
        private const int CURRENT_MSG_VERSION = 1;
        private const int CURRENT_MSG_VERSION_BITS = 4;

        public int Version { get; set; }
        public int OriginalMessageID { get; set; }
        public bool ValidAuthentication { get; set; }

        public LoginResponseMessage(bool validAuthentitcation, int originalMessageID)
        {
            Version = CURRENT_MSG_VERSION;
            ValidAuthentication = validAuthentitcation;
            this.OriginalMessageID = originalMessageID;
        }

        public LoginResponseMessage(BitArray messageData, int messageID)
        {
            MessageID = messageID;

            int currentBitIndex = 0;
            Version = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_MSG_VERSION_BITS);
            // At 16 bits this field holds original IDs from 0 to 65535, wider than the 13-bit IDs
            // GenerateACK writes.
            this.OriginalMessageID = Converter.RetrieveNumber(messageData, ref currentBitIndex, 16);
            ValidAuthentication = Converter.RetrieveBoolean(messageData, ref currentBitIndex);
        }

        private void ValidateSerialization(BitArray binData)
        {
            // Serialize does not write MessageID, so the 0 passed here cannot affect the
            // comparison.
            LoginResponseMessage test = new LoginResponseMessage(binData, 0);
            BitArray serializedTest = test.Serialize(false);
            if (binData.Length != serializedTest.Length)
            {
                throw new MessageException("Error validating LoginResponseMessage serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != serializedTest[i])
                {
                    throw new MessageException("Error validating LoginResponseMessage serialization: diference found on bit " + i.ToString());
                }
            }
        }

        private BitArray Serialize(bool validateData)
        {
            List<BitArray> messageItems = new List<BitArray>();
            messageItems.Add(Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS));
            messageItems.Add(Converter.ConvertNumberToBits(OriginalMessageID, 16));
            // The flag is the last field, read back with RetrieveBoolean after the 16-bit ID.
            messageItems.Add(Converter.ConvertBooleanToBits(ValidAuthentication));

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
