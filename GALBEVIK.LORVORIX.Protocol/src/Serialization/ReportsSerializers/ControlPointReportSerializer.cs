using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    /// <summary>
    /// Serializer/Deserializer for control points report.
    /// </summary>
    public class ControlPointReportSerializer : ReportSerializer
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
        /// <param Name="protocolVersion">The protocol version.</param>
        /// <param Name="reportVersion">The report version.</param>
        /// <returns>A bit array corresponding to the specified report.</returns>
        public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion,
                                           float reportVersion)
        {
            if (reportToSerialize == null)
            {
                throw new ArgumentNullException("reportToSerialize");
            }

            var report = reportToSerialize as ControlPointReport;

            if (report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }

            var messageItems = new List<BitArray>();

            WriteHeader(messageItems, protocolVersion, reportVersion, report);

            // The predicted position includes milliseconds only from version 2, the same test the
            // reader applies.
            WriteLatLongTime(messageItems, report.PredictedLatLongTime, reportVersion > 1);

            // The control point ID takes 4 bits (0 to 15), and ControlPoint must be non-null or
            // serialization throws.
            messageItems.Add(Converter.ConvertNumberToBits(report.ControlPoint.ID, 4));

            return MergeMessageItems(messageItems);
        }

        /// <summary>
        /// Deserializes the serialized data passed as parameter in the corresponding report object.
        /// </summary>
        /// <param name="serializedData">A bit array corresponding to the serialized data.</param>
        /// <param Name="protocolVersion">The protocol version used for the messages.</param>
        /// <param Name="curIndex">The index where the report begins in the serialized data</param>
        /// <returns>The report deserialized.</returns>
        /// <param Name="reportWithHeader">The report with common attributes serialized.</param>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex,
                                           ref Report reportWithHeader)
        {
            var report = reportWithHeader as ControlPointReport;

            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            if (report.Version > CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + report.Version);
            }
                       
            // PredictedLatLongTime is filled in place, so the report must already hold an instance
            // of it.
            ReadLatLongTime(serializedData, report.PredictedLatLongTime, ref curIndex, report.Version > 1);

            report.ControlPoint = new ControlPoint();
            report.ControlPoint.ID = Converter.RetrieveNumber(serializedData, ref curIndex, 4);

            return report;
        }
    }
}
