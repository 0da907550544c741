/*
 * Holds the report destination entities of a communication test message and converts between that
 * list and a bit array using ReportSerializer for the entities and Converter for assembly.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Collections;

namespace BELNETEC.LORVORIX.Protocol
{
    public class CommunicationTestMessage
    {
        private List<ReportDestinationEntity> mReportDestinationEntities;
        public List<ReportDestinationEntity> ReportDestinationEntities
        {
            get { return mReportDestinationEntities; }
            set { mReportDestinationEntities = value; }
        }


        public CommunicationTestMessage(List<ReportDestinationEntity> reportDestinationEntities)
        {
            this.mReportDestinationEntities = reportDestinationEntities;
        }

        /// <summary>
        /// Decoding starts at bit 0 of the payload, and the local position is discarded afterwards,
        /// so any bits after the entity list are ignored.
        /// </summary>
        public CommunicationTestMessage(BitArray _payload)
        {
            int pos=0;
            this.mReportDestinationEntities = ReportSerializer.ReadDestinationEntities(_payload, ref pos);
        }

        public BitArray Serialize()
        {
            // The entity writer appends its bit chunks to this list, which Converter then combines
            // into the single array returned.
            List<BitArray> messageBitsList = new List<BitArray>();
            ReportSerializer.WriteDestinationEntities(messageBitsList, this.mReportDestinationEntities);
            BitArray messageBits = Converter.ConstructAllMessageBitArray(messageBitsList);
            return messageBits;
        }
    }

}
