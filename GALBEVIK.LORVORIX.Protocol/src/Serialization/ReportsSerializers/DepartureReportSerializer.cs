/*
 * Converts a departure report to and from a packed bit sequence whose field layout depends on the
 * report version. Serialize checks the report type and sends versions 4, 10, 11, 12 and the
 * 13–13.3 range to their own private writers, rejects any other version below 14, and writes the
 * current layout itself for 14 and above. Every writer appends one BitArray per field to a list in
 * a fixed order and merges the list at the end. Deserialize starts after a header already parsed
 * into the report it is given, and reads the same fields in the same order from the shared
 * curIndex cursor, changing encoding details by report.Version. Fields are located only by
 * position, so a change to the order or bit width on one side must be mirrored on the other.
 */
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
    /// De/serializes the <see cref="DepartureReport"/> according to the report version.
    /// </summary>
    public class DepartureReportSerializer
        : ReportSerializer
    {
        #region Public Properties

        /// <summary>
        /// Gets the current report version.
        /// </summary>
        public override float CurrentReportVersion
        {
            // Deserialize rejects any report whose version is above this value; Serialize never
            // reads it, so a requested version above 14 falls through to the current layout.
            get { return 14; }
        }

        #endregion

        #region Public Methods 
        /// <summary>
        /// Serialize the specified departure report.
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

            // The as-cast gives null for any other Report subtype, so a wrong type gets an
            // ArgumentException here, while a null report was already rejected with
            // ArgumentNullException.
            DepartureReport report = reportToSerialize as DepartureReport;

            if(report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }
            #endregion

            // Versions are matched with exact float equality, so only 4, 10, 11 and 12 hit these
            // branches; a value such as 12.5 matches none of them.
            if (reportVersion == 4)
            {
                return this.SerializeV4(report);
            }
            else if(reportVersion == 10)
            {
                return this.SerializeV10(report);
            }
            else if(reportVersion == 11)
            {
                return this.SerializeV11(report);
            }
            else if(reportVersion == 12)
            {
                return this.SerializeV12(report);
            }
            else if(reportVersion >= 13 && reportVersion <= 13.3f)
            {
                // Covers 13 itself and 13.1, 13.2 and 13.3; protocolVersion and the exact version
                // are passed on because SerializeV13 varies the string encoding within this range.
                return this.SerializeV13(report, protocolVersion, reportVersion);
            }
            else if(reportVersion < 14)
            {
                // Any version below 14 not matched above, for example 5, 9 or 12.5, is rejected;
                // 14 and higher continue to the current layout below.
                throw new ArgumentException("Report version not supported in the serialization", "reportVersion");
            }

            // Each field becomes its own BitArray in this list, so the order of Add calls is the
            // order on the wire.
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            // Unlike SerializeV4 to V12, this header overload receives the protocol version as
            // well as the report version.
            WriteHeader(bitArraysToMerge, protocolVersion, reportVersion, report);

            // The port and activity are sent only as IDs of fixed bit widths, so DeparturePort and
            // VesselActivity must be non-null here.
            bitArraysToMerge.Add(Converter.ConvertDateTimeToBits(report.DepartureDateTime));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.DeparturePort.ID, ENCODING_PORT_ID_BITS));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            WriteFishingGearProperties(bitArraysToMerge, report.FishingGearOnBoard, reportVersion);
            // Non-bait species go first with the first flag true, then bait species with it false;
            // Deserialize reads these two blocks in turn and folds the second into InitialSpecies
            // with IsBait set, so the split here and the merge there must stay symmetric.
            WriteSpecies(bitArraysToMerge, report.InitialSpeciesWithoutBait, true, false, true, false, false, reportVersion);
            WriteSpecies(bitArraysToMerge, report.InitialBaitSpecies, false, false, true, false, false, reportVersion);

            // A presence bit precedes the optional string: true followed by the encoded name, or a
            // lone false bit when the name is null or empty, so an empty name is sent exactly like
            // a missing one and is not restored on reading.
            if(!string.IsNullOrEmpty(report.MasterName))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                // The final argument is false for version 14, matching Deserialize, which passes
                // true only for versions strictly between 13 and 14.
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            if(!string.IsNullOrEmpty(report.MasterAddress))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                // The address size field is 5 bits wide here; Deserialize reads 5 bits for every
                // version outside the 13.x range, which uses 7.
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterAddress, 5, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }
            // Written with no presence bit, so the reader must expect it unconditionally;
            // Deserialize reads it for any version above 12, with
            // ENCODING_APP_VERSION_MAXCHARS_BITS as the size width.
            bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.LORVORIXAppVersion, 3, true, false));

            // The list is merged into the single BitArray returned to the caller, in the order the
            // fields were added.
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
            // reportWithHeader already carries the header, including Version, read by the caller;
            // a report of another type fails the cast and also produces ArgumentNullException.
            DepartureReport report = reportWithHeader as DepartureReport;
            if(report == null)
            {
                throw new ArgumentNullException("report");
            }
            
            // Only versions above 14 are refused; older ones, including 5 to 9 that Serialize has
            // no writer for, are read through the version branches below.
            if(report.Version > this.CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + report.Version);
            }
            #endregion

            // Each Retrieve call advances curIndex past the bits it consumed, so these reads must
            // follow the same order Serialize writes.
            report.DepartureDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);
            // New Port and VesselActivity objects are created holding only the decoded IDs; their
            // other properties keep their defaults.
            report.DeparturePort = new Port();
            report.DeparturePort.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
            report.VesselActivity = new VesselActivity();
            report.VesselActivity.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_VESSEL_ACTIVITY_BITS);

            report.FishingGearOnBoard = new List<FishingGear>();
            // The version is passed down so the gear layout can differ between report versions.
            ReadFishingGearProperties(serializedData, report.FishingGearOnBoard, report.Version, ref curIndex);

            // After reading, this single list holds both non-bait and bait species, while
            // Serialize writes them from InitialSpeciesWithoutBait and InitialBaitSpecies.
            report.InitialSpecies = new List<Specie>();

            // From version 6 the first species block uses a true first flag; earlier data uses
            // false, matching SerializeV4, which writes version 4 with false.
            if(report.Version >= 6f)
            {
                ReadSpecies(serializedData, report.InitialSpecies, ref curIndex, true, false, true, false, false, report.Version);
            }
            else
            {
                ReadSpecies(serializedData, report.InitialSpecies, ref curIndex, false, false, true, false, false, report.Version);
            }

            // A separate bait block exists only from version 5 on; version 4 data has a single
            // species block, as SerializeV4 writes all of InitialSpecies at once.
            if (report.Version >= 5f)
            {
                List<Specie> baitSpecies = new List<Specie>();
                ReadSpecies(serializedData, baitSpecies, ref curIndex, false, false, true, false, false, report.Version);
                if(baitSpecies != null && baitSpecies.Count > 0)
                {
                    baitSpecies.ForEach(x =>
                    {
                        // The wire does not mark species as bait, only their block position, so
                        // the flag is restored here; with 3 non-bait and 2 bait species,
                        // InitialSpecies ends with 5 entries, the last 2 having IsBait true.
                        x.IsBait = true;
                    });
                    report.InitialSpecies.AddRange(baitSpecies);
                }
            }

            // When the presence bit is false no string follows and MasterName keeps its default
            // value.
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                // Only 13.1 to 13.3 satisfy this test; 13 itself and 14 take the else branch,
                // matching the version > 13 test in SerializeV13.
                if(report.Version > 13 && report.Version < 14)
                {
                    report.MasterName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_MASTER_NAME_MAXCHARS_BITS, true);
                }
                else
                {
                    report.MasterName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_MASTER_NAME_MAXCHARS_BITS, false);
                }
            }

            if(Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                if(report.Version > 13 && report.Version < 14)
                {
                    // In the same range the size field widens to 7 bits, mirroring the 13.x branch
                    // of SerializeV13.
                    report.MasterAddress = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, 7, true);//7 pour la version 13 de reportmodel, 7 pour la version 13.1
                }
                else
                {
                    report.MasterAddress = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, 5, false);
                }
            }

            // Versions 12 and below end after the master address, matching SerializeV4 to V12,
            // which write no app version.
            if (report.Version > 12)
            {
                report.LORVORIXAppVersion = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_APP_VERSION_MAXCHARS_BITS, false);
            }

            // curIndex is left just past this report's last field, ready for whatever the caller
            // reads next.
            return report;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 4.
        /// </summary>
        /// <param name="report">The departure report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV4(DepartureReport report)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            // This header overload takes only the report version number, without a protocol
            // version.
            WriteHeader(bitArraysToMerge, 4, report);

            bitArraysToMerge.Add(Converter.ConvertDateTimeToBits(report.DepartureDateTime));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.DeparturePort.ID, ENCODING_PORT_ID_BITS));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            WriteFishingGearProperties(bitArraysToMerge, report.FishingGearOnBoard, 4f);
            // Version 4 writes the whole InitialSpecies list as one block with the first flag
            // false and no separate bait block, which Deserialize reads back through its version
            // below 5 and below 6 paths.
            WriteSpecies(bitArraysToMerge, report.InitialSpecies, false, false, true, false, false, 4f);


            if (!string.IsNullOrEmpty(report.MasterName))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            if (!string.IsNullOrEmpty(report.MasterAddress))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterAddress, 5, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            // No app version follows, so version 4 data ends after the master address.
            return MergeMessageItems(bitArraysToMerge);
        }

        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 10.
        /// </summary>
        /// <param name="report">The departure report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV10(DepartureReport report)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            // Apart from the version number passed to each call, this layout is the same as
            // SerializeV11 and SerializeV12: the split species blocks and flagged master strings,
            // with no app version.
            WriteHeader(bitArraysToMerge, 10, report);

            bitArraysToMerge.Add(Converter.ConvertDateTimeToBits(report.DepartureDateTime));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.DeparturePort.ID, ENCODING_PORT_ID_BITS));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            WriteFishingGearProperties(bitArraysToMerge, report.FishingGearOnBoard, 10f);
            WriteSpecies(bitArraysToMerge, report.InitialSpeciesWithoutBait, true, false, true, false, false, 10f);
            WriteSpecies(bitArraysToMerge, report.InitialBaitSpecies, false, false, true, false, false, 10f);

            if (!string.IsNullOrEmpty(report.MasterName))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            if (!string.IsNullOrEmpty(report.MasterAddress))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterAddress, 5, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            return MergeMessageItems(bitArraysToMerge);
        }
        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 11.
        /// </summary>
        /// <param name="report">The departure report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV11(DepartureReport report)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            WriteHeader(bitArraysToMerge, 11, report);

            bitArraysToMerge.Add(Converter.ConvertDateTimeToBits(report.DepartureDateTime));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.DeparturePort.ID, ENCODING_PORT_ID_BITS));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            WriteFishingGearProperties(bitArraysToMerge, report.FishingGearOnBoard, 11f);
            WriteSpecies(bitArraysToMerge, report.InitialSpeciesWithoutBait, true, false, true, false, false, 11f);
            WriteSpecies(bitArraysToMerge, report.InitialBaitSpecies, false, false, true, false, false, 11f);

            if (!string.IsNullOrEmpty(report.MasterName))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            if (!string.IsNullOrEmpty(report.MasterAddress))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterAddress, 5, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            return MergeMessageItems(bitArraysToMerge);
        }
        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 12.
        /// </summary>
        /// <param name="report">The departure report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV12(DepartureReport report)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            WriteHeader(bitArraysToMerge, 12, report);

            bitArraysToMerge.Add(Converter.ConvertDateTimeToBits(report.DepartureDateTime));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.DeparturePort.ID, ENCODING_PORT_ID_BITS));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            WriteFishingGearProperties(bitArraysToMerge, report.FishingGearOnBoard, 12f);
            WriteSpecies(bitArraysToMerge, report.InitialSpeciesWithoutBait, true, false, true, false, false, 12f);
            WriteSpecies(bitArraysToMerge, report.InitialBaitSpecies, false, false, true, false, false, 12f);

            if (!string.IsNullOrEmpty(report.MasterName))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            if (!string.IsNullOrEmpty(report.MasterAddress))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterAddress, 5, true, false));
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            return MergeMessageItems(bitArraysToMerge);
        }
        /// <summary>
        /// Serializes the supplied <paramref name="report"/> to version 13, 13.1, 13.2 and 13.3.
        /// </summary>
        /// <param name="report">The departure report to serialize.</param>
        /// <returns>The serialized report.</returns>
        private BitArray SerializeV13(DepartureReport report, LORVORIXProtocolVersion protocolVersion, float version)
        {
            List<BitArray> bitArraysToMerge = new List<BitArray>();

            // From 13 on the header is written with the protocol version, as in the current
            // layout.
            WriteHeader(bitArraysToMerge, protocolVersion, version, report);

            bitArraysToMerge.Add(Converter.ConvertDateTimeToBits(report.DepartureDateTime));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.DeparturePort.ID, ENCODING_PORT_ID_BITS));
            bitArraysToMerge.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            WriteFishingGearProperties(bitArraysToMerge, report.FishingGearOnBoard, version);
            WriteSpecies(bitArraysToMerge, report.InitialSpeciesWithoutBait, true, false, true, false, false, version);
            WriteSpecies(bitArraysToMerge, report.InitialBaitSpecies, false, false, true, false, false, version);

            if (!string.IsNullOrEmpty(report.MasterName))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                // An exact 13 takes the else branch; 13.1 to 13.3 use a final argument of true,
                // and for the address a 7-bit size field. For example, version 13.2 writes the
                // address with 7 bits and true, and Deserialize's matching branch reads it the
                // same way.
                if (version > 13 && version < 14)
                {
                    bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, true));
                }
                else
                {
                    bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, false));
                }
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }

            if (!string.IsNullOrEmpty(report.MasterAddress))
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(true));
                if (version > 13 && version < 14)
                {
                    bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterAddress, 7, true, true));//7 pour la version 13 de reportmodel, 7 pour la version 13.1
                }
                else
                {
                    bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterAddress, 5, true, false));
                }
            }
            else
            {
                bitArraysToMerge.Add(Converter.ConvertBooleanToBits(false));
            }
            // Every 13.x layout ends with the app version, which Deserialize reads because the
            // version is above 12.
            bitArraysToMerge.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.LORVORIXAppVersion, 3, true, false));

            return MergeMessageItems(bitArraysToMerge);
        }
        #endregion
    }
}
