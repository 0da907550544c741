/*
 * Converts transhipment reports to and from a packed bit stream, with a separate layout for each
 * supported report version. Serialize checks the report type and dispatches on the requested
 * version to a per-version writer, or to the current layout for 14 and up. Deserialize takes a
 * report whose header is already decoded and advances curIndex through the remaining fields,
 * branching on the header's Version. Each writer appends BitArray pieces in field order and
 * MergeMessageItems joins them, so Deserialize must read in exactly that order. Optional parts are
 * preceded by a boolean that the reader tests before reading them.
 */
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    public class TranshipmentReportSerializer : ReportSerializer
    {
        /// <summary>
        /// This is the highest header Version that Deserialize accepts; a report with Version 16
        /// throws there.
        /// </summary>
        public override float CurrentReportVersion
        {
            get
            {
                return 15;
            }
        }

        /// <summary>
        /// Chooses the layout by reportVersion. Exact values 3, 10, 11, 12 and 13 go to their own
        /// writers, and 13.1 to 13.3 inclusive go to SerializeV131To133. Any other value below 14
        /// throws, and 14 or above uses the layout written below. For example, 13.2f goes to
        /// SerializeV131To133, while 9 or 13.5f throws.
        /// </summary>
        public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            if (reportToSerialize == null)
            {
                throw new ArgumentNullException("reportToSerialize");
            }

            var report = reportToSerialize as TranshipmentReport;
            if (report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }

            // These are exact float equality tests, so a value such as 13.05f matches none of them
            // and reaches the throw below.
            if (reportVersion == 3)
            {
                return SerializeV3(report);
            }

            if (reportVersion == 10)
            {
                return SerializeV10(report);
            }
            if (reportVersion == 11)
            {
                return SerializeV11(report);
            }
            if (reportVersion == 12)
            {
                return SerializeV12(report);
            }
            if (reportVersion == 13)
            {
                return SerializeV13(report);
            }
            // Both bounds are float literals, so a caller passing exactly 13.1f or 13.3f compares
            // equal to the bound rather than missing it by a double-precision difference.
            if (reportVersion >= 13.1f && reportVersion <= 13.3f)
            {
                return SerializeV131To133(report, reportVersion);
            }

            if (reportVersion < 14f)
                throw new ArgumentException("Report version not supported in the serialization", "reportVersion");

            List<BitArray> serializedDataList = new List<BitArray>();

            // From here the current layout is written. Its field order must match what Deserialize
            // reads for a header Version of 14 or 15, which skips the notification flag and
            // destination block that only 13.x carries.
            WriteHeader(serializedDataList, protocolVersion, reportVersion, report);

            // Is Tranship From or To
            if (report.IsTranshipmentFrom)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            // The true argument selects the LatLongTime form that the reader uses for versions
            // above 12. Versions 3 to 12 use the two-argument overload and are read with false.
            WriteLatLongTime(serializedDataList, report.OperationLatLongTime, true);

            // A non-null Port takes precedence: the flag is true and only the port ID follows, so
            // RelevantArea is not written even if it is set. Otherwise a false flag and the area
            // follow.
            if (report.Port != null)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));

                WriteRelevantArea(serializedDataList, report.RelevantArea, reportVersion);
            }

            // Null and empty are both sent as absent, so an empty CFR comes back from Deserialize
            // unassigned rather than as an empty string.
            if (!string.IsNullOrEmpty(report.OtherVesselCFR))
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            // The radio call sign has no presence flag and is always written with its embedded
            // length, so the reader reads it unconditionally.
            serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselRC, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS));

            // E1 was first country id was encoded b6 other reports changed to b8
            if (reportVersion == 1)
                serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselCountry.ID, 6));
            else
                serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselCountry.ID, 8));

            // Transhipped species use the flag pattern true, true, false, false, true, and
            // ReadSpecies in Deserialize receives the same pattern.
            WriteSpecies(serializedDataList, report.Species, true, true, false, false, true, reportVersion);

            // No bit in the stream marks whether this list is present. The reader must evaluate
            // the same destination check to know whether to read it.
            if (report.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoard))
            {
                WriteSpecies(serializedDataList, report.SpeciesOnBoard, false, false, false, false, false, reportVersion);
            }

            // Written last for versions above 12. The reader calls ReadSvalbardAuthorization with
            // the area it read, null when a port was sent, to decide whether bits follow.
            CheckIfIsToWriteSvalbardAuthorization(serializedDataList, report.Port != null ? null : report.RelevantArea, report.SvalbardAuthorization);

            return MergeMessageItems(serializedDataList);
        }

        /// <summary>
        /// Expects reportWithHeader to be a TranshipmentReport with its header, including Version,
        /// already read, and curIndex pointing just past that header; curIndex is advanced past
        /// every field read. Only the upper version bound is checked, so any header Version up to
        /// 15 is decoded. Layout choices come from comparing Version with 1, 12, 13 and 14.
        /// </summary>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            TranshipmentReport reportBase = reportWithHeader as TranshipmentReport;
            if (reportBase == null)
            {
                throw new ArgumentNullException("report");
            }
            if (reportBase.Version > CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + reportBase.Version);
            }

            // Is Tranship From or To
            reportBase.IsTranshipmentFrom = Converter.RetrieveBoolean(serializedData, ref curIndex);

            // Only versions strictly between 13 and 14 carry this flag, matching
            // SerializeV131To133, which writes it right after the from flag. Version 13 itself and
            // versions 14 and above do not carry it.
            if (reportBase.Version > 13 && reportBase.Version < 14)
            {
                // Is Notification
                reportBase.IsNotification = Converter.RetrieveBoolean(serializedData, ref curIndex);
            }

            reportBase.OperationLatLongTime = new LatLongTime();

            // Versions above 12 read the form written with true by SerializeV13 and later.
            // Versions 12 and below read the form matching the two-argument writes in SerializeV3
            // to SerializeV12.
            if (reportBase.Version > 12)
            {
                ReadLatLongTime(serializedData, reportBase.OperationLatLongTime, ref curIndex, true);
            }
            else
            {
                ReadLatLongTime(serializedData, reportBase.OperationLatLongTime, ref curIndex, false);
            }

            // Detect if is in port
            bool isInPort = Converter.RetrieveBoolean(serializedData, ref curIndex);

            // Port and RelevantArea are exclusive in the stream, so this method assigns only one
            // of them. When a port is read, RelevantArea is not touched here.
            if (isInPort)
            {
                reportBase.Port = new Port();
                // Extract the port code
                reportBase.Port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);

            }
            else
            {
                reportBase.RelevantArea = ReadRelevantArea(serializedData, ref curIndex, reportBase.Version);
            }

            // Cfr
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                // When the flag is false, OtherVesselCFR is left as it was.
                reportBase.OtherVesselCFR = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS);
            }

            // Radio Call Sign
            reportBase.OtherVesselRC = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS);

            // The header Version alone selects the country width, so a stream must be read with
            // the version it was written with. An ID written in 8 bits but read as version 1 would
            // shift every later field by 2 bits.
            reportBase.OtherVesselCountry = new Country();
            // E1 was first country id was encoded b6 other reports changed to b8
            if (reportBase.Version == 1)
                reportBase.OtherVesselCountry.ID = Converter.RetrieveNumber(serializedData, ref curIndex, 6);
            else
                reportBase.OtherVesselCountry.ID = Converter.RetrieveNumber(serializedData, ref curIndex, 8);

            reportBase.Species = new List<Specie>();
            // These flags match the transhipped-species write in every serializer, so the same bit
            // count is consumed.
            ReadSpecies(serializedData, reportBase.Species, ref curIndex, true, true, false, false, true, reportBase.Version);

            // Precedence groups this as (13 < Version < 14 and (SpeciesOnBoard or
            // SpeciesOnBoardMrn)) or SpeciesOnBoard. So a 13.2 report with only the
            // SpeciesOnBoardMrn destination reads the list, while a 14 report with only that
            // destination does not. This mirrors the checks in SerializeV131To133 and Serialize.
            if ((reportBase.Version > 13 && reportBase.Version < 14 && (reportBase.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoard) || reportBase.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoardMrn)) || reportBase.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoard)))
            {
                reportBase.SpeciesOnBoard = new List<Specie>();
                ReadSpecies(serializedData, reportBase.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportBase.Version);
            }

            // Svalbard data exists from version 13 on. The writer passes null as the area when a
            // port was sent, and here RelevantArea is assigned only in the non-port branch above.
            if (reportBase.Version > 12)
            {
                reportBase.SvalbardAuthorization = ReadSvalbardAuthorization(serializedData, ref curIndex, reportBase.RelevantArea);
            }

            // The destination block exists only for 13.x and only when IsTranshipmentTo is true.
            // It is read after the Svalbard data, just as SerializeV131To133 writes it last.
            if (reportBase.Version > 13 && reportBase.Version < 14)
            {
                // OtherVesselPortDestination or OtherVesselAreaDestination
                if (reportBase.IsTranshipmentTo)
                {
                    if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                    {
                        reportBase.OtherVesselPortDestination = new Port();
                        // The destination port ID is a fixed 15 bits here and in
                        // SerializeV131To133, independent of ENCODING_PORT_ID_BITS used for the
                        // operation port.
                        reportBase.OtherVesselPortDestination.ID = Converter.RetrieveNumber(serializedData, ref curIndex, 15);

                    }
                    else
                    {
                        reportBase.OtherVesselAreaDestination = ReadRelevantArea(serializedData, ref curIndex, reportBase.Version);
                    }
                }
            }

            return reportBase;
        }

        /// <summary>
        /// Writes the version 3 layout through the header overload that takes a uint version. Field
        /// order is the same as in the version 10 to 12 writers: no notification flag, no Svalbard
        /// data, and an 8-bit country ID.
        /// </summary>
        private BitArray SerializeV3(TranshipmentReport report)
        {
            List<BitArray> serializedDataList = new List<BitArray>();

            WriteHeader(serializedDataList, (uint)3, report);

            // Is Tranship From or To
            if (report.IsTranshipmentFrom)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            // The two-argument call is the form that Deserialize reads with false for versions up
            // to 12.
            WriteLatLongTime(serializedDataList, report.OperationLatLongTime);

            if (report.Port != null)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));

                // The literal version must equal the header version written above, because
                // ReadRelevantArea is given the header Version when decoding.
                WriteRelevantArea(serializedDataList, report.RelevantArea, 3);
            }

            // Null and empty both produce a false flag, the same rule as string.IsNullOrEmpty in
            // the current layout.
            if (report.OtherVesselCFR != null && report.OtherVesselCFR != "")
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselRC, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS));
            serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselCountry.ID, 8));

            WriteSpecies(serializedDataList, report.Species, true, true, false, false, true, 3);

            if (report.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoard))
            {
                WriteSpecies(serializedDataList, report.SpeciesOnBoard, false, false, false, false, false, 3);
            }

            return MergeMessageItems(serializedDataList);
        }

        /// <summary>
        /// Same field order as SerializeV3. Only the version passed to the header, area and species
        /// helpers differs, so any layout change between 3 and 10 lies inside those helpers.
        /// </summary>
        private BitArray SerializeV10(TranshipmentReport report)
        {
            List<BitArray> serializedDataList = new List<BitArray>();

            WriteHeader(serializedDataList, (uint)10, report);

            // Is Tranship From or To
            if (report.IsTranshipmentFrom)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            WriteLatLongTime(serializedDataList, report.OperationLatLongTime);

            if (report.Port != null)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));

                WriteRelevantArea(serializedDataList, report.RelevantArea, 10);
            }

            if (report.OtherVesselCFR != null && report.OtherVesselCFR != "")
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselRC, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS));
            serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselCountry.ID, 8));

            WriteSpecies(serializedDataList, report.Species, true, true, false, false, true, 10);

            if (report.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoard))
            {
                WriteSpecies(serializedDataList, report.SpeciesOnBoard, false, false, false, false, false, 10);
            }

            return MergeMessageItems(serializedDataList);
        }

        /// <summary>
        /// Same structure as SerializeV10, with 11 passed to every helper.
        /// </summary>
        private BitArray SerializeV11(TranshipmentReport report)
        {
            List<BitArray> serializedDataList = new List<BitArray>();

            WriteHeader(serializedDataList, (uint)11, report);

            // Is Tranship From or To
            if (report.IsTranshipmentFrom)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            WriteLatLongTime(serializedDataList, report.OperationLatLongTime);

            if (report.Port != null)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));

                WriteRelevantArea(serializedDataList, report.RelevantArea, 11);
            }

            if (report.OtherVesselCFR != null && report.OtherVesselCFR != "")
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselRC, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS));
            serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselCountry.ID, 8));

            WriteSpecies(serializedDataList, report.Species, true, true, false, false, true, 11);

            if (report.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoard))
            {
                WriteSpecies(serializedDataList, report.SpeciesOnBoard, false, false, false, false, false, 11);
            }

            return MergeMessageItems(serializedDataList);
        }

        /// <summary>
        /// Version 12 is the last layout with the two-argument LatLongTime write and without
        /// Svalbard data; Deserialize tests Version &gt; 12 for both.
        /// </summary>
        private BitArray SerializeV12(TranshipmentReport report)
        {
            List<BitArray> serializedDataList = new List<BitArray>();

            WriteHeader(serializedDataList, (uint)12, report);

            // Is Tranship From or To
            if (report.IsTranshipmentFrom)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            WriteLatLongTime(serializedDataList, report.OperationLatLongTime);

            if (report.Port != null)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));

                WriteRelevantArea(serializedDataList, report.RelevantArea, 12);
            }

            if (report.OtherVesselCFR != null && report.OtherVesselCFR != "")
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselRC, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS));
            serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselCountry.ID, 8));

            WriteSpecies(serializedDataList, report.Species, true, true, false, false, true, 12);

            if (report.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoard))
            {
                WriteSpecies(serializedDataList, report.SpeciesOnBoard, false, false, false, false, false, 12);
            }

            return MergeMessageItems(serializedDataList);
        }

        /// <summary>
        /// Differs from version 12 in two ways: LatLongTime is written with true, and Svalbard
        /// authorization data is appended after the species lists. Deserialize gates both on
        /// Version &gt; 12.
        /// </summary>
        private BitArray SerializeV13(TranshipmentReport report)
        {
            List<BitArray> serializedDataList = new List<BitArray>();

            WriteHeader(serializedDataList, (uint)13, report);

            // Is Tranship From or To
            if (report.IsTranshipmentFrom)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            WriteLatLongTime(serializedDataList, report.OperationLatLongTime, true);

            if (report.Port != null)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));

                WriteRelevantArea(serializedDataList, report.RelevantArea, 13);
            }

            if (report.OtherVesselCFR != null && report.OtherVesselCFR != "")
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselRC, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS));
            serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselCountry.ID, 8));

            WriteSpecies(serializedDataList, report.Species, true, true, false, false, true, 13);

            if (report.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoard))
            {
                WriteSpecies(serializedDataList, report.SpeciesOnBoard, false, false, false, false, false, 13);
            }

            // This must stay after both species lists, because Deserialize reads the Svalbard data
            // only after reading them.
            CheckIfIsToWriteSvalbardAuthorization(serializedDataList, report.Port != null ? null : report.RelevantArea, report.SvalbardAuthorization);

            return MergeMessageItems(serializedDataList);
        }

        /// <summary>
        /// Writes the 13.1 to 13.3 layout. It adds a notification flag after the from flag, also
        /// sends the on-board list for the SpeciesOnBoardMrn destination, and appends a destination
        /// block when the vessel is transhipping to another. The header uses protocol version E4
        /// regardless of the protocolVersion that Serialize received.
        /// </summary>
        private BitArray SerializeV131To133(TranshipmentReport report, float reportVersion)
        {
            List<BitArray> serializedDataList = new List<BitArray>();

            WriteHeader(serializedDataList, LORVORIXProtocolVersion.E4, reportVersion, report);

            // Is Tranship From or To
            if (report.IsTranshipmentFrom)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            // Is Notification
            if (report.IsNotification)
            {
                // Deserialize reads this flag only for versions strictly between 13 and 14,
                // immediately after the from flag.
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            WriteLatLongTime(serializedDataList, report.OperationLatLongTime, true);

            if (report.Port != null)
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.Port.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));

                WriteRelevantArea(serializedDataList, report.RelevantArea, reportVersion);
            }

            if (report.OtherVesselCFR != null && report.OtherVesselCFR != "")
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS));
            }
            else
            {
                serializedDataList.Add(Converter.ConvertBooleanToBits(false));
            }

            serializedDataList.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselRC, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS));

            // E1 was first country id was encoded b6 other reports changed to b8
            if (reportVersion == 1)
                serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselCountry.ID, 6));
            else
                serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselCountry.ID, 8));

            WriteSpecies(serializedDataList, report.Species, true, true, false, false, true, reportVersion);

            // Either destination entity triggers the on-board list. Deserialize applies this pair
            // of checks only for 13.x; in 14 and above only SpeciesOnBoard counts.
            if (report.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoard) || report.ContainsReportDestinationEntity((int)EntityTypeEnum.SpeciesOnBoardMrn))
            {
                WriteSpecies(serializedDataList, report.SpeciesOnBoard, false, false, false, false, false, reportVersion);
            }

            CheckIfIsToWriteSvalbardAuthorization(serializedDataList, report.Port != null ? null : report.RelevantArea, report.SvalbardAuthorization);

            // The block is written only when IsTranshipmentTo is set. The reader tests the same
            // property, so the property must have the same value on both sides for the bits to
            // line up.
            if (report.IsTranshipmentTo)
            {
                // A destination port takes precedence over a destination area: a true flag and a
                // 15-bit ID are written, otherwise a false flag and the area encoded for this
                // version.
                if (report.OtherVesselPortDestination != null)
                {
                    serializedDataList.Add(Converter.ConvertBooleanToBits(true));
                    serializedDataList.Add(Converter.ConvertNumberToBits((ulong)report.OtherVesselPortDestination.ID, 15));
                }
                else
                {
                    serializedDataList.Add(Converter.ConvertBooleanToBits(false));

                    WriteRelevantArea(serializedDataList, report.OtherVesselAreaDestination, reportVersion);
                }
            }

            return MergeMessageItems(serializedDataList);
        }
    }
}
