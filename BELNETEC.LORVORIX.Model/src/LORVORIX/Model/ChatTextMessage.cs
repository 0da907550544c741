using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// A text message exchanged with the control centre, kept with its direction, delivery state
    /// and the ID it had in the communications service.
    /// </summary>
    public class ChatTextMessage : DomainObject
    {
        #region Propriedades

        #region Text

        private string mText;
        /// <summary>
        /// Texto da mensagem
        /// </summary>
        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        #endregion Text

        #region DateTime

        private DateTime mDateTime;
        /// <summary>
        /// Data e hora em que a mensagem foi criada
        /// </summary>
        public DateTime DateTime
        {
            get { return mDateTime; }
            set { mDateTime = value; }
        }
        
        #endregion DateTime

        #region Direction

        private ChatMessageDirectionEnum mDirection;
        /// <summary>
        /// Direcção da mensagem (enviada ou recebida)
        /// </summary>
        public ChatMessageDirectionEnum Direction
        {
            get { return mDirection; }
            set { mDirection = value; }
        }

        #endregion Direction

        #region DeliveryStateEnum

        private ChatMessageDeliveryStateEnum mDeliveryStateEnum;
        /// <summary>
        /// Estado da entrega da mensagem
        /// </summary>
        public ChatMessageDeliveryStateEnum DeliveryStateEnum
        {
            get { return mDeliveryStateEnum; }
            set { mDeliveryStateEnum = value; }
        }
        
        #endregion DeliveryStateEnum

        #region CommMessageID

        private int mCommMessageID;
        /// <summary>
        /// ID da mensagem no serviço de comunicações do LORVORIX
        /// </summary>
        public int CommMessageID
        {
            get { return mCommMessageID; }
            set { mCommMessageID = value; }
        }
        
        #endregion CommMessageID

        #region Deleted

        private bool mDeleted;
        /// <summary>
        /// Indica se a mensagem foi apagada
        /// </summary>
        public bool Deleted
        {
            get { return mDeleted; }
            set { mDeleted = value; }
        }
        /// <summary>
        /// Indica se a mensagem foi apagada em formato de Sim ou vazio (Para ser usado em fichas)
        /// </summary>
        public string DeletedAsString
        {
            get
            {
                // Returns "Sim" or an empty string rather than "Não", so lists only mark the
                // deleted rows.
                if (mDeleted)
                    return "Sim";
                else
                    return String.Empty;
            }
        }

        #endregion Deleted

        #region DirectionAsString

        /// <summary>
        /// Direcção da mensagem (enviada ou recebida) no formato de texto
        /// </summary>
        public string DirectionAsString
        {
            get
            {
                // Any value other than Sent is shown as received.
                if (mDirection == ChatMessageDirectionEnum.Sent)
                    return "Enviada";
                else
                    return "Recebida";
            }
        }
        
        #endregion DirectionAsString

        #region DeliveryStateAsString

        /// <summary>
        /// Estado da entrega da mensagem no formato de texto
        /// </summary>
        public string DeliveryStateAsString
        {
            get
            {
                // Received messages always show as confirmed, whatever their stored delivery
                // state, since only sent messages wait for an acknowledgement.
                if (mDirection == ChatMessageDirectionEnum.Received)
                    return "Confirmada"; 
                else if (mDeliveryStateEnum == ChatMessageDeliveryStateEnum.Confirmed)
                    return "Confirmada";
                else if (mDeliveryStateEnum == ChatMessageDeliveryStateEnum.ConfirmedWithErrors || mDeliveryStateEnum == ChatMessageDeliveryStateEnum.TransmitionErros)
                    return "Falhou (ocorreu um erro)";
                else if (mDeliveryStateEnum == ChatMessageDeliveryStateEnum.TimeoutReached)
                    return "Falhou (confirmação não recebida)";
                else
                    return "A aguardar confirmação";
            }
        }         
        #endregion DeliveryStateAsString

        #endregion Propriedades
    }
}
