/*
 * Represents the reply to an entity update, with an optional error code and optional error text,
 * and converts it to and from bits. The layout is a 4-bit version, a presence bit then a 4-bit
 * error code, and a presence bit then a string with a 7-bit size field. The decoding constructor
 * reads each presence bit before the field it guards, in the order Serialize writes them.
 * Serialize checks its output by decoding and re-encoding it.
 */
namespace BELNETEC.LORVORIX.Protocol
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using BELNETEC.LORVORIX.Protocol.Model;
    #endregion

    [Serializable]
    public class DBEntitiesUpdateDataResponseMessage : Message
    {
        #region Constants

        private const int CURRENT_MSG_VERSION = 1;
        private const int CURRENT_MSG_VERSION_BITS = 4; //This is the max number of bits used to the 'Version' field
        #endregion

        /// <summary>
        /// Error codes are written in 4 bits, and error text sizes in a 7-bit field.
        /// </summary>
        public const int MSG_ERROR_CODE_BITS = 4;
        public const int MSG_ERROR_STRING_SIZE_BITS = 7;


        #region Properties

        public int Version { get; set; }

        public DBEntitesUpdateResponseErrorCodesEnum ResponseErrorCode { get; set; }

        public string ErrorMessage { get; set; }


        /// <summary>
        /// Converter.MaxValue of the 7-bit size field used for ErrorMessage.
        /// </summary>
        public static int ErrorMessageMaxLength
        {
            get { return BELNETEC.LORVORIX.Protocol.Converter.MaxValue(DBEntitiesUpdateDataResponseMessage.MSG_ERROR_STRING_SIZE_BITS); }
        }

        #endregion

        #region Constructors

        public DBEntitiesUpdateDataResponseMessage(DBEntitesUpdateResponseErrorCodesEnum errorCode, 
                                                   string errorMessage)
        {
            // Compares string.Length, a count of UTF-16 chars, with the limit; null passes. Only
            // this constructor applies the check, not the decoding constructor or the ErrorMessage
            // setter.
            if (errorMessage != null && errorMessage.Length > DBEntitiesUpdateDataResponseMessage.ErrorMessageMaxLength)
            {
                throw new MessageException("Error message length exceeds the limit in bytes.");
            }

            this.Version = DBEntitiesUpdateDataResponseMessage.CURRENT_MSG_VERSION;
            this.ResponseErrorCode = errorCode;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Takes values as encoded in the bits, without the length check.
        /// </summary>
        public DBEntitiesUpdateDataResponseMessage(BitArray messageData)
        {
            int index = 0;

            this.Version = Converter.RetrieveNumber(messageData, ref index, DBEntitiesUpdateDataResponseMessage.CURRENT_MSG_VERSION_BITS);

            // A clear bit means no code follows and ResponseErrorCode keeps its default value.
            bool hasErrorCode = Converter.RetrieveBoolean(messageData, ref index);
            if (hasErrorCode)
            {
                this.ResponseErrorCode = (DBEntitesUpdateResponseErrorCodesEnum)Converter.RetrieveNumber(messageData, ref index, DBEntitiesUpdateDataResponseMessage.MSG_ERROR_CODE_BITS);
            }

            // A clear bit means no text follows and ErrorMessage stays null.
            bool hasErrorMessage = Converter.RetrieveBoolean(messageData, ref index);
            if (hasErrorMessage)
            {
                this.ErrorMessage = Converter.RetrieveStringWithEmbeddedSize(messageData, ref index, DBEntitiesUpdateDataResponseMessage.MSG_ERROR_STRING_SIZE_BITS, false);
            }
        }

        #endregion

        #region Serialization Methods

        private void ValidateSerialization(BitArray binData)
        {
            DBEntitiesUpdateDataResponseMessage dbUpdDataMsgDeserialized = new DBEntitiesUpdateDataResponseMessage(binData);
            BitArray binDataSerialized = dbUpdDataMsgDeserialized.Serialize(false);

            if (binData.Length != binDataSerialized.Length)
            {
                throw new MessageException("Error validating DBEntitiesUpdateDataResponseMessage serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != binDataSerialized[i])
                {
                    throw new MessageException("Error validating DBEntitiesUpdateDataResponseMessage serialization: diference found on bit " + i.ToString());
                }
            }
        }

        private BitArray Serialize(bool validateData)
        {
            List<BitArray> partialBitArray = new List<BitArray>();

            partialBitArray.Add(Converter.ConvertNumberToBits(DBEntitiesUpdateDataResponseMessage.CURRENT_MSG_VERSION, DBEntitiesUpdateDataResponseMessage.CURRENT_MSG_VERSION_BITS));

            // NULL is sent as one clear bit instead of a code value.
            if (this.ResponseErrorCode != DBEntitesUpdateResponseErrorCodesEnum.NULL)
            {
                partialBitArray.Add(Converter.ConvertBooleanToBits(true));
                partialBitArray.Add(Converter.ConvertNumberToBits((int)this.ResponseErrorCode, DBEntitiesUpdateDataResponseMessage.MSG_ERROR_CODE_BITS));
            }
            else
            {
                partialBitArray.Add(Converter.ConvertBooleanToBits(false));
            }

            // Null and empty text both encode as a clear bit, so an empty string decodes back as
            // null.
            if (!string.IsNullOrEmpty(this.ErrorMessage))
            {
                partialBitArray.Add(Converter.ConvertBooleanToBits(true));
                partialBitArray.Add(Converter.ConvertStringWithEmbeddedSizeToBits(this.ErrorMessage, DBEntitiesUpdateDataResponseMessage.MSG_ERROR_STRING_SIZE_BITS, false, false));
            }
            else
            {
                partialBitArray.Add(Converter.ConvertBooleanToBits(false));
            }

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
