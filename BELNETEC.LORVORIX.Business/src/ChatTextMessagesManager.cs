/*
 * Keeps a stored history of chat text messages and keeps their delivery state in step with events
 * from CommunicationsManager. Initialize subscribes the three handlers once and then sets the flag
 * that each handler checks, so a handler throws if it runs before that. SendChatTextMessage sends
 * the text and stores it as WaitingForConfirmation under the communication ID it gets back. A
 * later response or delivery failure finds the record by that ID, updates its state and raises
 * ChatTextMessageDeliveryStateChanged. Incoming chat messages are stored as received and raise
 * ChatTextMessageReceived, and both sends and receipts are written to the audit log.
 */
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Messages;
using BELNETEC.Utilities;
using System;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace BELNETEC.LORVORIX.Business
{
    public static class ChatTextMessagesManager
    {
        /// <summary>
        /// Set only by a successful Initialize; it guards the handlers and makes repeated
        /// Initialize calls return early.
        /// </summary>
        static bool mInitialized = false;

        /// <summary>
        /// responseMessage is null when the change comes from a delivery failure rather than from a
        /// response.
        /// </summary>
        public delegate void ChatTextMessageDeliveryStateChangedEvent(ChatTextMessage message, ChatResponseMessage responseMessage);
        public static event ChatTextMessageDeliveryStateChangedEvent ChatTextMessageDeliveryStateChanged;

        public delegate void ChatTextMessageReceivedEvent(ChatTextMessage message);
        public static event ChatTextMessageReceivedEvent ChatTextMessageReceived;

        private static ChatTextMessage FindChatTextMessageByMessageID(int messageID)
        {
            // Loads every stored message and returns the first whose communication ID matches, or
            // null if none does. Received messages are stored with ID 0.
            return ChatTextMessageMapper.Instance.LoadAll().Find(delegate(ChatTextMessage x)
            {
                return x.CommMessageID == messageID;
            });
        }

        private static void MonicapCommunication_ResponseMessageReceived(Message msg, int originalMessageID)
        {
            if (!mInitialized)
            {
                throw new Exception("ChatTextMessages Manager not initialized");
            }
            // The exact runtime type is compared, so other response types and any subclass of
            // ChatResponseMessage are ignored.
            if (msg.GetType() != typeof(ChatResponseMessage)) { return; }
            ChatResponseMessage cmsg = (ChatResponseMessage)msg;
            ChatTextMessage ctm = FindChatTextMessageByMessageID(originalMessageID);
            // An unmatched ID is logged and dropped without raising the event.
            if (ctm == null) { Logger.WriteError("ChatTextMessage message response received with unexpected message ID: " + originalMessageID.ToString()); return; }
            // Delivery counts as Confirmed only when there is no error code and no error text; either
            // one alone marks it ConfirmedWithErrors.
            if (cmsg.ErrorCodeEnum == BELNETEC.LORVORIX.Protocol.Model.CCIReportResponseErrorCodeEnum.None && string.IsNullOrEmpty(cmsg.ErrorMessage))
            {
                ctm.DeliveryStateEnum = ChatMessageDeliveryStateEnum.Confirmed;
            }
            else
            {
                ctm.DeliveryStateEnum = ChatMessageDeliveryStateEnum.ConfirmedWithErrors;
            }
            // The update is not wrapped in a try, so a mapper exception reaches the
            // CommunicationsManager code that raised the event.
            ChatTextMessageMapper.Instance.Update(ctm, null);
            if (ChatTextMessageDeliveryStateChanged != null)
            {
                ChatTextMessageDeliveryStateChanged(ctm, cmsg);
            }
        }

        private static void MonicapCommunication_OnCCIMessageReceived(GALBEVIK.LORVORIX.Protocol.Messages.Base.Message msg)
        {
            if (!mInitialized)
            {
                throw new Exception("ChatTextMessages Manager not initialized");
            }
            if (msg.GetType() != typeof(ChatMessage)) { return; }
            ChatMessage cmsg = (ChatMessage)msg;

            ChatTextMessage ctm = new ChatTextMessage();
            ctm.DateTime = DateTime.Now;
            ctm.CommMessageID = 0;
            ctm.Deleted = false;
            // Received messages have already arrived, so they are stored as Confirmed and carry no
            // communication ID.
            ctm.DeliveryStateEnum = ChatMessageDeliveryStateEnum.Confirmed;
            ctm.Direction = ChatMessageDirectionEnum.Received;
            ctm.Text = cmsg.MessageText;

            try
            {
                // A failed insert is only logged, and the received event and the audit entry still
                // follow for the unsaved message.
                ChatTextMessageMapper.Instance.Insert(ctm, null);
            }
            catch (Exception ex) { Logger.WriteError(ex); }
            if (ChatTextMessageReceived != null)
            { 
                ChatTextMessageReceived(ctm);
            }
            // The audit call returns false without storing anything when no user is logged in; its
            // result is not checked here.
            AuditOperationManager.Insert(AuditOperationCode.ChatTextMessage_receive, null);
        }
        
        private static void MonicapCommunication_MessageFailedEvent(OutboxMessage msg, GALBEVIK.Communication.Logic.MessageNotDeliveredReason reason)
        {
            if (!mInitialized)
            {
                throw new Exception("ChatTextMessages Manager not initialized");
            }
            int messageID = msg.MessageID;
            ChatTextMessage ctm = FindChatTextMessageByMessageID(messageID);
            if (ctm == null) { Logger.WriteError("ChatTextMessage message response received with unexpected message ID: " + messageID.ToString()); return; }
            // Any other reason leaves the delivery state unchanged, but the record is still
            // written back and the event is raised with a null response.
            if (reason == GALBEVIK.Communication.Logic.MessageNotDeliveredReason.Timeout)
            {
                ctm.DeliveryStateEnum = ChatMessageDeliveryStateEnum.TimeoutReached;
            }
            else if (reason == GALBEVIK.Communication.Logic.MessageNotDeliveredReason.TransmitionError)
            {
                ctm.DeliveryStateEnum = ChatMessageDeliveryStateEnum.TransmitionErros;
            }
            ChatTextMessageMapper.Instance.Update(ctm, null);
            if (ChatTextMessageDeliveryStateChanged != null)
            {
                ChatTextMessageDeliveryStateChanged(ctm, null);
            }
        }

        public static void Initialize()
        {
            if (mInitialized) { return; }
            try
            {
                //Inscrever eventos CommunicationManager
                CommunicationsManager.Instance.MessageNotDeliveredEvent += new CommunicationsManager.MessageNotDeliveredDelegate(MonicapCommunication_MessageFailedEvent);
                CommunicationsManager.Instance.OnCCIResponseMessageReceived += new CommunicationsManager.CCIResponseMessageReceived(MonicapCommunication_ResponseMessageReceived);
                CommunicationsManager.Instance.OnCCIMessageReceived += new CommunicationsManager.CCIMessageReceived(MonicapCommunication_OnCCIMessageReceived);

                //Carregar mensagens da BD
                ChatTextMessageMapper.Instance.LoadAll();

                // Set last, so if any earlier step throws, the manager stays uninitialized.
                mInitialized = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao inicializar o gestor de mensagens de texto", ex);
            }
        }

        public static void SendChatTextMessage(string messageText)
        {
            ChatTextMessage ctm = new ChatTextMessage();
            ctm.Text = messageText;
            ChatMessage cmsg = new ChatMessage(ctm.Text);
            System.Collections.BitArray ba = cmsg.Serialize();
            string description = "";
            string title = Resources.TextMessage;
            // The message is sent before it is stored, so the ID returned here can be saved with
            // the record and later matched by the response and failure handlers.
            int messageID = CommunicationsManager.Instance.SendMessage(GALBEVIK.LORVORIX.Protocol.Messages.Base.MessageTypeEnum.Chat, "", title, ba, true, description, 0);
            ctm.CommMessageID = messageID;
            ctm.DateTime = DateTime.UtcNow;
            ctm.Direction = ChatMessageDirectionEnum.Sent;
            ctm.DeliveryStateEnum = ChatMessageDeliveryStateEnum.WaitingForConfirmation;
            ChatTextMessageMapper.Instance.Insert(ctm, null);
            AuditOperationManager.Insert(AuditOperationCode.ChatTextMessage_Send, null);
        }
    }
}
