using System;
using System.Collections;

using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.ExternalApps;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    /// <summary>
    /// CCI external app message base Class
    /// </summary>
    public class CCIExternalAppMessage : Message
    {
        #region Members

        /// <summary>
        /// ID of the app
        /// </summary>
        private int mAppID;
        public int AppID
        {
            get { return mAppID; }
            set { mAppID = value; }
        }

        private BitArray mPayloadData;
        public BitArray PayloadData
        {
            get { return mPayloadData; }
            set { mPayloadData = value; }
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appID"></param>
        /// <param name="payloadData"></param>
        public CCIExternalAppMessage(int appID, BitArray payloadData)
        {
            mPayloadData = payloadData;
            mAppID = appID;
        }

        public CCIExternalAppMessage()
        {

        }

        /// <summary>
        /// Returns the updated list of data
        /// </summary>
        /// <param name="messageItems"></param>
        protected ArrayList AddMessageHeaderElements(ArrayList messageItems)
        {
            // The app ID takes 3 bits, so only values 0 to 7 survive the round trip.
            messageItems.Add(Converter.ConvertNumberToBits(mAppID, 3));

            return messageItems;
        }

        /// <summary>
        /// Serializes all message data into a byte array.
        /// </summary>
        public byte[] Serialize()
        {
            ArrayList messageItems = new ArrayList();

            messageItems = AddMessageHeaderElements(messageItems);

            messageItems.Add(mPayloadData);

            return AddExternalTag(messageItems);
        }

        public bool Deserialize(byte[] messageData)
        {
            int msgPointer = 0;
            BitArray messageDataBits = new BitArray(messageData);

            // The first two bits must decode to the X0 app protocol name. Any other value makes
            // the method return false without throwing.
            string appProtocol = Converter.RetrieveString(messageDataBits, msgPointer, 2);
            msgPointer += 2;

            if (appProtocol != ExternalAppProtocolVersion.X0.ToString())
            {
                return false;
            }

            // compute size of message payload ( excluding the protocol and any pad bytes appended at the end )
            byte[] encryptedMessage = new byte[messageData.Length - 4];
            Array.Copy(messageData, 4, encryptedMessage, 0, messageData.Length - 4);

            //Decrypt Message 
            byte[] messageDataAux = CheckMessageHash(DecryptMessage(encryptedMessage, "ENCRYPTION_KEY_PLACEHOLDER"));

            // A null result from decryption or the hash check, or an empty result, is reported by
            // throwing, unlike the protocol mismatch, which returns false.
            if (messageDataAux == null)
            {
                throw new Exception("Invalid data message received");
            }

            messageDataBits = new BitArray(messageDataAux);

            //Message cant be empty!
            if (messageDataBits.Count == 0)
            {
                throw new Exception("Invalid data message received");
            }

            //ID of the app
            msgPointer = 0;
            mAppID = Converter.RetrieveNumber(messageDataBits, ref msgPointer, 3);

            // Trailing bits that do not fill a whole byte are dropped. For example, 67 bits leaves
            // 64 after the 3-bit ID, so all 64 are kept; 70 bits leaves 67, so 3 are dropped and
            // 64 are kept.
            int payloadBits = messageDataBits.Length - msgPointer;

            int extraBits = payloadBits % 8;

            payloadBits -= extraBits;

            mPayloadData = new BitArray(payloadBits);

            for (int i = msgPointer; i < messageDataBits.Length - extraBits; i++)
            {
                mPayloadData[i - msgPointer] = messageDataBits[i];
            }

            return true;
        }
    }
}
