/*
 * Converts a catch-on-entry report to and from its bit layout, which follows the shared report
 * header. Serialize checks the report type and appends the header. SerializeCatchOnEntryReportData
 * then appends the body fields as separate bit arrays, and MergeMessageItems joins them.
 * Deserialize takes a report whose header, including version and destination entities, is already
 * filled in. DeserializeCatchOnEntryReportData then advances curIndex through the same fields. The
 * two body methods must handle the same fields in the same order under the same version and
 * destination tests, because the reader knows which optional fields exist only from those tests
 * and the presence flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    /// <summary>
    /// Serializer/Deserializer for area entry report.
    /// </summary>
    public class CatchOnEntryReportSerializer : ReportSerializer
    {
        /// <summary>
        /// Gets the version of the current report supported by this serializer.
        /// </summary>
        /// <value>The version of the current report supported by this serializer.</value>
        public override float CurrentReportVersion
        {
            // Highest report version that Deserialize accepts; a header carrying a greater version
            // is rejected.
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

            var report = reportToSerialize as CatchOnEntryReport;

            if (report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }

            var messageItems = new List<BitArray>();

            // The header comes first, so the reader has the version and destination entities
            // before it decodes the body.
            WriteHeader(messageItems, protocolVersion, reportVersion, report);

            // The body layout follows the reportVersion argument rather than report.Version, so
            // the caller's value decides which optional fields are written.
            SerializeCatchOnEntryReportData(messageItems, report, reportVersion);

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
            // The report arrives already created and filled from the header; a missing or
            // differently typed report raises ArgumentNullException.
            var report = reportWithHeader as CatchOnEntryReport;

            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            // Versions above 14 are refused before any body bit is read, so curIndex is not
            // advanced on this failure.
            if (report.Version > CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + report.Version);
            }

            // The version read from the header chooses the layout, mirroring the reportVersion
            // used when writing.
            DeserializeCatchOnEntryReportData(report, serializedData, ref curIndex, report.Version);

            return report;
        }

        /// <summary>
        /// Serializes CatchOnEntryReport's specific Data.
        /// </summary>
        /// <param Name="messageItems">The message items.</param>
        /// <param Name="report">The report.</param>
        /// <param Name="reportVersion">The report version.</param>
        public static void SerializeCatchOnEntryReportData(List<BitArray> messageItems, CatchOnEntryReport report,
                                                          float reportVersion)
        {
            // Milliseconds are included only above version 12. For example, version 12 writes the
            // entry time without them and version 13 writes it with them, matching the > 12 test
            // on the reading side.
            bool includeMilliseconds = reportVersion > 12;
                        
            WriteLatLongTime(messageItems, report.EntryLatLongTime, includeMilliseconds);
            
            // The relevant area is written before the Svalbard authorization step, which later
            // receives this same area.
            WriteRelevantArea(messageItems, report.RelevantArea, reportVersion);

            // Target species
            if (report.TargetSpecieType != null)
            {
                // A presence flag comes first, then the ID in a 3-bit field; the reader uses the
                // same width.
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                messageItems.Add(Converter.ConvertNumberToBits(report.TargetSpecieType.ID, 3));
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

            // Target FAO Species
            if (report.TargetFAOSpecies != null && report.TargetFAOSpecies.Count > 0)
            {
                // A null list and an empty list both produce a single false bit, so an empty list
                // comes back from the reader as an unassigned TargetFAOSpecies.
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                // The count precedes the IDs so the reader knows how many fixed-width IDs follow;
                // it must fit in ENCODING_TARGET_FAO_SPECIE_COUNT_BITS.
                messageItems.Add(Converter.ConvertNumberToBits(report.TargetFAOSpecies.Count,
                    ENCODING_TARGET_FAO_SPECIE_COUNT_BITS));

                foreach (FAOSpecie faoSpecie in report.TargetFAOSpecies)
                {
                    messageItems.Add(Converter.ConvertNumberToBits(faoSpecie.ID, ENCODING_SPECIES_ID_BITS));
                }
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }
            
            if (reportVersion > 12)
            {
                // Observer onboard
                bool containsObserverOnBoard = false;
                // Any destination entity with ID 31 enables the observer bit; several matching
                // entries still add only one bit.
                foreach(ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
                {
                    if (reportDestinationEntity.ID == 31)
                        containsObserverOnBoard = true;
                }
                if (containsObserverOnBoard)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(report.ObserverOnBoard));   
                }
                
                // Whether the authorization is written depends on the relevant area;
                // ReadSvalbardAuthorization applies the same area when reading.
                CheckIfIsToWriteSvalbardAuthorization(messageItems, report.RelevantArea, report.SvalbardAuthorization);
            }

            // Species on board
            if (reportVersion >= 14)
            {
                // From version 14 the species list sits behind a presence flag, so a null list
                // costs one bit.
                if (report.SpeciesOnBoard != null)
                {              
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    ReportSerializer.WriteSpecies(messageItems, report.SpeciesOnBoard, true, false, false, false, false, reportVersion);
                }
                else
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                }
            }
            else
            {
                // Before version 14 there is no presence flag, and the list is passed to
                // WriteSpecies as it is.
                ReportSerializer.WriteSpecies(messageItems, report.SpeciesOnBoard, true, false, false, false, false, reportVersion);
            }
        }

        /// <summary>
        /// Deserializes CatchOnEntryReport's specific Data.
        /// </summary>
        /// <param Name="report">The report.</param>
        /// <param Name="serializedData">The serialized data.</param>
        /// <param Name="curIndex">Index of the current.</param>
        /// <param Name="reportVersion">The report version.</param>
        public static void DeserializeCatchOnEntryReportData(CatchOnEntryReport report,
            BitArray serializedData, ref int curIndex, float reportVersion)
        {
            // Uses the same > 12 test as the writer to decide whether the entry time includes
            // milliseconds.
            if(reportVersion > 12)
            {
                ReportSerializer.ReadLatLongTime(serializedData, report.EntryLatLongTime, ref curIndex, true);
            }
            else
            {
                ReportSerializer.ReadLatLongTime(serializedData, report.EntryLatLongTime, ref curIndex, false);
            }
            
            // RelevantArea must be read here, before ReadSvalbardAuthorization below, which
            // depends on it.
            report.RelevantArea = ReportSerializer.ReadRelevantArea(serializedData, ref curIndex, reportVersion);

            // When the flag is false, TargetSpecieType is not assigned and keeps the value the
            // header-built report held.
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.TargetSpecieType = new TargetSpecieType();
                report.TargetSpecieType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, 3);
            }

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                // The stored count sets how many species IDs the loop reads. A count of 0 after a
                // true flag yields an empty list, but the writer never produces that case.
                int numberOfTargetedSpecies = Converter.RetrieveNumber(serializedData, ref curIndex,
                    ENCODING_TARGET_FAO_SPECIE_COUNT_BITS);
                report.TargetFAOSpecies = new List<FAOSpecie>();
                for (int i = 0; i < numberOfTargetedSpecies; i++)
                {
                    FAOSpecie faoSpecie = new FAOSpecie();
                    faoSpecie.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_ID_BITS);
                    report.TargetFAOSpecies.Add(faoSpecie);
                }
            }
            
            if (reportVersion > 12)
            {
                // Observer onboard
                bool containsObserverOnBoard = false;
                // The destination entities come from the header, so this bit is read exactly when
                // the writer also found a destination with ID 31.
                foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
                {
                    if (reportDestinationEntity.ID == 31)
                        containsObserverOnBoard = true;
                }
                if (containsObserverOnBoard)
                {
                    report.ObserverOnBoard = Converter.RetrieveBoolean(serializedData, ref curIndex);
                }

                // Relies on the RelevantArea assigned above, so this call must stay after that
                // read.
                report.SvalbardAuthorization = ReportSerializer.ReadSvalbardAuthorization(serializedData, ref curIndex, report.RelevantArea);
            }

            // Below version 14 SpeciesOnBoard is always set to a new list, even an empty one. From
            // version 14 it stays unassigned when the presence flag is false.
            if (reportVersion < 14)
            {
                report.SpeciesOnBoard = new List<Specie>();
                ReportSerializer.ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportVersion);
            }
            else
            {
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    report.SpeciesOnBoard = new List<Specie>();
                    ReportSerializer.ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportVersion);
                }
            }
        }
    }
}
