using System.Collections;
using System;

namespace BELNETEC.LORVORIX.Protocol
{
    /// <summary>
    /// A message exchanged with an MTM: a fixed header (MTM ID, type, ID, ACK flag, time, position,
    /// origin) followed by a type-specific payload.
    /// </summary>
    public class VesselMessage : Message
    {
        /// <summary>
        /// Number of bits used to write the MTM ID
        /// </summary>
        private const int MTM_ID_BIT_LENGHT = 12;

        /// <summary>
        /// Length of the GUID in the message (in bits)
        /// </summary>
        private const int GUID_SIZE_BITS = 7;

        /// <summary>
        /// Key used to decrypt the received messages
        /// </summary>
        private const string MESSAGE_DECRYPTION_KEY = "DECRYPTION_KEY_PLACEHOLDER";

        #region Private Attributes

        private int mMTM_ID;

        private int mtripID;

        private BitArray mPayloadData;

        private bool mRequestACK;

        private double mLatitude;

        private double mLongitude;

        private MessageTypeEnum mMessageType;

        private DateTime mDateHour;

        #endregion

        #region Public Attributes

        public int MTM_ID
        {
            get
            {
                return mMTM_ID;
            }
            set
            {
                mMTM_ID = value;
            }
        }

        public int TripID
        {
            get
            {
                return mtripID;
            }
            set
            {
                mtripID = value;

            }
        }


        public BitArray PayloadData
        {
            get
            {
                return mPayloadData;
            }
            set
            {
                mPayloadData = value;
            }
        }

        public bool RequestACK
        {
            get
            {
                return mRequestACK;
            }
            set
            {
                mRequestACK = value;
            }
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
            get
            {
                return mMessageType;
            }
            set
            {
                mMessageType = value;
            }
        }

        public DateTime DateHour
        {
            get
            {
                return mDateHour;
            }
            set
            {
                mDateHour = value;
            }
        }

        /// <summary>
        /// Tells if the message is comming from the cci remoting
        /// </summary>
        public bool IsFromCCIRemoting { get; set; }

        /// <summary>
        /// Client ID
        /// </summary>
        public String ClientGUID { get; set;}


        #endregion

        /// <summary>
        /// Initializes the class with the receive values
        /// </summary>
        public VesselMessage(bool isFromCCIRemoting, string clientGUID, int mtmID, 
            int msgComID, MessageTypeEnum messageType,
            BitArray payloadData,
             bool requestACK, double latitude,
             double longitude, DateTime dateHour)
        {
            IsFromCCIRemoting = isFromCCIRemoting;
            ClientGUID = clientGUID;

            mMTM_ID = mtmID;
            mMessageID = msgComID;
            mPayloadData = payloadData;
            mRequestACK = requestACK;
            mLatitude = latitude;
            mLongitude = longitude;
            mMessageType = messageType;
            mDateHour = dateHour;
        }

        /// <summary>
        /// Build the message from the data received in the buffer
        /// </summary>
        /// <param name="messageData">Data received in the buffer</param>
        public VesselMessage(byte[] messageData, LORVORIXProtocolVersion protocolVersion)
        {
            //Decrypt the message
            byte[] decryptedData = null;
            byte[] hashContent = null;
            try
            {
                // Decryption must come before the hash check, since the hash is verified over the
                // decrypted bytes.
                decryptedData = DecryptMessage(messageData, MESSAGE_DECRYPTION_KEY);

                //Verify data integrity
                hashContent = CheckMessageHash(decryptedData);

                // A failed hash check leaves the object with default fields and a null PayloadData
                // rather than throwing, so callers must check for that case.
                if (hashContent == null)
                {
                    return;
                }
            }
            catch
            {
                // Decryption and hash errors go to the caller unchanged.
                throw;
            }
            //Initialize the BitArray with the data received after removing the hash
            BitArray messageBits = new BitArray(hashContent);

            // An empty body also leaves every field at its default value.
            if (messageBits.Count == 0)
            {
                return;
            }

            //Index of the bit array with the information to convert
            Int32 pos = 0;

            //Retrieve the MTM ID from the first 12 bits of the BitArray
            mMTM_ID = Converter.RetrieveNumber(messageBits, ref pos, MTM_ID_BIT_LENGHT);

            //Retrieve the Message Type from the next 8 bits
            mMessageType = (MessageTypeEnum)Converter.RetrieveNumber(messageBits, ref pos, 8);

            //Retrieve the Message ID from the next 16 bits
            mMessageID = Converter.RetrieveNumber(messageBits, ref pos, 16);

            //Retrieve the RequestACK bit value
            mRequestACK = Converter.RetrieveNumber(messageBits, ref pos, 1) == 0 ? false : true;

            //Retrieve the Date+Hour from the next bits
            mDateHour = Converter.RetrieveDateTime(messageBits, ref pos);

            //Retrieve the Latitude value from the next bits
            mLatitude = Converter.RetrieveLatitudeFromBits(messageBits, ref pos);

            //Retrieve the Longitude value from the next bits
            mLongitude = Converter.RetrieveLongitudeFromBits(messageBits, ref pos);

            // Messages from E0 terminals carry no origin flag or client GUID, so those fields keep
            // their defaults and the payload starts straight after the longitude.
            if (protocolVersion >= LORVORIXProtocolVersion.E1)
            {
                IsFromCCIRemoting = Converter.RetrieveBoolean(messageBits, ref pos);
                if (IsFromCCIRemoting)
                {
                    // The string carries its own length in a 7-bit prefix, so it can be at most
                    // 127 characters long.
                    ClientGUID = Converter.RetrieveStringWithEmbeddedSize(messageBits, ref pos, GUID_SIZE_BITS, false);
                }
                else
                {
                    // When the origin flag is not set, the GUID becomes an empty string rather
                    // than null, so readers can use it without a null check.
                    ClientGUID = "";
                }
            }

            //Create teh new payload BitArray from the messages' BitArray from the next bit until the last one
            mPayloadData = new BitArray(messageBits.Length - pos);
            // Everything after the header is the payload, so pos must end exactly at the header's
            // last bit. Any change to the header layout above moves where the payload starts.
            for (int i = pos; i < messageBits.Length; i++)
            {
                mPayloadData[i - pos] = messageBits[i];
            }

        }

        public VesselMessage()
        {
        }

        /// <summary>
        /// Writes the header fields in the same order and bit widths that the parsing constructor
        /// reads them. Both must change together. The origin flag is always written, so the output
        /// follows the E1-and-later layout whatever protocol version the peer uses.
        /// </summary>
        protected ArrayList AddMessageHeaderElements(ArrayList messageItems)
        {
            // Concatenate the message header to the message content 
            messageItems.Add(Converter.ConvertNumberToBits(mMTM_ID, MTM_ID_BIT_LENGHT));
            messageItems.Add(Converter.ConvertNumberToBits((int)mMessageType, 8));
            messageItems.Add(Converter.ConvertNumberToBits(mMessageID, 16));
            // The ACK flag takes exactly one bit: 1 asks for an acknowledgement.
            if (mRequestACK)
            {
                messageItems.Add(new BitArray(1, true));
            }
            else
            {
                messageItems.Add(new BitArray(1, false));
            }

            messageItems.Add(Converter.ConvertDateTimeToBits(mDateHour));
            messageItems.Add(Converter.ConvertLatitudeToBits(mLatitude));
            messageItems.Add(Converter.ConvertLongitudeToBits(mLongitude));

            messageItems.Add(Converter.ConvertBooleanToBits(IsFromCCIRemoting));
            if (IsFromCCIRemoting)
            {
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(ClientGUID, GUID_SIZE_BITS, false, false));
            }

            return messageItems;

        }
        /// <summary>
        /// Serialize the vessel message into the message format
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            ArrayList messageItems = new ArrayList();

            messageItems = AddMessageHeaderElements(messageItems);

            //Concatenate the Message Content
            messageItems.Add(this.mPayloadData);

            // The payload must be set before this runs, because it is appended after the header as
            // it stands.
            return AddLORVORIXTag(messageItems);
        }
    }
}
