/*
 * Holds the body of a communication test sent by a device, which is only a list of destination
 * entities encoded and decoded by ReportSerializer. Unlike the response messages it does not
 * derive from Message, so it carries no message ID. The BitArray constructor reads from bit 0, so
 * its payload must already have any header removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using GALBEVIK.LORVORIX.Protocol.Serialization;
using GALBEVIK.LORVORIX.Protocol.Utilities;

using BELNETEC.LORVORIX.Protocol.Model;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    public class CommunicationTestMessage
    {
        #region ReportMessage Members
        private List<ReportDestinationEntity> mReportDestinationEntities;
        public List<ReportDestinationEntity> ReportDestinationEntities
        {
            get { return mReportDestinationEntities; }
            set { mReportDestinationEntities = value; }
        }
        #endregion

        /// <summary>
        /// Call this constructor with reportDestinationEntityList null
        /// to perform a communication test without user involved
        /// </summary>
        /// <param name="reportDestinationEntities"></param>
        public CommunicationTestMessage(List<ReportDestinationEntity> reportDestinationEntities)
        {
            mReportDestinationEntities = reportDestinationEntities;
        }

        public CommunicationTestMessage(BitArray _payload)
        {
            int msgPointer = 0;

            // The entity list is the whole body; the final pointer position is not checked against
            // the payload length.
            mReportDestinationEntities = ReportSerializer.ReadDestinationEntities(_payload, ref msgPointer);
        }

        public BitArray Serialize()
        {
            List<BitArray> messageItems = new List<BitArray>();

            //Entities
            ReportSerializer.WriteDestinationEntities(messageItems, mReportDestinationEntities);

            return Converter.ConstructAllMessageBitArray(messageItems);
        }
    }
}
