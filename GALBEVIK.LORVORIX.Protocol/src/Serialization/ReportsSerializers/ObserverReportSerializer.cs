/*
 * Converts an observer report to and from a bit stream. After the header, the stream carries the
 * relevant area and three species lists (captured, discarded and undersize). Next comes an
 * optional block of directed FAO species IDs, then the fishing gear and the processing type, whose
 * width depends on the version. The stream ends with three approval flags, the observer name and
 * optional free text. Deserialize mirrors Serialize step for step and relies on the header version
 * already set on the report, so any field added to one method must be added to the other at the
 * same position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers {
	public class ObserverReportSerializer : ReportSerializer {
		/// <summary>
		/// Any decoded report version above this value is rejected by Deserialize.
		/// </summary>
		public override float CurrentReportVersion { get { return 14.0f; } }

		public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion) {
			if (reportToSerialize == null) {
				throw new ArgumentNullException("reportToSerialize");
			}
			ObserverReport report = reportToSerialize as ObserverReport;
			if (report == null) {
				throw new ArgumentException("Report type invalid", "reportToSerialize");
			}
			List<BitArray> messageItems = new List<BitArray>();

			WriteHeader(messageItems, protocolVersion, reportVersion, report);
			WriteRelevantArea( messageItems, report.RelevantArea, reportVersion );
			WriteSpecies( messageItems, report.CapturedSpecies, reportVersion: reportVersion );
			WriteSpecies( messageItems, report.DiscardedSpecies, reportVersion: reportVersion );
			WriteSpecies( messageItems, report.UndersizeSpecies, reportVersion: reportVersion );
			// The directed species block is a presence flag, then a count, then a 14-bit ID for
			// each species. A null or empty list writes only the false flag.
			if ( report.DirectedSpecies != null && report.DirectedSpecies.Count > 0 ) {
				messageItems.Add( Converter.ConvertBooleanToBits( true ) );
				messageItems.Add( Converter.ConvertNumberToBits( report.DirectedSpecies.Count, ENCODING_TARGET_FAO_SPECIE_COUNT_BITS ) );
				foreach ( FAOSpecie specie in report.DirectedSpecies ) {
					messageItems.Add( Converter.ConvertNumberToBits( specie.ID, 14 ) );
				}
			} else {
				messageItems.Add( Converter.ConvertBooleanToBits( false ) );
			}
			WriteFishingGearProperties( messageItems, report.FishingGear, reportVersion );
			// The range test picks the field width. Versions 13.0 and 13.5 write 6 bits, while
			// 12.0 and 14.0 write 5. Deserialize applies the same range to the header version, so
			// both sides agree on the width.
			if ( reportVersion >= 13 && reportVersion < 14 ) {
				// Simulate bug from before
				messageItems.Add( Converter.ConvertNumberToBits( report.BasicFishProcessingType.ID, 6 ) );
			} else {
				messageItems.Add( Converter.ConvertNumberToBits( report.BasicFishProcessingType.ID, 5 ) );
			}
			messageItems.Add( Converter.ConvertBooleanToBits( report.LogBookApproved ) );
			messageItems.Add( Converter.ConvertBooleanToBits( report.ReportsApproved ) );
			messageItems.Add( Converter.ConvertBooleanToBits( report.HasApparentInfringements ) );
			messageItems.Add( Converter.ConvertStringWithEmbeddedSizeToBits( report.ObserverName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, false ) );
			// An empty or null free text is sent as a single false flag instead of a zero-length
			// string.
			if ( !string.IsNullOrEmpty( report.FreeText ) ) {
				messageItems.Add( Converter.ConvertBooleanToBits( true ) );
				messageItems.Add( Converter.ConvertStringWithEmbeddedSizeToBits( report.FreeText, ENCODING_FREE_TEXT_MAXCHARS_BITS, true, false ) );
			} else {
				messageItems.Add( Converter.ConvertBooleanToBits( false ) );
			}

			return MergeMessageItems(messageItems);
		}

		/// <summary>
		/// The header has already been read into reportWithHeader, so report.Version is known and
		/// curIndex points at the first body field.
		/// </summary>
		public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader) {
			ObserverReport report = reportWithHeader as ObserverReport;
			if (report == null) {
				throw new ArgumentNullException("report");
			}
			if (report.Version > this.CurrentReportVersion) {
				throw new ArgumentException("Unsuported report version: " + report.Version.ToString());
			}

			report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex, report.Version);
			report.CapturedSpecies = new List<Specie>();
			ReadSpecies(serializedData, report.CapturedSpecies, ref curIndex, reportVersion: report.Version);
			report.DiscardedSpecies = new List<Specie>();
			ReadSpecies(serializedData, report.DiscardedSpecies, ref curIndex, reportVersion: report.Version);
			report.UndersizeSpecies = new List<Specie>();
			ReadSpecies(serializedData, report.UndersizeSpecies, ref curIndex, reportVersion: report.Version);
			// When the flag is false, DirectedSpecies is not assigned and keeps whatever
			// reportWithHeader held. A list sent empty is therefore not rebuilt as an empty list.
			if ( Converter.RetrieveBoolean( serializedData, ref curIndex ) ) {
				int nbDirectedFAOSpecies = Converter.RetrieveNumber( serializedData, ref curIndex, ENCODING_TARGET_FAO_SPECIE_COUNT_BITS );
				report.DirectedSpecies = new List<FAOSpecie>();
				for ( int i = 0; i < nbDirectedFAOSpecies; i++ ) {
					FAOSpecie specie = new FAOSpecie();
					specie.ID = Converter.RetrieveNumber( serializedData, ref curIndex, 14 );
					report.DirectedSpecies.Add( specie );
				}
			}
			report.FishingGear = new FishingGear();
			ReadFishingGearProperties( serializedData, report.FishingGear, report.Version, ref curIndex );
			report.BasicFishProcessingType = new BELNETEC.LORVORIX.Protocol.Model.ItemTypes.BasicFishProcessingType();
			if ( report.Version >= 13 && report.Version < 14 ) { // Simulate bug from before
				report.BasicFishProcessingType.ID = Converter.RetrieveNumber( serializedData, ref curIndex, 6 );
			} else {
				report.BasicFishProcessingType.ID = Converter.RetrieveNumber( serializedData, ref curIndex, 5 );
			}
			// The three flags are read in the order Serialize wrote them: log book, reports, then
			// apparent infringements.
			report.LogBookApproved = Converter.RetrieveBoolean( serializedData, ref curIndex );
			report.ReportsApproved = Converter.RetrieveBoolean( serializedData, ref curIndex );
			report.HasApparentInfringements = Converter.RetrieveBoolean( serializedData, ref curIndex );
			report.ObserverName = Converter.RetrieveStringWithEmbeddedSize( serializedData, ref curIndex, ENCODING_MASTER_NAME_MAXCHARS_BITS, acceptEmptyStrings: false );
			// FreeText is assigned only when its flag is set, matching the writer's handling of
			// empty text.
			if ( Converter.RetrieveBoolean( serializedData, ref curIndex ) ) {
				report.FreeText = Converter.RetrieveStringWithEmbeddedSize( serializedData, ref curIndex, ENCODING_FREE_TEXT_MAXCHARS_BITS, acceptEmptyStrings: false );
			}

			return report;
		}
	}
}
