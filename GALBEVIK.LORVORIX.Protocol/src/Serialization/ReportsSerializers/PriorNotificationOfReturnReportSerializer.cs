/*
 * Converts a prior notification of return report to and from a bit stream. After the header, the
 * stream carries the arrival time, the port ID, the relevant area, the landing time and the
 * species on board. The species fields depend on the version, and a further species list is
 * included only for reports addressed to the NORWAY destination. A position and, from version 6,
 * the purpose of call and trip start date follow. Deserialize reads the same sequence using the
 * decoded header version, and from version 8 it also builds a to-be-landed list from the on-board
 * species.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers {
	public class PriorNotificationOfReturnReportSerializer : ReportSerializer {
		/// <summary>
		/// Deserialize refuses reports whose decoded version exceeds this value.
		/// </summary>
		public override float CurrentReportVersion { get { return 15.0f; } }

		public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion) {
			if (reportToSerialize == null) {
				throw new ArgumentNullException("reportToSerialize");
			}
			PriorNotificationOfReturnReport report = reportToSerialize as PriorNotificationOfReturnReport;
			if (report == null) {
				throw new ArgumentException("Report type invalid", "reportToSerialize");
			}
			List<BitArray> messageItems = new List<BitArray>();

			WriteHeader(messageItems, protocolVersion, reportVersion, report);
			messageItems.Add(Converter.ConvertDateTimeToBits(report.PredictedDateTimeOfArrivalToPort));
			messageItems.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
			WriteRelevantArea(messageItems, report.RelevantArea, reportVersion);
			messageItems.Add(Converter.ConvertDateTimeToBits(report.PredictedDateTimeOfLanding));
			// Each species entry widens with the version. Below 7 it has base fields only, at 7 it
			// adds landed or transhipped quantities, and from 8 it also carries weight as
			// quantity. Deserialize uses the same three tiers.
			if ( reportVersion < 7 ) {
				WriteSpecies( messageItems, report.SpeciesOnBoard, reportVersion: reportVersion );
			} else if ( reportVersion == 7 ) {
				WriteSpecies( messageItems, report.SpeciesOnBoard, includeLandedOrTranshipedQuantities: true, reportVersion: reportVersion );
			} else {
				WriteSpecies( messageItems, report.SpeciesOnBoard, includeLandedOrTranshipedQuantities: true, includeWeightOfFishAsQuantity: true, reportVersion: reportVersion );
			}
			// This extra species list is present only when the report lists the NORWAY
			// destination. The reader performs the same test, so the destination set must be known
			// before the body is parsed.
			if ( report.ContainsReportDestinationEntity( ReportDestinationEntity.NORWAY ) ) {
				WriteSpecies(messageItems, report.SpeciesToBeLanded, reportVersion: reportVersion);
			}

			// Versions above 12 add the satellite flag to the position, and Deserialize tests the
			// same bound.
			WriteLatLong(messageItems, report.AreaEnterOrLeaveLatLong, includeSatLatLongFlag: report.Version > 12);
			if (report.Version > 5) {
				// Purpose of call takes 3 bits, so only enum values 0 through 7 fit.
				messageItems.Add(Converter.ConvertNumberToBits((int) report.PurposeOfCall, 3));
				messageItems.Add(Converter.ConvertDateTimeToBits(report.DateTripStarted));
			}

			return MergeMessageItems(messageItems);
		}

		public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader) {
			PriorNotificationOfReturnReport report = reportWithHeader as PriorNotificationOfReturnReport;
			if (report == null) {
				throw new ArgumentNullException("report");
			}
			if (report.Version > this.CurrentReportVersion) {
				throw new ArgumentException("Unsuported report version: " + report.Version.ToString());
			}

			report.PredictedDateTimeOfArrivalToPort = Converter.RetrieveDateTime(serializedData, ref curIndex);
			report.Port = new Port();
			report.Port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
			report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex, report.Version);
			report.PredictedDateTimeOfLanding = Converter.RetrieveDateTime(serializedData, ref curIndex);
			report.SpeciesOnBoard = new List<Specie>();
			// From version 8, each on-board species with a nonzero landed weight is cloned into
			// SpeciesToBeLanded, with the landed quantities moved into the main fields. For
			// example, weight 500, landed weight 120 and landed count 30 give a copy with weight
			// 120, count 30 and both landed fields set to 0. Species whose landed weight is 0 are
			// skipped even if their landed count is set.
			if ( report.Version >= 8 ) {
				ReadSpecies( serializedData, report.SpeciesOnBoard, ref curIndex, includeLandedOrTranshipedQuantities: true, includeWeightOfFishAsQuantity: true, reportVersion: report.Version );
				report.SpeciesToBeLanded = new List<Specie>();
				foreach ( Specie specie in report.SpeciesOnBoard ) {
					if ( specie.LandedOrTranshipedWeightKg != 0 ) {
						Specie specieToLand = specie.Clone() as Specie;
						specieToLand.WeightOfFishKg = specieToLand.LandedOrTranshipedWeightKg;
						specieToLand.LandedOrTranshipedWeightKg = 0;
						specieToLand.NumberOfFish = specieToLand.LandedOrTranshipedNumberOfFish;
						specieToLand.LandedOrTranshipedNumberOfFish = 0;
						report.SpeciesToBeLanded.Add( specieToLand );
					}
				}
			} else if ( report.Version == 7 ) {
				ReadSpecies( serializedData, report.SpeciesOnBoard, ref curIndex, includeLandedOrTranshipedQuantities: true, reportVersion: report.Version );
			} else {
				ReadSpecies( serializedData, report.SpeciesOnBoard, ref curIndex, reportVersion: report.Version );
			}
			// For NORWAY reports, a freshly read list is assigned to SpeciesToBeLanded and takes
			// the place of any list derived above.
			if ( report.ContainsReportDestinationEntity( ReportDestinationEntity.NORWAY ) ) {
				report.SpeciesToBeLanded = new List<Specie>();
				ReadSpecies( serializedData, report.SpeciesToBeLanded, ref curIndex, reportVersion: report.Version );
			}
			if (report.Version > 12) {
				// ReadLatLong fills the AreaEnterOrLeaveLatLong object already held by the report;
				// no new object is created here.
				ReadLatLong(serializedData, report.AreaEnterOrLeaveLatLong, ref curIndex, checkSatLatLongFlag: true);
			} else {
				ReadLatLong(serializedData, report.AreaEnterOrLeaveLatLong, ref curIndex, checkSatLatLongFlag: false);
			}
			if (report.Version > 5) {
				report.PurposeOfCall = (PurposeOfCallType)Converter.RetrieveNumber(serializedData, ref curIndex, 3);
				report.DateTripStarted = Converter.RetrieveDateTime(serializedData, ref curIndex);
			}

			return report;
		}
	}
}
