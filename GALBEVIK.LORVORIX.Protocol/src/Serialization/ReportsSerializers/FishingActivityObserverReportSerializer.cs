/*
 * Converts a fishing activity observer report to and from a bit stream. Serialize writes the
 * header, then the relevant area, then the captured, discarded and undersize species lists, and
 * merges the pieces into one BitArray. Deserialize expects the header to have been read already
 * and reads the remaining sections in the same order, advancing a shared bit index. The two
 * methods must keep the same section order and flag values so the bits line up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using BELNETEC.LORVORIX.Protocol.Model;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    public class FishingActivityObserverReportSerializer : ReportSerializer
    {
        /// <summary>
        /// Highest report version this serializer reads; Deserialize rejects headers carrying a
        /// larger version.
        /// </summary>
        public override float CurrentReportVersion
        {
            get { return 14f; }
        }

        public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            if (reportToSerialize == null)
                throw new ArgumentNullException("reportToSerialize");
            FishingActivityObserverReport report = reportToSerialize as FishingActivityObserverReport;
            if (report == null)
                throw new System.ArgumentException("Report type invalid", "reportToSerialize");

            // Each write step appends its own BitArray chunks here; MergeMessageItems joins them
            // in list order.
            List<BitArray> serializedMsgItems = new List<BitArray>();

            WriteHeader(serializedMsgItems, protocolVersion, reportVersion, report);

            WriteRelevantArea(serializedMsgItems, report.RelevantArea, reportVersion);

            // All five flags are false here, and ReadSpecies passes the same values so the species
            // layout matches on read.
            WriteSpecies(serializedMsgItems, report.CapturedSpecies, false, false, false, false, false, reportVersion);
            WriteSpecies(serializedMsgItems, report.DiscardedSpecies, false, false, false, false, false, reportVersion);
            WriteSpecies(serializedMsgItems, report.UndersizeSpecies, false, false, false, false, false, reportVersion);

            return MergeMessageItems(serializedMsgItems);
        }

        /// <summary>
        /// reportWithHeader must already hold the parsed header, with curIndex just past it; each
        /// read moves curIndex forward.
        /// </summary>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            FishingActivityObserverReport report = reportWithHeader as FishingActivityObserverReport;
            if (report == null)
                throw new System.ArgumentNullException("report");
            // For example, a header version of 15 is rejected, while 14 or lower is read using
            // that version's layout.
            if (report.Version > CurrentReportVersion)
                throw new ArgumentException("Unsuported report version: " + report.Version);

            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex, report.Version);

            // Fresh lists replace any existing ones before each ReadSpecies call fills them.
            report.CapturedSpecies = new List<Specie>();
            ReadSpecies(serializedData, report.CapturedSpecies, ref curIndex, false, false, false, false, false, report.Version);
            report.DiscardedSpecies = new List<Specie>();
            ReadSpecies(serializedData, report.DiscardedSpecies, ref curIndex, false, false, false, false, false, report.Version);
            report.UndersizeSpecies = new List<Specie>();
            ReadSpecies(serializedData, report.UndersizeSpecies, ref curIndex, false, false, false, false, false, report.Version);

            return report;
        }
    }
}
