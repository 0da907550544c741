/*
 * On the first run in a folder, drains the box inbox before doing the normal check for new
 * messages. A marker file next to the internal data file decides whether the drain runs. While
 * draining, each inbox message is fetched and raised as a received or EGC event, then deleted.
 * Once the drain ends, successfully or not, the flag is cleared and the marker is written, so the
 * drain does not repeat in this process or in later ones. Every call, the first included, then
 * goes on to the base class check.
 */
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Logic.Configurations;
using System;
using System.IO;
using System.Collections.Generic;

namespace GALBEVIK.Communication.Logic
{
    /// <summary>
    /// This class is a closed choisce of a behavior to change temporary the Monicap behavior.
    /// </summary>
    public class BlueboxTempSWCommLogic : BlueboxCommLogic
    {
        /// <summary>
        /// True only when the marker file was absent at construction. It is cleared after the
        /// single drain in DoCheckForNewMessages.
        /// </summary>
        private bool executingFirstTime = false;
        private readonly string tempFile;

        public BlueboxTempSWCommLogic(List<ICommunicationChannel> commChannels, ICommunicationChannel binaryChannel,
            ICommunicationChannel telnetChannel, BlueboxCommLogicConfig config, string internalDataFilePath)
            : base(commChannels, binaryChannel, telnetChannel, config, internalDataFilePath)
        {
            FileInfo internalDataFileInfo = new FileInfo(internalDataFilePath);
            // The marker sits in the same directory as the internal data file. Only its existence
            // is tested; its one-byte content is never read.
            tempFile = Path.Combine(internalDataFileInfo.DirectoryName, "temp.bin");
            // Deleting the marker file makes the next instance drain the inbox again.
            executingFirstTime = !File.Exists(tempFile);
        }

        protected override void DoCheckForNewMessages()
        {
            if (executingFirstTime)
            {
                // read all inbox messages and delete one by one

                try
                {
                    List<BlueboxInboxHeaderMessage> headerMsgs = GetInboxHeaderMessages();

                    StateDescription = string.Format("Start reading and deleting all Monicap Box inbox messages [{0} messages]...", headerMsgs.Count);

                    foreach (BlueboxInboxHeaderMessage headerMsg in headerMsgs)
                    {
                        try
                        {
                            BlueboxInboxMessage msg = GetInboxMessage(headerMsg);

                            // Messages whose medium matches none of these cases raise no event but
                            // are still deleted below.
                            switch (msg.MsgMedium)
                            {
                                case CommChannel.INMCStoreAndForward:
                                case CommChannel.GPRS:
                                case CommChannel.SBD:
                                    OnMessageReceivedEvent(this, msg.MsgId, msg.MsgBody);
                                    break;
                                case CommChannel.Comm3:
                                    // Comm3 bodies are decoded as text with TelnetEncoding and
                                    // reported through the EGC event instead of as binary
                                    // messages.
                                    string ecgMessage = TelnetEncoding.GetString(msg.MsgBody, 0, msg.MsgBody.Length);
                                    OnEGCMessageReceivedEvent(this, ecgMessage);
                                    break;
                            }

                            // Deletion comes after the event is raised. If fetching the message or
                            // a handler throws, the catch skips the delete and the message stays
                            // in the inbox.
                            DeleteInboxMessage(headerMsg.MsgId);
                        }
                        catch (Exception exc)
                        {
                            // A failure on one message is reported and the loop moves on to the
                            // next header.
                            OnExceptionEvent(this, CommLogicState.CheckingNewMessages, exc, CommunicationLogicExceptionReasonEnum.Unknown);
                        }
                    }

                    // The inbox is read again only to report how many messages are left. For
                    // example, with 5 headers and 1 failing message, this shows 1 remaining.
                    headerMsgs = GetInboxHeaderMessages();

                    StateDescription = string.Format("Inbox messages read and delete done [remaining messages: {0}]", headerMsgs.Count);
                }
                catch (Exception exc)
                {
                    // report exception event
                    OnExceptionEvent(this, CommLogicState.CheckingNewMessages, exc, CommunicationLogicExceptionReasonEnum.Unknown);
                    StateDescription = "Error reading inbox header messages.";
                }

                // Reached even after the outer catch, so a failed header read still counts as the
                // one drain attempt.
                executingFirstTime = false;

                // FileMode.Create creates the marker or overwrites an existing one.
                using (FileStream fs = new FileStream(tempFile, FileMode.Create))
                {
                    fs.WriteByte(0xFF);
                }
            }

            // The normal check runs in the same call, right after the drain.
            base.DoCheckForNewMessages();
        }
    }
}
