/*
 * Carries a vessel's data for an external application: a 12-bit MTM_ID, a 3-bit AppID and a
 * payload. Serialize passes the header and payload to the base class's external tag path. That
 * path prepends a CRC16, TripleDES-encrypts the result, then prepends a 2-byte size and the ASCII
 * tag X0. The byte-array constructor hands its bytes straight to decryption and the CRC check
 * without stripping a tag or size, then parses the same header.
 */
using System;
using System.Collections;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.ExternalApps;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    // Mensagem para envio de dados para os servidores das aplicações externas
    public class VesselExternalAppMessage : Message
    {
        // número de bits do atributo MTM_ID
        private const int MTM_ID_BIT_LENGHT = 12;

        // atributos da mensagem
        private int mMTM_ID;
        /// <summary>
        /// Written and read with the base class's 3-bit width, so 0 to 7.
        /// </summary>
        private int mAppID;
        private BitArray mPayloadData;

        public int MTM_ID
        {
            get { return mMTM_ID; }
            set { mMTM_ID = value; }
        }

        public int AppID
        {
            get { return mAppID; }
            set { mAppID = value; }
        }

        public BitArray PayloadData
        {
            get { return mPayloadData; }
            set { mPayloadData = value; }
        }       

        public VesselExternalAppMessage(int mtmID, int appID, BitArray payloadData)
        {
            mMTM_ID = mtmID;
            mAppID = appID;
            mPayloadData = payloadData;
        }

        public VesselExternalAppMessage(byte[] messageData, ExternalAppProtocolVersion protocolVersion)
        {
            byte[] decryptedBytes = null;
            try
            {
                // On a CRC mismatch CheckMessageHash returns null, and the constructor returns
                // with every field at its default and PayloadData null.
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

            this.mMTM_ID = Converter.RetrieveNumber(msgBitArray, ref position, MTM_ID_BIT_LENGHT);
            
            this.mAppID = Converter.RetrieveNumber(msgBitArray, ref position, EXTERNAL_APP_ID_LENGHT);
            
            int payloadDataLength = msgBitArray.Length - position;
            // The payload is cut to whole bytes. Example: 10 decrypted bytes give 80 bits; after
            // the 15 header bits 65 remain, the reminder is 1, so the payload is 64 bits and the
            // last bit is dropped.
            int reminder = payloadDataLength % 8;
            payloadDataLength = payloadDataLength - reminder;
            this.mPayloadData = new BitArray(payloadDataLength);
            
            for (int i = position; i < msgBitArray.Length - reminder; i++)
            {
                this.mPayloadData[i-position] = msgBitArray[i];
            }            
        }

        public VesselExternalAppMessage()
        {
        }

        protected ArrayList AddMessageHeaderElements(ArrayList messageItems)
        {
            // MTM_ID first, then AppID, the order in which the byte-array constructor reads them.
            messageItems.Add(Converter.ConvertNumberToBits(this.mMTM_ID, MTM_ID_BIT_LENGHT));
            messageItems.Add(Converter.ConvertNumberToBits(this.mAppID, EXTERNAL_APP_ID_LENGHT));
            return messageItems;
        }

        public byte[] Serialize()
        {
            ArrayList messageItems = new ArrayList();

            messageItems = AddMessageHeaderElements(messageItems);

            // The payload goes last and is not padded here; the reader drops any trailing bits
            // that do not fill a byte.
            messageItems.Add(this.mPayloadData);

            //append LORVORIX CR Tag
            return AddExternalTag(messageItems);
        }
    }
}
