/*
 * Extends BlueboxCommLogic so that the first new-message check drains the device inbox: every
 * stored message is fetched, raised as a binary or EGC text event, and deleted. A marker file
 * named temp.bin beside the internal data file records that the drain has happened. Its absence at
 * construction is what makes the next check the first. After the drain, and on every later check,
 * the inherited check runs.
 */
using System;
using System.Collections.Generic;
using System.Text;

using BELNETEC.Communication.Channel;
using System.IO;

namespace BELNETEC.Communication.Logic
{
    public class BlueboxTempSWCommLogic : BlueboxCommLogic
    {
        private bool executingFirstTime;
        private string tempFile;
        public BlueboxTempSWCommLogic(List<ICommunicationChannel> commChannels, ICommunicationChannel binaryChannel,
            ICommunicationChannel telnetChannel, BlueboxCommLogicConfig config, string internalDataFilePath)
            : base(commChannels, binaryChannel, telnetChannel, config, internalDataFilePath)
        {
            FileInfo fileInfo = new FileInfo(internalDataFilePath);
            string dir = fileInfo.DirectoryName;
            // The path is built with a backslash separator, which places the marker in the same
            // directory as internalDataFilePath.
            tempFile = dir + @"\temp.bin";
            executingFirstTime = !File.Exists(tempFile);
        }

        protected override void DoCheckForNewMessages()
        {
            if (executingFirstTime)
            {
                #region reading all messages from inbox and deleting them
                try
                {
                    List<BlueboxCommLogic.BlueboxInboxHeaderMessage> inboxMsgs = GetInboxHeaderMessages();
                    StateDescription = string.Format("Start reading and deleting all Monicap Box inbox messages [{0} messages]...", inboxMsgs.Count);
                    foreach (BlueboxCommLogic.BlueboxInboxHeaderMessage header in inboxMsgs)
                    {
                        try
                        {
                            BlueboxCommLogic.BlueboxInboxMessage msg = GetInboxMessage(header);

                            // Media not listed here raise no event, but they are still deleted
                            // below.
                            switch (msg.MsgMedium)
                            {
                                case BlueboxCommLogic.CommChannel.INMCStoreAndForward:
                                case BlueboxCommLogic.CommChannel.GPRS:
                                case BlueboxCommLogic.CommChannel.SBD:
                                    OnMessageReceivedEvent(this, msg.MsgId, msg.MsgBody);
                                    break;
                                case BlueboxCommLogic.CommChannel.Comm3:
                                    // Comm3 bodies are decoded as ISO-8859-1, one byte per
                                    // character, and raised as EGC text messages.
                                    string egcMsg = Encoding.GetEncoding("iso-8859-1").GetString(msg.MsgBody, 0, msg.MsgBody.Length);
                                    OnEGCMessageReceivedEvent(this, egcMsg);
                                    break;
                            }

                            // Deletion follows the event. A message whose fetch throws is
                            // therefore reported through ExceptionEvent and left in the inbox, and
                            // the loop continues with the next header.
                            DeleteInboxMessage(header.MsgId);
                        }
                        catch (Exception e)
                        {
                            OnExceptionEvent(this, BELNETEC.Communication.Logic.CommLogicState.CheckingNewMessages, e);
                        }
                    }

                    inboxMsgs = GetInboxHeaderMessages();
                    StateDescription = string.Format("Inbox messages read and delete done [remaining messages: {0}]", inboxMsgs.Count);
                }
                catch (Exception e)
                {
                    OnExceptionEvent(this, BELNETEC.Communication.Logic.CommLogicState.CheckingNewMessages, e);
                    StateDescription = "Error rea";
                }
                #endregion
                // The flag and the marker are set even when the drain failed, so the drain is
                // attempted once per marker; removing temp.bin makes a new instance drain again.
                executingFirstTime = false;
                using (FileStream fs = new FileStream(tempFile, FileMode.Create))
                {
                    fs.WriteByte((byte)255);
                }
            }
            base.DoCheckForNewMessages();
        }
    }
}
