/*
 * Converts a return to port report to and from a bit stream. After the header, the stream carries
 * the return date and time, the port ID, a reason ID and the fishing gear on board. Deserialize
 * reads the same four fields in the same order from a report whose header is already decoded,
 * creating new Port, reason and gear list objects to hold them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers {
	public class ReturnToPortReportSerializer : ReportSerializer {
		/// <summary>
		/// Deserialize rejects any decoded report version greater than this value.
		/// </summary>
		public override float CurrentReportVersion { get { return 14.0f; } }

		public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion) {
			if (reportToSerialize == null) {
				throw new ArgumentNullException("reportToSerialize");
			}
			ReturnToPortReport report = reportToSerialize as ReturnToPortReport;
			if (report == null) {
				throw new ArgumentException("Report type invalid", "reportToSerialize");
			}
			List<BitArray> messageItems = new List<BitArray>();

			WriteHeader(messageItems, protocolVersion, reportVersion, report);
			messageItems.Add(Converter.ConvertDateTimeToBits(report.ReturnToPortDateTime));
			messageItems.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
			// The reason ID takes 4 bits, so only IDs 0 through 15 fit.
			messageItems.Add(Converter.ConvertNumberToBits(report.ReturnToPortReason.ID, 4));
			WriteFishingGearProperties( messageItems, report.FishingGearOnBoard, reportVersion: reportVersion );

			return MergeMessageItems(messageItems);
		}

		public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader) {
			ReturnToPortReport report = reportWithHeader as ReturnToPortReport;
			if (report == null) {
				throw new ArgumentNullException("report");
			}
			if (report.Version > this.CurrentReportVersion) {
				throw new ArgumentException("Unsuported report version: " + report.Version.ToString());
			}

			report.ReturnToPortDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);
			report.Port = new Port();
			report.Port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
			report.ReturnToPortReason = new BELNETEC.LORVORIX.Protocol.Model.ReturnToPortReason();
			report.ReturnToPortReason.ID = Converter.RetrieveNumber(serializedData, ref curIndex, 4);
			// A new gear list is created before reading, so any gear list already on
			// reportWithHeader is replaced.
			report.FishingGearOnBoard = new List<FishingGear>();
			ReadFishingGearProperties( serializedData, report.FishingGearOnBoard, report.Version, ref curIndex );

			return report;
		}
	}
}
