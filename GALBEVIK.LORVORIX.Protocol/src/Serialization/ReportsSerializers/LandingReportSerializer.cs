/*
 * Converts a LandingReport to a bit sequence and back. Serialize checks the report type, then
 * picks a per-version writer by report version; versions from 14 up use the main layout: landing
 * date, port ID, sender type ID, landed species, a transport flag with optional transport
 * declaration, and on-board species only when a destination entity with ID 31 or 32 is present.
 * Each writer builds a list of BitArray pieces in wire order and merges them with
 * MergeMessageItems at the end. Deserialize reads the same fields in the same order from curIndex,
 * using the report's Version to decide which optional fields exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using BELNETEC.LORVORIX.Protocol.Model;

using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    ///<summary>
    ///Serializer for the Landing Report
    ///</summary>
    public class LandingReportSerializer : ReportSerializer
    {
        /// <summary>
        /// Deserialize rejects any version above this value. Serialize has no upper bound: every
        /// version from 14 up, including ones above 15, takes the main layout.
        /// </summary>
        public override float CurrentReportVersion { get { return 15.0f; } }//Current form version supported by this class.

        /// <summary>
        /// Serialize report to a auto size BitArray in the format: [REPORT][header][report body]. Following are sizes for this format.
        /// Report Body:
        /// REPORT [TOTAL 104-210,004 bits]
        ///		Header
        ///			Footer [573 bits]
        ///		Report Data[27-897 bits]
        ///			Lading Date [20 bits]
        ///			KEY: PORT [15 bits]
        ///			KEY: REPORT TYPE [2 bits]
        ///			REPORT_SPECIES [5-831 bits]
        ///			HasTransport[1 bit]
        ///				Transport Info [302 bits]
        ///			Species On Board [4-3.400 bits]
        /// Footer [573 bit]
        /// </summary>
        /// <param name="reportToSerialize">type-casted reference to Landing report</param>
        /// <param name="protocolVersion">Protocol version being negotiated</param>
        /// <param name="reportVersion">Report type version being serialized</param>
        /// <returns></returns>
        public override BitArray Serialize(BELNETEC.LORVORIX.Protocol.Model.Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            // Only a LandingReport is accepted. A null argument and a report of another type fail
            // with different exception types.
            if (reportToSerialize == null) { throw new ArgumentNullException("reportToSerialize"); }

            LandingReport report = reportToSerialize as LandingReport;
            if (report == null) { throw new ArgumentException("Report type invalid", "reportToSerialize"); }


            // Versions 3, 10, 11 and 12 are matched by exact float equality. A value such as 10.5
            // matches none of them, misses the 13 to 13.3 range, is below 14, and is rejected at
            // the check below.
            if (reportVersion == 3.0f) { return this.SerializeV3(report); }
            if (reportVersion == 10.0f) { return SerializeV10(report); }
            if (reportVersion == 11.0f) { return this.SerializeV11(report); }
            if (reportVersion == 12.0f) { return SerializeV12(report); }
            // Both bounds are inclusive. For example, 13.1 goes to SerializeV13To133, while 13.5
            // is outside the range and is rejected below.
            if (reportVersion >= 13.0F && reportVersion <= 13.3f) { return SerializeV13To133(report, protocolVersion, reportVersion); }
            // This rejects any version below 14 that the branches above did not take. Every
            // version from 14 up continues to the main layout.
            if (reportVersion < 14.0f) { throw new ArgumentException("Report version not supported in the serialization", "reportVersion"); }

            // Pieces are added to this list in wire order, and Deserialize reads them back in
            // exactly that order.
            List<BitArray> bitArrayListMessage = new List<BitArray>();

            //Header
            WriteHeader(bitArrayListMessage, protocolVersion, reportVersion, report);

            //ReportData
            bitArrayListMessage.Add(Converter.ConvertDateTimeToBits(report.LandingDate));
            // report.Port and report.ReportSenderType must be set here, because only their IDs are
            // written, each in the fixed bit width named by its constant.
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.ReportSenderType.ID, ENCODING_REPORT_SENDER_TYPE_ID_BITS));
            // This flag sequence must match the one passed to ReadSpecies for landed species in
            // Deserialize, or the reader will consume the wrong number of bits.
            WriteSpecies(bitArrayListMessage, report.SpeciesLanded, true, true, false, true, true, reportVersion);
            // This single presence bit precedes the transport declaration. The reader reads it
            // only for report versions above 5.
            if (report.Transport == null)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WriteTransportDeclaration(bitArrayListMessage, report.Transport);
            }

            // No flag bit records whether on-board species follow. The reader repeats this same ID
            // 31 or 32 scan over the report's ReportDestinationEntities, so both sides must see
            // the same list. The list must not be null, because the loop enumerates it.
            bool hasReportDestination = false;
            foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
            {
                if (reportDestinationEntity.ID == 31 || reportDestinationEntity.ID == 32)
                {
                    hasReportDestination = true;
                    break;
                }
            }

            if (hasReportDestination)
            {
                // On-board species are written with every flag false. This must match the
                // ReadSpecies call for on-board species in Deserialize.
                WriteSpecies(bitArrayListMessage, report.SpeciesOnBoard, false, false, false, false, false, reportVersion);
            }
         
            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Create a instance of Landing Report from serialized data. Since the serialized data can vary depending on the 
        ///     version of ther report, the version is retrieved first so that it is possible to instantiate deserialize the data accordingly.
        ///</summary>
        /// <param name="serializedData">BitArray containing serialized data of type Landing Report</param>
        /// <param name="protocolVersion">version of the protocol</param>
        /// <param name="curIndex">starting position to retrieve data from serializedData</param>
        /// <param name="reportWithHeader">Outer report</param>
        /// <returns>
        /// A type-safe reference to the deserialized Landing Report
        ///</returns>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            // reportWithHeader must already be a LandingReport with its Version and
            // ReportDestinationEntities set, because both guide what is read below. A missing or
            // wrongly typed report raises ArgumentNullException.
            LandingReport landingReport = reportWithHeader as LandingReport;
            if (landingReport == null) { throw new ArgumentNullException("report"); }

            // Only an upper bound is checked here. Lower versions are read with the conditions
            // below.
            if (landingReport.Version > this.CurrentReportVersion) { throw new ArgumentException("Unsuported report version: " + landingReport.Version.ToString()); }

            //ReportData
            landingReport.LandingDate = Converter.RetrieveDateTime(serializedData, ref curIndex);
            // The landing end date exists only for versions from 13.3 up to but not including 14,
            // matching SerializeV13To133. For example, 13.3 reads it, while 13.1 and 14 do not.
            if (landingReport.Version >= 13.3f && landingReport.Version < 14.0f)
            {
                landingReport.LandingEndDate = Converter.RetrieveDateTime(serializedData, ref curIndex);
            }
            // New Port and ReportSenderType objects are created with only their ID filled in from
            // the stream.
            landingReport.Port = new Port();
            landingReport.Port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
            landingReport.ReportSenderType = new ReportSenderType();
            landingReport.ReportSenderType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_REPORT_SENDER_TYPE_ID_BITS);
            landingReport.SpeciesLanded = new List<Specie>();
            // These flags must match the WriteSpecies calls for landed species in every writer.
            ReadSpecies(serializedData, landingReport.SpeciesLanded, ref curIndex, true, true, false, true, true, landingReport.Version);
            // Because of short-circuit evaluation, no bit is consumed for versions up to 5. This
            // matches SerializeV3, which writes no transport bit. For higher versions the bit
            // decides whether a declaration follows.
            if (landingReport.Version > 5.0f && Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                landingReport.Transport = ReadTransportDeclaration(serializedData, ref curIndex);
            }

            // On-board species are only possible above version 12. For example, a 12.0 report
            // skips this block. A 14.0 report with a destination entity of ID 31 reads a species
            // list here, and without such an entity it reads nothing more.
            if (landingReport.Version > 12.0f)
            {
                bool hasReportDestination = false;
                foreach (ReportDestinationEntity reportDestinationEntity in landingReport.ReportDestinationEntities)
                {
                    if (reportDestinationEntity.ID == 31 || reportDestinationEntity.ID == 32)
                    {
                        hasReportDestination = true;
                        break;
                    }
                }

                if (hasReportDestination)
                {
                    landingReport.SpeciesOnBoard = new List<Specie>();
                    ReadSpecies(serializedData, landingReport.SpeciesOnBoard, ref curIndex, false, false, false, false, false, landingReport.Version);
                }
            }

            // curIndex now points just past the last field read, so the caller can continue from
            // there.
            return landingReport;
        }

        /// <summary>
        /// Serialize version 3
        /// </summary>
        /// <param name="report">Report to be serialized</param>
        /// <returns>BitArray containing serialized report.</returns>
        private BitArray SerializeV3(LandingReport report)
        {
            // The version 3 layout has no transport flag and no on-board species.
            List<BitArray> bitArrayListMessage = new List<BitArray>();

            // This header overload takes a fixed version number and no protocol version, unlike
            // the main path and SerializeV13To133.
            WriteHeader(bitArrayListMessage, 3, report);

            //ReportData
            bitArrayListMessage.Add(Converter.ConvertDateTimeToBits(report.LandingDate));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.ReportSenderType.ID, ENCODING_REPORT_SENDER_TYPE_ID_BITS));
            // Landed species use the same flags as every other version, with the version number
            // fixed at 3.0.
            WriteSpecies(bitArrayListMessage, report.SpeciesLanded, true, true, false, true, true, 3.0f);

            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Serialize version 10
        /// </summary>
        /// <param name="report">Report to be serialized</param>
        /// <returns>BitArray containing serialized report.</returns>
        private static BitArray SerializeV10(LandingReport report)
        {
            // Versions 10, 11 and 12 share one layout: the version 3 fields plus the transport
            // flag and its optional declaration, but no on-board species.
            var bitArrayListMessage = new List<BitArray>();

            WriteHeader(bitArrayListMessage, 10, report);

            //ReportData
            bitArrayListMessage.Add(Converter.ConvertDateTimeToBits(report.LandingDate));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.ReportSenderType.ID, ENCODING_REPORT_SENDER_TYPE_ID_BITS));
            // The fixed 10.0 passed here is the version Deserialize will see, so it reads the
            // transport bit because 10 is above 5.
            WriteSpecies(bitArrayListMessage, report.SpeciesLanded, true, true, false, true, true, 10.0f);
            if (report.Transport == null)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WriteTransportDeclaration(bitArrayListMessage, report.Transport);
            }

            // No on-board species are written. Deserialize also skips them for version 10, since
            // 10 is not above 12.
            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Serialize version 11
        /// </summary>
        /// <param name="report">Report to be serialized</param>
        /// <returns>BitArray containing serialized report.</returns>
        private BitArray SerializeV11(LandingReport report)
        {
            List<BitArray> bitArrayListMessage = new List<BitArray>();

            // This header is written with the fixed version 11.
            WriteHeader(bitArrayListMessage, 11, report);

            //ReportData
            bitArrayListMessage.Add(Converter.ConvertDateTimeToBits(report.LandingDate));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.ReportSenderType.ID, ENCODING_REPORT_SENDER_TYPE_ID_BITS));
            // Landed species are written with the version number fixed at 11.0.
            WriteSpecies(bitArrayListMessage, report.SpeciesLanded, true, true, false, true, true, 11.0f);
            if (report.Transport == null)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WriteTransportDeclaration(bitArrayListMessage, report.Transport);
            }        

            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Serialize version 12
        /// </summary>
        /// <param name="report">Report to be serialized</param>
        /// <returns>BitArray containing serialized report.</returns>
        private static BitArray SerializeV12(LandingReport report)
        {
            var bitArrayListMessage = new List<BitArray>();

            // This header is written with the fixed version 12.
            WriteHeader(bitArrayListMessage, 12, report);

            //ReportData
            bitArrayListMessage.Add(Converter.ConvertDateTimeToBits(report.LandingDate));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.ReportSenderType.ID, ENCODING_REPORT_SENDER_TYPE_ID_BITS));
            // Landed species are written with the version number fixed at 12.0.
            WriteSpecies(bitArrayListMessage, report.SpeciesLanded, true, true, false, true, true, 12.0f);
            if (report.Transport == null)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WriteTransportDeclaration(bitArrayListMessage, report.Transport);
            }

            // Version 12 is the last layout without on-board species, which matches the version
            // above 12 check in Deserialize.
            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Serialize version 13 to 13.3.
        /// </summary>
        /// <param name="report"> Report to be serialized.</param>
        /// <param name="protocolVersion">Protocol version being negotiated.</param>
        /// <param name="version"> Report type version being serialized. </param>
        /// <returns> BitArray containing serialized report.</returns>
        private static BitArray SerializeV13To133(LandingReport report, LORVORIXProtocolVersion protocolVersion, float version)
        {
            // This covers every version from 13 to 13.3 inclusive. Unlike versions 10 to 12, the
            // header uses the given protocol and report versions.
            var bitArrayListMessage = new List<BitArray>();

            WriteHeader(bitArrayListMessage, protocolVersion, version, report);

            //ReportData
            bitArrayListMessage.Add(Converter.ConvertDateTimeToBits(report.LandingDate));
            // In the accepted range, only 13.3 itself meets this lower bound. For example, 13.0
            // and 13.1 write no end date, and 13.3 writes one directly after the landing date.
            if (version >= 13.3f && version < 14.0f)
            {
                bitArrayListMessage.Add(Converter.ConvertDateTimeToBits(report.LandingEndDate));
            }

            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.ReportSenderType.ID, ENCODING_REPORT_SENDER_TYPE_ID_BITS));
            // The actual version value is passed on, so WriteSpecies sees, for example, 13.1
            // rather than a rounded number.
            WriteSpecies(bitArrayListMessage, report.SpeciesLanded, true, true, false, true, true, version);
            if (report.Transport == null)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WriteTransportDeclaration(bitArrayListMessage, report.Transport);
            }

            // This is the same ID 31 or 32 scan as in the main layout. Deserialize repeats it for
            // any version above 12, which covers this whole range.
            var hasReportDestination = false;
            foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
            {
                if (reportDestinationEntity.ID == 31 || reportDestinationEntity.ID == 32)
                {
                    hasReportDestination = true;
                    break;
                }
            }

            if (hasReportDestination)
            {
                // These are the same all-false flags as the main layout's on-board species, and
                // they must match the reader.
                WriteSpecies(bitArrayListMessage, report.SpeciesOnBoard, false, false, false, false, false, version);
            }

            return MergeMessageItems(bitArrayListMessage);
        }
    }
}
