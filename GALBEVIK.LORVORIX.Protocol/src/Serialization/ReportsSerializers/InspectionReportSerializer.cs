using System;
using System.Collections;
using System.Collections.Generic;

using BELNETEC.LORVORIX.Protocol.Model;

using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    ///<summary>
    ///Serializer for the Inspection Report
    ///</summary>
    public class InspectionReportSerializer : ReportSerializer
    {
        /// <summary>
        /// Deserialize refuses reports whose version is above this value.
        /// </summary>
        public override float CurrentReportVersion { get { return 14.0f; } }//Current form version supported by this class.

        /// <summary>
        /// Serialize report to a auto size BitArray in the format: [REPORT][header][report body]. Following are sizes for this format.
        /// Report Body:
        /// REPORT [TOTAL 182 bits]
        ///     Header
        ///			Footer [573 bits]
        ///		Report Data[65 bits]
        ///		KEY: COUNTRY OF INSPECTION [8 bits]
        ///		HasAssignedInspector [1 bit]
        ///			Assigned Inspector [4-248 bits]
        ///     INSPECTION DATE AND TIME [32 bits]
        ///     INSPECTION WAS PORT [1 bit]
        ///     IF[true]Key: INSPECTION PORT [15 bits]
        ///     ELSE[false]INSPECTION POSITION [28 bits]
        /// Footer [573 bit]
        ///</summary>
        /// <param name="reportToSerialize">type-casted reference to Inspection report</param>
        /// <param name="protocolVersion">Protocol version being negotiated</param>
        /// <param name="reportVersion">Report type version being serialized</param>
        /// <returns></returns>
        public override BitArray Serialize(BELNETEC.LORVORIX.Protocol.Model.Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            // The null check comes first, so a null report gives ArgumentNullException and not the
            // invalid-type error.
            if (reportToSerialize == null) { throw new ArgumentNullException("reportToSerialize"); }

            // The "as" cast turns a report of another type into null, which the next line rejects.
            InspectionReport report = reportToSerialize as InspectionReport;
            if (report == null) { throw new ArgumentException("Report type invalid", "reportToSerialize"); }

            // The order of the fields added below is the wire layout, and it must match the order
            // Deserialize reads them.
            List<BitArray> bitArrayListMessage = new List<BitArray>();

            //Header
            WriteHeader(bitArrayListMessage, protocolVersion, reportVersion, report);

            //ReportData
            bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.CountryOfInspection.ID, 8));
            // A null or empty inspector is sent as a single false bit, so an empty string reads
            // back as null.
            if (String.IsNullOrEmpty(report.AssignedInspector))
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                // The string carries its own length prefix, so the reader needs no separate length
                // field, only the same ENCODING_MASTER_NAME_MAXCHARS_BITS width.
                bitArrayListMessage.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.AssignedInspector, ENCODING_MASTER_NAME_MAXCHARS_BITS, false, false));
            }
            bitArrayListMessage.Add(Converter.ConvertDateTimeToBits(report.InspectionDateTime));
            
            // This flag picks which of the two location forms follows, and the reader branches on
            // the same bit.
            bitArrayListMessage.Add(Converter.ConvertBooleanToBits(report.InspectionWasInPort));
            if (report.InspectionWasInPort)
            {
                // Only the port ID is sent, in 15 bits.
                bitArrayListMessage.Add(Converter.ConvertNumberToBits(report.InspectionPort.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                // Versions above 1.0 pass true to WriteLatLong. The reader uses the same Version >
                // 1.0 test, so both sides agree on the position format.
                WriteLatLong(bitArrayListMessage, report.InspectionPosition, (reportVersion > 1.0f));
            }
            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Create a instance of Inspection Report from serialized data. Since the serialized data can vary depending on the 
        ///     version of ther report, the version is retrieved first so that it is possible to instantiate deserialize the data accordingly.
        ///</summary>
        /// <param name="serializedData">BitArray containing serialized data of type Inspection Report</param>
        /// <param name="protocolVersion">version of the protocol</param>
        /// <param name="curIndex">starting position to retrieve data from serializedData</param>
        /// <param name="reportWithHeader">Outer report</param>
        /// <returns>
        /// A type-safe reference to the deserialized Inspection Report
        ///</returns>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            // The header has already been read into reportWithHeader, and its Version decides the
            // position format below.
            InspectionReport inspectionReport = reportWithHeader as InspectionReport;
            if (inspectionReport == null) { throw new ArgumentNullException("report"); }

            // Versions above CurrentReportVersion are refused rather than read with a layout that
            // may be wrong.
            if (inspectionReport.Version > this.CurrentReportVersion) { throw new ArgumentException("Unsuported report version: " + inspectionReport.Version.ToString()); }

            //ReportData
            Country country = new Country();
            // Only the 8-bit country ID is read back; the Country is a new object holding just
            // that ID.
            country.ID = Converter.RetrieveNumber(serializedData, ref curIndex, 8);
            inspectionReport.CountryOfInspection = country;
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                // When the flag is false, AssignedInspector is left as it was on the report.
                inspectionReport.AssignedInspector = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_MASTER_NAME_MAXCHARS_BITS, false);
            }
            inspectionReport.InspectionDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);

            inspectionReport.InspectionWasInPort = Converter.RetrieveBoolean(serializedData, ref curIndex);
            if (inspectionReport.InspectionWasInPort)
            {
                Port port = new Port();
                // The port is rebuilt with only its 15-bit ID set.
                port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
                inspectionReport.InspectionPort = port;
            }
            else
            {
                inspectionReport.InspectionPosition = new LatLong();
                // The same version test as Serialize chooses the position format.
                ReadLatLong(serializedData,inspectionReport.InspectionPosition, ref curIndex, (inspectionReport.Version > 1.0f));
            }
            return inspectionReport;
        }
    }
}
