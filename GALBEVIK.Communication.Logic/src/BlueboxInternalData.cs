/*
 * Holds the time of the last inbox check, set to the current local time on construction, and a
 * list of delivery states for sent messages, each keyed by message id together with its send date.
 */
using System;
using System.Collections.Generic;
using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic
{
    public class BlueboxInternalData : AbstractConfig
    {
        public DateTime LastCheckForNewMsgs { get; set; }
        public List<SentMessageState> SentMessagesState { get; set; }

        public BlueboxInternalData()
        {
            LastCheckForNewMsgs = DateTime.Now;
            SentMessagesState = new List<SentMessageState>();
        }
    }

    /// <summary>
    /// One entry per sent message: its id, its last known delivery status and when it was sent.
    /// </summary>
    public class SentMessageState
    {
        public long MsgID { get; set; }
        public MessageDeliveryStatus CurrentState { get; set; }
        public DateTime SentMessageDate { get; set; }
    }
}
