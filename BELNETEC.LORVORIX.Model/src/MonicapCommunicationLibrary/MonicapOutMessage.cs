/*
 * Holds an outgoing message with its text, binary payload, position, acknowledgement flags and
 * state, plus links to a trip and a parent message. One constructor builds a new message from its
 * bytes, description and date. The other fills every field from a 14-element object array in a
 * fixed column order, turning DBNull into an empty string, zero or null. GetMessageStatePTString
 * gives a Portuguese label for the state.
 */
using System;

namespace MonicapCommunicationLibrary
{
    public class MonicapOutMessage
    {
        public int messageID;
        public string messageText;
        public byte[] messageBin;
        public string messageDescription;
        public bool messageAckRequest;
        public bool messageAckConfirmed;
        public double messageLatitude;
        public double messageLongitude;
        public DateTime messageDate;
        public MessageState messageState;
        public int messageMTMNumber;
        public int messageTripID;
        public int messageFatherMessageID;
        public string messageRelevantArea;

        /// <param name="messageBin">The actual message bytes, excluding the CRC.</param>
        public MonicapOutMessage(byte[] messageBin, string messageDescription, DateTime messageDate)
        {
            // All other fields keep their defaults: ID 0, state the enum's zero value, and both
            // ack flags false.
            this.messageBin = messageBin;
            this.messageDescription = messageDescription;
            this.messageDate = messageDate;
        }

        public MonicapOutMessage(object[] arguments)
        {
            // Each of indices 0 to 13 must hold exactly the cast type, because unboxing needs an
            // exact match; for example, a long at index 0 fails instead of converting.
            try
            {
                this.messageID = (int)arguments[0];
                this.messageText = (string)(arguments[1] == DBNull.Value ? "" : arguments[1]);
                this.messageMTMNumber = (int)arguments[2];
                this.messageState = (MessageState)arguments[3];
                // Description, ID, MTM number, state, ack flags and date have no DBNull check, so
                // DBNull in any of them makes the cast throw.
                this.messageDescription = (string)arguments[4];
                this.messageLatitude = (double)(arguments[5] == DBNull.Value ? 0d : arguments[5]);
                this.messageLongitude = (double)(arguments[6] == DBNull.Value ? 0d : arguments[6]);
                this.messageAckRequest = (bool)arguments[7];
                this.messageAckConfirmed = (bool)arguments[8];
                this.messageDate = (DateTime)arguments[9];
                this.messageBin = (byte[])(arguments[10] == DBNull.Value ? null : arguments[10]);
                this.messageTripID = (int)(arguments[11] == DBNull.Value ? 0 : arguments[11]);
                this.messageRelevantArea = (string)(arguments[12] == DBNull.Value ? "" : arguments[12]);
                this.messageFatherMessageID = (int)(arguments[13] == DBNull.Value ? 0 : arguments[13]);
            }
            catch (Exception e)
            {
                // A failed cast, or an array shorter than 14 elements, is rethrown with the
                // original exception kept as the inner exception.
                throw new Exception("Error Creating MonicapOutMessage, invalid argument(s).", e);
            }
        }

        public string GetMessageStatePTString()
        {
            switch (this.messageState)
            {
                case MessageState.Confirmed: return "Confirmada";
                case MessageState.Issued: return "Em envio";
                case MessageState.NotDelivered: return "Falhou envio";
                case MessageState.NotSent: return "Por enviar";
                // Any state other than the four listed gives an empty string.
                default: return "";
            }
        }
    }
}
