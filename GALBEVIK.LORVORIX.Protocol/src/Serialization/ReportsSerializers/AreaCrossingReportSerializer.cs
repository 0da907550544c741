using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    /// <summary>
    /// Serializer/Deserializer for area crossing report.
    /// </summary>
    public class AreaCrossingReportSerializer : ReportSerializer
    {
        /// <summary>
        /// Gets the version of the current report supported by this serializer.
        /// </summary>
        /// <value>The version of the current report supported by this serializer.</value>
        public override float CurrentReportVersion
        {
            // Reports with a header version above this value are rejected by Deserialize.
            get { return 14.0f; }
        }

        /// <summary>
        /// Serializes a report object passed as parameter.
        /// </summary>
        /// <param name="reportToSerialize">The object of type report to be serialized.</param>
        /// <param Name="protocolVersion">Protocol version.</param>
        /// <param Name="reportVersion">The report version.</param>
        /// <returns>A bit array corresponding to the specified report.</returns>
        public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            if (reportToSerialize == null)
            {
                throw new ArgumentNullException("reportToSerialize");
            }

            var report = reportToSerialize as AreaCrossingReport;

            if (report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }
            
            var messageItems = new List<BitArray>();

            WriteHeader(messageItems, protocolVersion, reportVersion, report);

            // From version 2 onwards, positions carry milliseconds; the reader uses the same
            // version > 1 test, so both sides must agree on the width.
            WriteLatLongTime(messageItems, report.AreaEntryLatLongTime, reportVersion > 1);

            WriteLatLongTime(messageItems, report.AreaExitLatLongTime, reportVersion > 1);

            WriteRelevantArea(messageItems, report.RelevantArea, reportVersion);

            // The target species type is optional and behind a presence bit; its ID takes 3 bits,
            // so the range is 0 to 7.
            if (report.TargetSpecieType != null)
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                messageItems.Add(Converter.ConvertNumberToBits(report.TargetSpecieType.ID, 3));
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

            return MergeMessageItems(messageItems);
        }

        /// <summary>
        /// Deserializes the serialized data passed as parameter in the corresponding report object.
        /// </summary>
        /// <param name="serializedData">A bit array corresponding to the serialized data.</param>
        /// <param Name="protocolVersion">The protocol version used for the messages.</param>
        /// <param Name="curIndex">The index where the report begins in the serialized data</param><param Name="reportWithHeader">The report serialized.</param>
        /// <returns>The report deserialized.</returns>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            var report = reportWithHeader as AreaCrossingReport;
            
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            if (report.Version > CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + report.Version);
            }

            // The entry and exit positions are filled into objects the report already holds rather
            // than assigned, so both must be non-null before this call.
            ReadLatLongTime(serializedData, report.AreaEntryLatLongTime, ref curIndex, report.Version > 1);

            ReadLatLongTime(serializedData, report.AreaExitLatLongTime, ref curIndex, report.Version > 1);

            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex, report.Version);

            // When the flag is false, TargetSpecieType keeps whatever value the report object
            // already had.
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.TargetSpecieType = new TargetSpecieType();
                report.TargetSpecieType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, 3);
            }

            return report;
        }
    }
}
