/*
 * Encodes a species-on-board declaration as a bit stream and decodes it again. Serialize writes
 * the common header and then the species list. Deserialize receives a report whose header is
 * already filled in and reads only the species list, starting at curIndex. Both sides pass the
 * same five false flags to WriteSpecies and ReadSpecies, which keeps the species layout symmetric.
 */
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    public class SpeciesOnBoardDeclarationReportSerializer : ReportSerializer
    {
        /// <summary>
        /// Deserialize rejects any header Version above 14, but Serialize does not check
        /// reportVersion against this value.
        /// </summary>
        public override float CurrentReportVersion
        {
            get
            {
                return 14;
            }
        }

        public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            if (reportToSerialize == null)
            {
                throw new ArgumentNullException("reportToSerialize");
            }
            SpeciesOnBoardDeclarationReport report = reportToSerialize as SpeciesOnBoardDeclarationReport;
            if (report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }

            List<BitArray> serializedDataList = new List<BitArray>();

            WriteHeader(serializedDataList, protocolVersion, reportVersion, report);

            // The five flags and the version must match the ReadSpecies call in Deserialize, or
            // the reader will consume a different number of bits.
            WriteSpecies(serializedDataList, report.SpeciesOnBoard, false, false, false, false, false, reportVersion);

            return MergeMessageItems(serializedDataList);
        }

        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            SpeciesOnBoardDeclarationReport reportBase = reportWithHeader as SpeciesOnBoardDeclarationReport;
            if (reportBase == null)
            {
                throw new ArgumentNullException("report");
            }
            if (reportBase.Version > CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + reportBase.Version);
            }

            // ReadSpecies fills the list it is given, so a new empty list is assigned first.
            reportBase.SpeciesOnBoard = new List<Specie>();
            ReadSpecies(serializedData, reportBase.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportBase.Version);

            return reportBase;
        }
    }
}
