/*
 * Builds and parses a vessel message: a header of MTM_ID, type, message ID, acknowledgement flag,
 * date-time, latitude, longitude and, from E1, a CCI-remoting flag with an optional client GUID,
 * followed by a free payload. Serialize builds the header, appends the payload and frames it
 * through the base class with a CRC16, TripleDES encryption, a 2-byte size and a two-character
 * version tag. The byte-array constructor reverses the decryption and CRC check and parses the
 * header for the given protocol version. Only E3 uses a 32-bit MTM_ID; every other version uses 12
 * bits.
 */
using System;
using System.Collections;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using System.Runtime.Serialization;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    [Serializable]
    public class VesselMessage : Message
    {
        // numero de bits do atributo MTM_ID
        private const int MTM_ID_BIT_LENGHT = 12;

        /// <summary>
        /// Applied only when the version is exactly E3, for both reading and writing; E4 uses 12
        /// bits like the others.
        /// </summary>
        private const int MTM_ID_BIT_LENGHT_VE3 = 32;

        /// <summary>
        /// Size-prefix width for ClientGUID; 7 bits give 0 to 127.
        /// </summary>
        private const int GUID_SIZE_BITS = 7;

        // atributos da mensagem
        private int mMTM_ID;

        /// <summary>
        /// Neither the bit reader nor Serialize touches it; it is set only through the property or
        /// object serialization.
        /// </summary>
        private int mtripID;

        private BitArray mPayloadData;
        private bool mRequestACK;
        private double mLatitude;
        private double mLongitude;
        private MessageTypeEnum mMessageType;
        private DateTime mDateHour;

        // any change to this class must be carefully prepared!!! That's why the class is annotated with the Serializable elements.
        // do not change these attributes without controlling the release protocol.

        // protocol 23
        [OptionalField(VersionAdded = 2)]
        private bool mtmIdIsResourceId;

        public int MTM_ID
        {
            get { return mMTM_ID; }
            set { mMTM_ID = value; }
        }

        public int TripID
        {
            get { return mtripID; }
            set { mtripID = value; }
        }

        public BitArray PayloadData
        {
            get { return mPayloadData; }
            set { mPayloadData = value; }
        }

        public bool RequestACK
        {
            get { return mRequestACK; }
            set { mRequestACK = value; }
        }

        public double Latitude
        {
            get
            {
                return mLatitude;
            }
            set
            {
                mLatitude = value;
            }
        }

        public double Longitude
        {
            get
            {
                return mLongitude;
            }
            set
            {
                mLongitude = value;
            }
        }

        public MessageTypeEnum MessageType
        {
            get { return mMessageType; }
            set { mMessageType = value; }
        }


        public DateTime DateHour
        {
            get { return mDateHour; }
            set { mDateHour = value; }
        }


        /// <summary>
        /// Serialize writes this as a flag in every header, but the reader takes it only from E1
        /// on.
        /// </summary>
        public bool IsFromCCIRemoting { get; set; }

        /// <summary>
        /// Encoded only when IsFromCCIRemoting is true; the reader sets it to an empty string when
        /// the flag is false and leaves it null at E0.
        /// </summary>
        public string ClientGUID { get; set; }

        /// <summary>
        /// msgComID becomes the base MessageID, which is sent as the 16-bit message ID field.
        /// </summary>
        public VesselMessage(bool isFromCCIRemoting,
            string clientGUID,
            int mtmID, 
            int msgComID, 
            MessageTypeEnum messageType, 
            BitArray payloadData, 
            bool requestACK, 
            double latitude, 
            double longitude, 
            DateTime dateHour)
        {
            this.IsFromCCIRemoting = isFromCCIRemoting;
            this.ClientGUID = clientGUID;

            this.mMTM_ID = mtmID;
            this.mMessageID = msgComID;
            this.mPayloadData = payloadData;
            this.mRequestACK = requestACK;
            this.mLatitude = latitude;
            this.mLongitude = longitude;
            this.mMessageType = messageType;
            this.mDateHour = dateHour;
        }

        public VesselMessage(byte[] messageData, LORVORIXProtocolVersion protocolVersion)
        {
            byte[] decryptedBytes = null;
            try
            {
                // A CRC mismatch makes CheckMessageHash return null, and the constructor returns
                // with every field at its default; exceptions from decryption propagate unchanged.
                decryptedBytes = CheckMessageHash(DecryptMessage(messageData, "<TRIPLE_DES_PASSWORD>"));
                if (decryptedBytes == null)
                {
                    return;
                }
            }
            catch
            {
                throw;
            }

            BitArray msgBitArray = new BitArray(decryptedBytes);

            if (msgBitArray.Count == 0)
            {
                return;
            }

            int position = 0;

            // This is an exact comparison: E0, E1, E2 and E4 read a 12-bit MTM_ID (0 to 4095), and
            // only E3 reads 32 bits.
            if (protocolVersion == LORVORIXProtocolVersion.E3)
            {
                this.mMTM_ID = Converter.RetrieveNumber(msgBitArray, ref position, MTM_ID_BIT_LENGHT_VE3);
            }
            else
            { 
                this.mMTM_ID = Converter.RetrieveNumber(msgBitArray, ref position, MTM_ID_BIT_LENGHT);
            }
            
            this.mMessageType = (MessageTypeEnum)Converter.RetrieveNumber(msgBitArray, ref position, MSG_TYPE_BIT_LENGHT);

            this.mMessageID = Converter.RetrieveNumber(msgBitArray, ref position, MESSAGE_ID_BIT_LENGHT);

            // Any nonzero 1-bit value means an acknowledgement is requested.
            this.mRequestACK = Converter.RetrieveNumber(msgBitArray, ref position, 1) == 0 ? false : true;

            this.mDateHour = Converter.RetrieveDateTime(msgBitArray, ref position);

            this.mLatitude = Converter.RetrieveLatitudeFromBits(msgBitArray, ref position);

            this.mLongitude = Converter.RetrieveLongitudeFromBits(msgBitArray, ref position);


            // E0 has no CCI section, so IsFromCCIRemoting stays false and ClientGUID stays null.
            if (protocolVersion >= LORVORIXProtocolVersion.E1)
            {
                this.IsFromCCIRemoting = Converter.RetrieveBoolean(msgBitArray, ref position);
                if (IsFromCCIRemoting)
                {
                    this.ClientGUID = Converter.RetrieveStringWithEmbeddedSize(msgBitArray, ref position, GUID_SIZE_BITS, false);
                }
                else
                { 
                    this.ClientGUID = "";
                }
            }

            // Everything after the header is the payload, with no trimming to whole bytes.
            // Example: 96 decrypted bits with the header ending at 70 give a 26-bit payload.
            this.mPayloadData = new BitArray(msgBitArray.Length - position);
            for (int i = position; i < msgBitArray.Length; i++)
            {
                this.mPayloadData[i-position] = msgBitArray[i];
            }            
        }

        public VesselMessage()
        {
        }

        /// <summary>
        /// The order here must match the reading constructor; Serialize relies on MTM_ID being
        /// element 0 when it swaps the width for E3.
        /// </summary>
        protected ArrayList AddMessageHeaderElements(ArrayList messageItems)
        {
            messageItems.Add(Converter.ConvertNumberToBits(this.mMTM_ID, MTM_ID_BIT_LENGHT));            
            messageItems.Add(Converter.ConvertNumberToBits((int)this.mMessageType, MSG_TYPE_BIT_LENGHT));
            messageItems.Add(Converter.ConvertNumberToBits(this.mMessageID, MESSAGE_ID_BIT_LENGHT));
            if (mRequestACK == true)
            {
                messageItems.Add(new BitArray(1, true));
            }
            else
            {
                messageItems.Add(new BitArray(1, false));
            }

            messageItems.Add(Converter.ConvertDateTimeToBits(mDateHour));
            messageItems.Add(Converter.ConvertLatitudeToBits(this.mLatitude));
            messageItems.Add(Converter.ConvertLongitudeToBits(this.mLongitude));
            
            // The CCI flag is written whatever the protocol version, matching readers of E1 and
            // later.
            messageItems.Add(Converter.ConvertBooleanToBits(this.IsFromCCIRemoting));
            if (this.IsFromCCIRemoting == true)
            {
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(this.ClientGUID, GUID_SIZE_BITS, false));
            }

            return messageItems;
        }

        /// <summary>
        /// Retro compatibility with previous protocol version 
        /// </summary>
        /// <param name="protocolVersion">Protocol version written in the message tag</param>
        public byte[] Serialize(LORVORIXProtocolVersion protocolVersion = LORVORIXProtocolVersion.E2)
        {
            ArrayList messageItems = new ArrayList();
            messageItems = this.AddMessageHeaderElements(messageItems);
            // For E3 the 12-bit MTM_ID built above is replaced at index 0 by a 32-bit one; other
            // versions keep 12 bits.
            if (protocolVersion == LORVORIXProtocolVersion.E3)
            {
                messageItems[0] = Converter.ConvertNumberToBits(this.mMTM_ID, MTM_ID_BIT_LENGHT_VE3);
            }

            // The payload is appended last because the reader takes every remaining bit as
            // payload; AddLORVORIXTag writes the first two characters of the version name as the
            // tag, E2 by default.
            messageItems.Add(this.mPayloadData);

            //append LORVORIX CR Tag
            return AddLORVORIXTag(messageItems, protocolVersion);

        }
    }
}
