/*
 * Encodes a message whose whole content is a 4-bit version number, and decodes it back from a
 * BitArray. Serialize always writes the CURRENT_MSG_VERSION constant, then checks its output by
 * decoding and re-encoding it and comparing every bit.
 */
namespace BELNETEC.LORVORIX.Protocol
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Collections.Generic;
    #endregion

    public class DBVersionMessage : Message
    {
        #region Constants

        private const int CURRENT_MSG_VERSION = 1;
        private const int CURRENT_MSG_VERSION_BITS = 4; //This is the max number of bits used to the 'Version' field
        #endregion
        
        #region Properties

        public int Version { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// New messages take the current version, 1.
        /// </summary>
        public DBVersionMessage()
        {
            this.Version = DBVersionMessage.CURRENT_MSG_VERSION;
        }

        /// <summary>
        /// Reads only the 4-bit version; any bits after it are not read.
        /// </summary>
        public DBVersionMessage(BitArray messageData)
        {
            int index = 0;

            this.Version = Converter.RetrieveNumber(messageData, ref index, DBVersionMessage.CURRENT_MSG_VERSION_BITS);
        }
        #endregion

        #region Serialization Methods
        /// <summary>
        /// Decodes binData and re-encodes it without validation, so the check does not recurse, and
        /// throws MessageException on any length or bit difference.
        /// </summary>
        private void ValidateSerialization(BitArray binData)
        {
            DBVersionMessage dbVersionMsgDeserialized = new DBVersionMessage(binData);
            BitArray binDataSerialized = dbVersionMsgDeserialized.Serialize(false);

            if (binData.Length != binDataSerialized.Length)
            {
                throw new MessageException("Error validating DBVersionMessage serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != binDataSerialized[i])
                {
                    throw new MessageException("Error validating DBVersionMessage serialization: diference found on bit " + i.ToString());
                }
            }
        }

        private BitArray Serialize(bool validateData)
        {
            List<BitArray> partialBitArray = new List<BitArray>();

            // The Version property is not used here, so a message decoded with another version is
            // written back with the constant.
            partialBitArray.Add(Converter.ConvertNumberToBits(DBVersionMessage.CURRENT_MSG_VERSION, DBVersionMessage.CURRENT_MSG_VERSION_BITS));

            BitArray concatenatedBitArray = Converter.ConstructAllMessageBitArray(partialBitArray);

            if (validateData)
            {
                this.ValidateSerialization(concatenatedBitArray);
            }

            return concatenatedBitArray;
        }

        public BitArray Serialize()
        {
            return this.Serialize(true);
        }

        #endregion
    }
}
