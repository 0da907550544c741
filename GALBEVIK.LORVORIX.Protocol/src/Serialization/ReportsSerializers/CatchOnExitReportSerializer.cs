using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    /// <summary>
    /// Serializer/Deserializer for area exit report.
    /// </summary>
    public class CatchOnExitReportSerializer : ReportSerializer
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

            var report = reportToSerialize as CatchOnExitReport;

            if (report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }

            var messageItems = new List<BitArray>();

            WriteHeader(messageItems, protocolVersion, reportVersion, report);
            
            SerializeCatchOnExitReportData(messageItems, report, reportVersion);

            return MergeMessageItems(messageItems);
        }

        /// <summary>
        /// Deserializes the serialized data passed as parameter in the corresponding report object.
        /// </summary>
        /// <param name="serializedData">A bit array corresponding to the serialized data.</param>
        /// <param Name="protocolVersion">The protocol version used for the messages.</param>
        /// <param Name="curIndex">The index where the report begins in the serialized data</param>
        /// <param Name="reportWithHeader">The report with common attributes serialized.</param>
        /// <returns>The report deserialized.</returns>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            var report = reportWithHeader as CatchOnExitReport;
            
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            if (report.Version > CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + report.Version);
            }

            DeserializeCatchOnExitReportData(report, serializedData, ref curIndex, report.Version);

            return report;
        }

        /// <summary>
        /// Serializes CatchOnExitReport's specific Data.
        /// </summary>
        /// <param Name="messageItems">The message items.</param>
        /// <param Name="report">The report.</param>
        /// <param Name="reportVersion">The report version.</param>
        public static void SerializeCatchOnExitReportData(List<BitArray> messageItems, CatchOnExitReport report,
                                                          float reportVersion)
        {
            bool includeMilliseconds = reportVersion > 12;
                        
            WriteLatLongTime(messageItems, report.ExitLatLongTime, includeMilliseconds);

            WriteRelevantArea(messageItems, report.RelevantArea, reportVersion);

            if (report.TargetSpecieType != null)
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                messageItems.Add(Converter.ConvertNumberToBits(report.TargetSpecieType.ID, 3));
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

            // From version 6, the species list is written with its first option set; the reader
            // switches on the same version.
            if (reportVersion >= 6)
            {
                ReportSerializer.WriteSpecies(messageItems, report.SpeciesOnBoard, true, false, false, false, false, reportVersion);
            }
            else
            {
                ReportSerializer.WriteSpecies(messageItems, report.SpeciesOnBoard, false, false, false, false, false, reportVersion);
            }
                        
            if (reportVersion > 12)
            {
                // Fishing days and catches since the last catch report are sent only when
                // destination entity 31 or 32 is a recipient; the reader repeats this test on the
                // deserialized destinations.
                bool containsFishingDaysAndPendingCatches = false;
                foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
                {
                    if (reportDestinationEntity.ID == 31 || reportDestinationEntity.ID == 32)
                        containsFishingDaysAndPendingCatches = true;
                }

                if (containsFishingDaysAndPendingCatches)
                {
                    // Fishing days take 7 bits, so only 0 to 127 can round-trip.
                    messageItems.Add(Converter.ConvertNumberToBits(report.FishingDays, 7));
                    ReportSerializer.WriteSpecies(messageItems, report.CatchesSinceLastCatchReport, false, false, false, false, false, true, false, reportVersion);
                }

                // Svalbard data is written after the fishing-days block, so its position shifts
                // with the destination list.
                CheckIfIsToWriteSvalbardAuthorization(messageItems, report.RelevantArea, report.SvalbardAuthorization);
            }
        }

        /// <summary>
        /// Deserializes CatchOnExitReport's specific Data.
        /// </summary>
        /// <param Name="report">The report.</param>
        /// <param Name="serializedData">The serialized data.</param>
        /// <param Name="curIndex">Index of the current.</param>
        /// <param Name="reportVersion">The report version.</param>
        public static void DeserializeCatchOnExitReportData(CatchOnExitReport report,
            BitArray serializedData, ref int curIndex, float reportVersion)
        {    
            // Milliseconds are read only above version 12, matching the writer's
            // includeMilliseconds test.
            if (reportVersion > 12)
            {
                ReportSerializer.ReadLatLongTime(serializedData, report.ExitLatLongTime, ref curIndex, true);
            }
            else
            {
                ReportSerializer.ReadLatLongTime(serializedData, report.ExitLatLongTime, ref curIndex, false);
            }
            
            report.RelevantArea = ReportSerializer.ReadRelevantArea(serializedData, ref curIndex, reportVersion);

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.TargetSpecieType = new TargetSpecieType();
                report.TargetSpecieType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, 3);
            }

            // SpeciesOnBoard is always replaced with a new list, since every version writes this
            // section without a presence flag.
            report.SpeciesOnBoard = new List<Specie>();
            if (reportVersion >= 6)
            {
                ReportSerializer.ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, true, false, false, false, false, reportVersion);
            }
            else
            {
                ReportSerializer.ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportVersion);
            }
                        
            if (reportVersion > 12)
            {
                bool containsFishingDaysAndPendingCatches = false;
                foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
                {
                    if (reportDestinationEntity.ID == 31 || reportDestinationEntity.ID == 32)
                        containsFishingDaysAndPendingCatches = true;
                }

                if (containsFishingDaysAndPendingCatches)
                {
                    report.FishingDays = Converter.RetrieveNumber(serializedData, ref curIndex, 7);
                    
                    report.CatchesSinceLastCatchReport = new List<Specie>();
                    ReportSerializer.ReadSpecies(serializedData, report.CatchesSinceLastCatchReport, ref curIndex, false, false, false, false, false, true, false, reportVersion);
                }
                
                report.SvalbardAuthorization = ReportSerializer.ReadSvalbardAuthorization(serializedData, ref curIndex, report.RelevantArea);
            }
        }
    }
}
