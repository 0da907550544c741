/*
 * Represents an outgoing vessel message: it adds text, description, area, a parent ID and a send
 * state to the base message. Setting MsgSentState raises PropertyChanged, so bound views refresh.
 * MsgSentStateAsString maps the state to localized text, and Confirmed is split by the CCI-only
 * flag. Both constructors start the state at NotSentToCommLogic.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace BELNETEC.LORVORIX.Model.Messages
{
    public class OutboxMessage : VesselMessage, INotifyPropertyChanged
    {
        /// <summary>
        /// Values are explicit. NotSentToCommLogic is -1, so the states from SentToCommLogic to
        /// Confirmed run 0 to 6.
        /// </summary>
        public enum SentMessageState
        {
            NotSentToCommLogic = -1,
            SentToCommLogic = 0,
            CommLogicWaiting = 1,
            CommLogicIssued = 2,
            CommLogicDelivered = 3,
            CommLogicNotDelivered = 4,
            CommLogicNotDeliveredTimeout = 5,
            Confirmed = 6
        }

        /// <summary>
        /// OptionalField lets serialized data that lacks this field still deserialize, with the
        /// flag left false.
        /// </summary>
        [OptionalField(VersionAdded = 1)] private
            bool
            _messageSentConfirmedOnlyInCCI; //Marcada pela BO para indicar que recebeu uma confirmacao de envio feita apenas na CCI (Nao foi confirmada a emissao no Intermediário)

        /// <summary>
        /// This backing property is private, and setting it directly raises no PropertyChanged.
        /// </summary>
        private SentMessageState msgSentState { get; set; }

        public SentMessageState MsgSentState
        {
            get => msgSentState;
            set
            {
                msgSentState = value;
                // With no subscribers nothing is raised. The event fires on every set, even when
                // the value is unchanged. The name passed must stay "MsgSentState" for bindings to
                // match.
                if (PropertyChanged != null)
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("MsgSentState"));
            }
        }

        public string MsgSentStateAsString
        {
            get
            {
                switch (MsgSentState)
                {
                    case SentMessageState.NotSentToCommLogic:
                        return Resources.OutMsgStateNotSentToCommLogic;
                    case SentMessageState.SentToCommLogic:
                        return Resources.OutMsgStateSentToCommLogic;
                    case SentMessageState.CommLogicWaiting:
                        return Resources.OutMsgStateCommLogicWaiting;
                    case SentMessageState.CommLogicIssued:
                        return Resources.OutMsgStateCommLogicIssued;
                    case SentMessageState.CommLogicNotDelivered:
                        return Resources.OutMsgStateCommLogicNotDelivered;
                    case SentMessageState.CommLogicDelivered:
                        return Resources.OutMsgStateCommLogicDelivered;
                    case SentMessageState.Confirmed:
                        // A confirmation marked as CCI-only gets its own text instead of the plain
                        // confirmed one.
                        return MessageSentConfirmedOnlyInCCI
                            ? Resources.OutMsgStateConfirmedOnlyInCCI
                            : Resources.OutMsgStateConfirmed;
                    case SentMessageState.CommLogicNotDeliveredTimeout:
                        return Resources.OutMsgStateNotDeliveredTimeout;
                    // Any number outside the declared states, for example 7 cast to the enum,
                    // shows as "???".
                    default:
                        return "???";
                }
            }
        }


        public long CommChannelMsgID { get; set; }
        public string MsgText { get; set; }
        public string MsgDesc { get; set; }
        public string MsgArea { get; set; }
        public int FatherID { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        public DateTime LastResendDateHour { get; set; }

        /// <summary>
        ///     Obtem ou define a indicacao de que a mensagem apenas foi confirmada a envio na CCI, dando apenas o estado de
        ///     mensagem confirmada se o
        ///     Computador Intermédio nao estiver ligado
        /// </summary>
        public bool MessageSentConfirmedOnlyInCCI
        {
            get => _messageSentConfirmedOnlyInCCI;
            set => _messageSentConfirmedOnlyInCCI = value;
        }

        public OutboxMessage(bool isFromCCIRemoting,
            string clientGUID, int mtmID, int msgComID, MessageTypeEnum messageType,
            BitArray payloadData, bool requestACK, double latitude, double longitude, DateTime dateHour,
            string msgText, string msgDesc, string msgArea, int fatherID)
            : base(isFromCCIRemoting, clientGUID, mtmID, msgComID, messageType, payloadData,
                requestACK, latitude, longitude, dateHour)
        {
            MsgText = msgText;
            MsgDesc = msgDesc;
            MsgArea = msgArea;
            FatherID = fatherID;
            // The state is set through the property, but no handler can be attached yet during
            // construction.
            MsgSentState = SentMessageState.NotSentToCommLogic;
        }

        /// <summary>
        /// Sets only the state, so MsgText, MsgDesc and MsgArea stay null and FatherID stays 0.
        /// </summary>
        public OutboxMessage()
        {
            MsgSentState = SentMessageState.NotSentToCommLogic;
        }
    }
}
