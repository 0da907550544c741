/*
 * Converts a prior notification of transfer report to and from a bit stream. After the header, the
 * stream carries the estimated operation position and time, the tug boat name, the tug's ICCAT
 * number, the number of cages towed and a species list with landed quantities, catch dates and
 * weight as quantity. Deserialize reads these fields in the same order from a report whose header
 * is already decoded. Both methods decide the triggering position flag with the same version test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers {
	public class PriorNotificationOfTransferReportSerializer : ReportSerializer {
		public override float CurrentReportVersion { get { return 14.0f; } }

		public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion) {
			if (reportToSerialize == null) {
				throw new ArgumentNullException("reportToSerialize");
			}
			PriorNotificationOfTransferReport report = reportToSerialize as PriorNotificationOfTransferReport;
			if (report == null) {
				throw new ArgumentException("Report type invalid", "reportToSerialize");
			}
			List<BitArray> messageItems = new List<BitArray>();

			WriteHeader(messageItems, protocolVersion, reportVersion, report);
			// The triggering position flag depends on the header version, which the reader uses
			// for the same test.
			WriteLatLongTime(messageItems, report.EstimatedOperationLatLongTime, triggeringLatLong : reportVersion > 12);
			// Both strings carry an embedded length prefix, so the reader learns each string's
			// size from the stream itself.
			messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.TugBoatName, ENCODING_VESSEL_NAME_STRING_LENGTH_BITS, false, false));
			messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.TugBoatICCAT, ENCODING_ICCAT_NUMBER_STRING_LENGTH_BITS, false, false));
			messageItems.Add(Converter.ConvertNumberToBits(report.NumberOfCagesTowed, ENCODING_CAGES_TOWED_BITS));
			// These three species options must match the flags passed to ReadSpecies, or the
			// reader will take a different number of bits for each species.
			WriteSpecies( messageItems, report.Species, includeLandedOrTranshipedQuantities: true, includeCatchDate: true, includeWeightOfFishAsQuantity: true, reportVersion: reportVersion );

			return MergeMessageItems(messageItems);
		}

		public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader) {
			PriorNotificationOfTransferReport report = reportWithHeader as PriorNotificationOfTransferReport;
			if (report == null) {
				throw new ArgumentNullException("report");
			}
			if (report.Version > this.CurrentReportVersion) {
				throw new ArgumentException("Unsuported report version: " + report.Version.ToString());
			}

			report.EstimatedOperationLatLongTime = new LatLongTime();
			// The reader enables the triggering flag for versions above 12, matching the writer.
			ReadLatLongTime(serializedData, report.EstimatedOperationLatLongTime, ref curIndex, triggeringLatLong : report.Version > 12);
			report.TugBoatName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_VESSEL_NAME_STRING_LENGTH_BITS, false);
			report.TugBoatICCAT = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_ICCAT_NUMBER_STRING_LENGTH_BITS, acceptEmptyStrings: false);
			report.NumberOfCagesTowed = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_CAGES_TOWED_BITS);
			// ReadSpecies fills the list already held in report.Species instead of assigning a new
			// one, unlike the other reference fields here.
			ReadSpecies( serializedData, report.Species, ref curIndex, includeLandedOrTranshipedQuantities: true, includeCatchDate: true, includeWeightOfFishAsQuantity: true, reportVersion: report.Version );

			return report;
		}
	}
}
