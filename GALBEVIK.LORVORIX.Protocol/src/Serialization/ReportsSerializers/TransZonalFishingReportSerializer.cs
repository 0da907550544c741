using System;
using System.Collections;
using System.Collections.Generic;

using BELNETEC.LORVORIX.Protocol.Model;

using GALBEVIK.LORVORIX.Protocol.Serialization;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    /// <summary>
    /// Serializes a trans-zonal fishing report as a header followed by an embedded catch-on-entry
    /// report and an embedded catch-on-exit report, each carrying its own version.
    /// </summary>
    public class TransZonalFishingReportSerializer : ReportSerializer
    {

        public override float CurrentReportVersion
        {
            get
            {
                // Deserialize rejects any report whose header version is above this value.
                return 14.0F;
            }
        }

        #region ReportSerializer Members
        /// <summary>
        /// Serializes the specified report.
        /// </summary>
        public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            if (reportToSerialize == null)
            {
                throw new ArgumentNullException("reportToSerialize");
            }
            TransZonalFishingReport reportToSerializeAsANotification = reportToSerialize as TransZonalFishingReport;
            if (reportToSerializeAsANotification == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }
            List<BitArray> messageItems = new List<BitArray>();
            WriteHeader(messageItems, protocolVersion, reportVersion, reportToSerializeAsANotification);
            // Before E4 each embedded version takes 4 bits and only the integer part of
            // reportVersion is written. From E4 on, each takes a 5-bit version plus a 2-bit sub
            // version.
            if (protocolVersion < LORVORIXProtocolVersion.E4)
            {
                //catch on entry embedded version
                messageItems.Add(Converter.ConvertNumberToBits((int)reportVersion, 4));

                //catch on exit embedded version
                messageItems.Add(Converter.ConvertNumberToBits((int)reportVersion, 4));
            }
            else
            {
                int version;
                int subVersion;

                GetVersionAndSubVersion(reportVersion, out version, out subVersion);
                //catch on entry embedded version
                messageItems.Add(Converter.ConvertNumberToBits(version, 5));// Version have five bits bew index with 30 and above
                //catch on entry embedded sub version
                messageItems.Add(Converter.ConvertNumberToBits(subVersion, 2));

                //catch on exit embedded version
                messageItems.Add(Converter.ConvertNumberToBits(version, 5));// Version have five bits bew index with 30 and above
                //catch on exit embedded sub version
                messageItems.Add(Converter.ConvertNumberToBits(subVersion, 2));
            }
            //Catch on Entry


            reportToSerializeAsANotification.CatchOnEntryReport.ReportDestinationEntities = reportToSerializeAsANotification.ReportDestinationEntities;
            // The entry and exit sub-reports share the parent's destination entities, so they are
            // copied in before each one is written. The entry data must be written before the exit
            // data because Deserialize reads them in that order.
            CatchOnEntryReportSerializer.SerializeCatchOnEntryReportData(messageItems, reportToSerializeAsANotification.CatchOnEntryReport, reportVersion);
            //Catch on Exit

            reportToSerializeAsANotification.CatchOnExitReport.ReportDestinationEntities = reportToSerializeAsANotification.ReportDestinationEntities;

            CatchOnExitReportSerializer.SerializeCatchOnExitReportData(messageItems, reportToSerializeAsANotification.CatchOnExitReport, reportVersion);
            return MergeMessageItems(messageItems);
        }

        /// <summary>
        /// Deserializes the specified serialized data.
        /// </summary>
        /// <param name="serializedData">The serialized data.</param>
        /// <param name="protocolVersion"></param>
        /// <param name="curIndex">Current bit position, advanced while reading.</param>
        /// <param name="reportWithHeader">Report already holding the deserialized header.</param>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            // reportWithHeader must already hold the header read by the caller, and curIndex must
            // point just after it.
            TransZonalFishingReport report = reportWithHeader as TransZonalFishingReport;
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }
            if (report.Version > CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + report.Version);
            }
            //Catch on Entry
            float versionCatchOnEntry;
            float versionCatchOnExit;

            // Both embedded versions are read before either sub-report because Serialize writes
            // them in that order. The read widths here must match the widths Serialize used for
            // the same protocolVersion.
            if (protocolVersion < LORVORIXProtocolVersion.E4)
            {
                versionCatchOnEntry = Converter.RetrieveNumber(serializedData, ref curIndex, 4);
                versionCatchOnExit = Converter.RetrieveNumber(serializedData, ref curIndex, 4);
            }
            else
            {
                int version = Converter.RetrieveNumber(serializedData, ref curIndex, 5);// Version have five bits bew index with 30 and above
                int subVersion = Converter.RetrieveNumber(serializedData, ref curIndex, 2);
                versionCatchOnEntry = GetVersionFloat(version, subVersion);

                version = Converter.RetrieveNumber(serializedData, ref curIndex, 5);// Version have five bits bew index with 30 and above
                subVersion = Converter.RetrieveNumber(serializedData, ref curIndex, 2);
                versionCatchOnExit = GetVersionFloat(version, subVersion);

            }

            // Destination entities live only in the outer header, so they are pushed down before
            // each sub-report is read.
            report.CatchOnEntryReport.ReportDestinationEntities = report.ReportDestinationEntities;
            CatchOnEntryReportSerializer.DeserializeCatchOnEntryReportData(report.CatchOnEntryReport, serializedData, ref curIndex, versionCatchOnEntry);

            //Catch on Exit
            report.CatchOnExitReport.ReportDestinationEntities = report.ReportDestinationEntities;
            CatchOnExitReportSerializer.DeserializeCatchOnExitReportData(report.CatchOnExitReport, serializedData, ref curIndex, versionCatchOnExit);

            return report;
        }


        #endregion

    }
}
