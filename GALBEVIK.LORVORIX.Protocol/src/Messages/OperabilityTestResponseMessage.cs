/*
 * Holds the outcome of an operability test and converts it to and from a bit sequence. The reading
 * constructor consumes fields in the same order Serialize writes them: a 4-bit version, the 16-bit
 * ID of the message being answered, a date-time and a result bit. Each optional field then follows
 * as a presence flag and, when set, its value. Public Serialize re-parses its own output and
 * re-serializes it, throwing if any bit differs, so the reader and the writer must change
 * together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{

    public class OperabilityTestResponseMessage: Message
    {

        /// <summary>
        /// Serialize writes this constant rather than the Version property; with 4 bits the field
        /// holds 0 to 15.
        /// </summary>
        private const int CURRENT_VERSION = 1;
        private const int CURRENT_VERSION_BITS = 4;

        /// <summary>
        /// Width of the embedded size prefix for the description string; 7 bits give 0 to 127,
        /// against 6 bits for the validation code and 8 for the QR code.
        /// </summary>
        private const int DESCRIPTION_STRING_SIZE_BITS = 7;

        private const int VAL_CODE_STRING_SIZE_BITS = 6;

        private const int QR_CODE_STRING_SIZE_BITS = 8;

        public OperabilityTestResponseMessage(bool result, string resultDesc, bool? vmsTestResult, DateTime dateTime, string valCode, string qrCode, int originalMessageID)
        {
            this.Version = CURRENT_VERSION; 

            this.Result = result;
            this.ResultDescription = resultDesc;
            this.VMSTestResult = vmsTestResult;

            this.DateTime = dateTime;

            this.ValidationCode = valCode;
            this.QRCode = qrCode;

            this.OriginalMessageID = originalMessageID;
        }

        /// <summary>
        /// Position advances with every read, so a width or order changed here must be mirrored in
        /// Serialize.
        /// </summary>
        public OperabilityTestResponseMessage(BitArray msgBitArray, int messageID)
        {
            int position = 0;

            this.mMessageID = messageID;

            this.Version = Converter.RetrieveNumber(msgBitArray, ref position, CURRENT_VERSION_BITS);

            // 16 bits, as in Serialize, so original IDs range from 0 to 65535.
            this.OriginalMessageID = Converter.RetrieveNumber(msgBitArray, ref position, 16);

            this.DateTime = Converter.RetrieveDateTime(msgBitArray, ref position);

            this.Result = Converter.RetrieveBoolean(msgBitArray, ref position);

            // When this flag is false no value follows, and VMSTestResult stays null.
            var hasVMSTest = Converter.RetrieveBoolean(msgBitArray, ref position);

            if (hasVMSTest)
            {
                this.VMSTestResult = Converter.RetrieveBoolean(msgBitArray, ref position);
            }

            // Absent strings stay null; Serialize writes the same false flag for null and empty,
            // so an empty description reads back as null.
            var hasResultDesc = Converter.RetrieveBoolean(msgBitArray, ref position);
            if (hasResultDesc)
            {
                this.ResultDescription = Converter.RetrieveStringWithEmbeddedSize(msgBitArray, ref position, OperabilityTestResponseMessage.DESCRIPTION_STRING_SIZE_BITS, false);
            }

            var hasValCode = Converter.RetrieveBoolean(msgBitArray, ref position);
            if (hasValCode)
            {
                this.ValidationCode = Converter.RetrieveStringWithEmbeddedSize(msgBitArray, ref position, OperabilityTestResponseMessage.VAL_CODE_STRING_SIZE_BITS, false);
            }

            var hasQrCode = Converter.RetrieveBoolean(msgBitArray, ref position);
            if (hasQrCode)
            {
                this.QRCode = Converter.RetrieveStringWithEmbeddedSize(msgBitArray, ref position, OperabilityTestResponseMessage.QR_CODE_STRING_SIZE_BITS, false);
            }
        }

        public int Version { get; set; }
        public int OriginalMessageID { get; set; }
        public bool Result { get; set; }
        public string ResultDescription { get; set; }

        public bool? VMSTestResult { get; set; }

        public DateTime DateTime { get; set; }

        public string ValidationCode { get; set; }
        public string QRCode { get; set; }

        // Serialize
        public BitArray Serialize()
        {
            // The round-trip check runs on every call, so each public serialization also parses
            // and re-encodes the message once.
            return this.Serialize(true);
        }
        /// <summary>
        /// Parses binData with message ID 0, since the ID is not part of the bits, then
        /// re-serializes it; a length or bit mismatch throws, naming the first differing bit index.
        /// </summary>
        private void ValidateSerialization(BitArray binData)
        {
            OperabilityTestResponseMessage rmsg = new OperabilityTestResponseMessage(binData, 0);  // reading the binary data
            // Passing false keeps the nested Serialize from validating again, which would
            // otherwise recurse without end.
            BitArray comparableBinData = rmsg.Serialize(false); // serializing the parsed binary data, without the validation procedure

            if (binData.Length != comparableBinData.Length)
            {
                throw new Exception("Error validating OperabilityTestResponseMessage serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != comparableBinData[i])
                {
                    throw new Exception("Error validating OperabilityTestResponseMessage serialization: diference found on bit " + i.ToString());
                }
            }
        }

        private BitArray Serialize(bool validateData)
        {
            // Example: VMSTestResult null adds a single false flag after this head, while true
            // adds a true flag followed by a true value.
            List<BitArray> messageParts = new List<BitArray>()
            {
                Converter.ConvertNumberToBits(CURRENT_VERSION, CURRENT_VERSION_BITS),
                Converter.ConvertNumberToBits(this.OriginalMessageID, 16),
                Converter.ConvertDateTimeToBits(this.DateTime),
                Converter.ConvertBooleanToBits(this.Result)
            };

            if (this.VMSTestResult.HasValue)
            {
                messageParts.Add(Converter.ConvertBooleanToBits(true));
                messageParts.Add(Converter.ConvertBooleanToBits(this.VMSTestResult.Value));
            }
            else
            {
                messageParts.Add(Converter.ConvertBooleanToBits(false));
            }

            // IsNullOrEmpty sends null and "" down the same path, so both encode as one false
            // flag.
            if (!String.IsNullOrEmpty(this.ResultDescription))
            {
                messageParts.Add(Converter.ConvertBooleanToBits(true));
                messageParts.Add(Converter.ConvertStringWithEmbeddedSizeToBits(this.ResultDescription, OperabilityTestResponseMessage.DESCRIPTION_STRING_SIZE_BITS, false));
            }
            else
            {
                messageParts.Add(Converter.ConvertBooleanToBits(false));
            }

            if (!String.IsNullOrEmpty(this.ValidationCode))
            {
                messageParts.Add(Converter.ConvertBooleanToBits(true));
                messageParts.Add(Converter.ConvertStringWithEmbeddedSizeToBits(this.ValidationCode, OperabilityTestResponseMessage.VAL_CODE_STRING_SIZE_BITS, false));
            }
            else
            {
                messageParts.Add(Converter.ConvertBooleanToBits(false));
            }

            if (!String.IsNullOrEmpty(this.QRCode))
            {
                messageParts.Add(Converter.ConvertBooleanToBits(true));
                messageParts.Add(Converter.ConvertStringWithEmbeddedSizeToBits(this.QRCode, OperabilityTestResponseMessage.QR_CODE_STRING_SIZE_BITS, false));
            }
            else
            {
                messageParts.Add(Converter.ConvertBooleanToBits(false));
            }

            // Joins the parts in list order into one BitArray, the layout the reading constructor
            // expects.
            BitArray binData = Converter.ConstructAllMessageBitArray(messageParts);
            if (validateData)
            {
                this.ValidateSerialization(binData);
            }

            return binData;
        }
    }
}
