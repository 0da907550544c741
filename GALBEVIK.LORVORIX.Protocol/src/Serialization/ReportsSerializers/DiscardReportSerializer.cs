namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    #region Usings
    using BELNETEC.LORVORIX.Protocol.Model;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using GALBEVIK.LORVORIX.Protocol.Messages.Base;
    #endregion

    /// <summary>
    /// De/serializes the <see cref="DiscardReport"/> according to the report version.
    /// </summary>
    public class DiscardReportSerializer
        : ReportSerializer
    {
        #region Public Properties

        /// <summary>
        /// Gets the current report version.
        /// </summary>
        public override float CurrentReportVersion
        {
            // Discard reports go one version beyond the departure and end-of-fishing reports; up
            // to 15 is accepted when reading.
            get { return 15; }
        }

       

        #endregion

        #region Public Methods 
        /// <summary>
        /// Serialize the specified discard report.
        /// </summary>
        /// <param name="reportToSerialize">The report to serialize.</param>
        /// <param name="protocolVersion">The LORVORIX protocol version in which the serialization will be performed.</param>
        /// <param name="reportVersion">The report version.</param>
        /// <exception cref="ArgumentNullException">Thrown when the given report is null.</exception>
        /// <returns>The serialized report.</returns>
        public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            #region Validations
            if (reportToSerialize == null)
            {
                throw new ArgumentNullException("reportToSerialize");
            }

            DiscardReport report = reportToSerialize as DiscardReport;


            if (report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }
            #endregion

            // Exact float comparison: 13 has its own writer, while 13.1 to 13.3 share another that
            // fixes the protocol version.
            if (reportVersion == 3)
            {
                return this.SerializeV3(report);
            }
            else if (reportVersion == 10)
            {
                return this.SerializeV10(report);
            }
            else if (reportVersion == 11)
            {
                return this.SerializeV11(report);
            }
            else if (reportVersion == 12)
            {
                return this.SerializeV12(report);
            }
            else if (reportVersion == 13)
            {
                return this.SerializeV13(report);
            }
            else if (reportVersion >= 13.1f && reportVersion <= 13.3f)
            {
                return this.SerializeV131To133(report, reportVersion);
            }
            else if (reportVersion < 14)
            {
                throw new ArgumentException("Report version not supported in the serialization", "reportVersion");
            }

            List<BitArray> bitArraysToMerge = new List<BitArray>();

            WriteHeader(bitArraysToMerge, protocolVersion, reportVersion, report);
            // The last argument is true for version 13 and later and false before, matching the
            // reader's check of version above 12.
            WriteLatLongTime(bitArraysToMerge, report.OperationLatLongTime, true);
            // The first species flag is on from version 9 in the reader; every writer here except
            // version 3 turns it on.
            WriteSpecies(bitArraysToMerge, report.SpeciesDiscarded, true, false, false, false, false, reportVersion);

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
            DiscardReport report = reportWithHeader as DiscardReport;
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            if (report.Version > this.CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + report.Version);
            }
            #endregion

            report.OperationLatLongTime = new LatLongTime();
            // The position/time block changed at version 13, so the flag must follow the header
            // version to keep later bits aligned.
            if (report.Version > 12)
            {
                ReadLatLongTime(serializedData, report.OperationLatLongTime, ref curIndex, true);
            }
            else
            {
                ReadLatLongTime(serializedData, report.OperationLatLongTime, ref curIndex, false);
            }

            report.SpeciesDiscarded = new List<Specie>();
            // Versions before 9 were written with the first species flag off, as SerializeV3 does.
            if (report.Version < 9)
            {
                ReadSpecies(serializedData, report.SpeciesDiscarded, ref curIndex, false, false, false, false, false, report.Version);
            }
            else
            {
                ReadSpecies(serializedData, report.SpeciesDiscarded, ref curIndex, true, false, false, false, false, report.Version);
            }

            return report;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 3.
        /// </summary>
        /// <param name="report">The discard report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV3(DiscardReport report)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            WriteHeader(bitArraysToMerge, 3, report);
            WriteLatLongTime(bitArraysToMerge, report.OperationLatLongTime, false);
            WriteSpecies(bitArraysToMerge, report.SpeciesDiscarded, false, false, false, false, false, 3f);

            return MergeMessageItems(bitArraysToMerge);
        }
        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 10.
        /// </summary>
        /// <param name="report">The discard report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV10(DiscardReport report)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            WriteHeader(bitArraysToMerge, 10, report);
            WriteLatLongTime(bitArraysToMerge, report.OperationLatLongTime, false);
            WriteSpecies(bitArraysToMerge, report.SpeciesDiscarded, true, false, false, false, false, 10f);

            return MergeMessageItems(bitArraysToMerge);
        }
        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 11.
        /// </summary>
        /// <param name="report">The discard report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV11(DiscardReport report)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            WriteHeader(bitArraysToMerge, 11, report);
            WriteLatLongTime(bitArraysToMerge, report.OperationLatLongTime, false);
            WriteSpecies(bitArraysToMerge, report.SpeciesDiscarded, true, false, false, false, false, 11f);

            return MergeMessageItems(bitArraysToMerge);
        }
        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 12.
        /// </summary>
        /// <param name="report">The discard report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV12(DiscardReport report)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            WriteHeader(bitArraysToMerge, 12, report);
            WriteLatLongTime(bitArraysToMerge, report.OperationLatLongTime, false);
            WriteSpecies(bitArraysToMerge, report.SpeciesDiscarded, true, false, false, false, false, 12f);

            return MergeMessageItems(bitArraysToMerge);
        }
        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 13.
        /// </summary>
        /// <param name="report">The discard report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV13(DiscardReport report)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            WriteHeader(bitArraysToMerge, 13, report);
            WriteLatLongTime(bitArraysToMerge, report.OperationLatLongTime, true);
            WriteSpecies(bitArraysToMerge, report.SpeciesDiscarded, true, false, false, false, false, 13f);

            return MergeMessageItems(bitArraysToMerge);
        }

        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 13.1, 13.2 and 13.3.
        /// </summary>
        /// <param name="report">The discard report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV131To133(DiscardReport report, float reportVersion)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            // The protocol version is always E4 here, whatever the caller asked for, because the
            // caller's value is not passed in.
            WriteHeader(bitArraysToMerge, LORVORIXProtocolVersion.E4, reportVersion, report);
            WriteLatLongTime(bitArraysToMerge, report.OperationLatLongTime, true);
            WriteSpecies(bitArraysToMerge, report.SpeciesDiscarded, true, false, false, false, false, reportVersion);

            return MergeMessageItems(bitArraysToMerge);
        }
        #endregion
    }
}
