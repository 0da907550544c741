namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    #region Usings
    using BELNETEC.LORVORIX.Protocol.Model;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using GALBEVIK.LORVORIX.Protocol.Messages.Base;
    using GALBEVIK.LORVORIX.Protocol.Utilities;
    #endregion

    /// <summary>
    /// De/serializes the <see cref="EndOfFishingReport"/> according to the report version.
    /// </summary>
    public class EndOfFishingReportSerializer
        : ReportSerializer
    {
        #region Public Properties

        /// <summary>
        /// Gets the current report version.
        /// </summary>
        public override float CurrentReportVersion
        {
            // Any header version up to 14 is accepted when reading; all versions share one body
            // layout.
            get { return 14; }
        }

        #endregion

        #region Public Methods 
        /// <summary>
        /// Serialize the specified end of fishing report.
        /// </summary>
        /// <param name="reportToSerialize">The report to serialize.</param>
        /// <param name="reportVersion">The report version.</param>
        /// <param name="protocolVersion">The LORVORIX protocol version in which the serialization will be performed.</param>
        /// <exception cref="ArgumentNullException">Thrown when the given report is null.</exception>
        /// <returns>The serialized report.</returns>
        public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            #region Validations
            if (reportToSerialize == null)
            {
                throw new ArgumentNullException("reportToSerialize");
            }

            EndOfFishingReport report = reportToSerialize as EndOfFishingReport;

            if (report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }
            #endregion

            // No version dispatch: every report version is written as the header followed by a
            // single end date and time.
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            WriteHeader(bitArraysToMerge, protocolVersion, reportVersion, report);

            bitArraysToMerge.Add(Converter.ConvertDateTimeToBits(report.EndOfFishingDateTime));

            return MergeMessageItems(bitArraysToMerge);
        }

        /// <summary>
        /// Deserialize the specified serialized report.
        /// </summary>
        /// <param name="serializedData">The serialized report.</param>
        /// <param name="protocolVersion">The LORVORIX protocol version in which the deserialization will be performed.</param>
        /// <param name="curIndex">The current index of the report in the serialized data.</param>
        /// <param name="reportWithHeader">The report witch the header <see cref="Report"/>.</param>
        /// <returns>
        /// The deserialized report.
        /// </returns>
        /// <exception cref="ArgumentNullException">Thrown when the report is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the report version is not supported.</exception>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            #region Validations
            EndOfFishingReport report = reportWithHeader as EndOfFishingReport;
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            if (report.Version > this.CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + report.Version);
            }
            #endregion

            // The body is only the date and time, so the reader needs no version branches, but it
            // must still follow the header the caller already read.
            report.EndOfFishingDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);

            return report;
        }
        #endregion
    }
}
