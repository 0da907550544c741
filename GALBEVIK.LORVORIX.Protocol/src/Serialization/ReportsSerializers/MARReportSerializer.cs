/*
 * Converts a MAR report to and from a bit stream and back. Serialize writes the common header, the
 * fishing gear and a triggering position and time. It then writes a flag-led list of MAR entries,
 * each with a fixed-width code, a state code, a quantity and length-prefixed observations.
 * Deserialize receives a report whose header is already decoded and reads the same fields in the
 * same order, advancing the shared bit index. The two methods must stay in step field by field,
 * since the stream holds no tags to resync on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Operations;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers {
	public class MARReportSerializer : ReportSerializer {
		/// <summary>
		/// Each public width property returns its V1 constant, so Serialize and Deserialize take
		/// every field width from one place.
		/// </summary>
		public static int ENCODING_MAR_CODE_LENGTH { get { return ENCODING_MAR_CODE_LENGTH_V1; } }
		public static int ENCODING_MAR_STATE_CODE_LENGTH { get { return ENCODING_MAR_STATE_CODE_LENGTH_V1; } }
		public static int ENCODING_MAR_QUANTITY_BITS { get { return ENCODING_MAR_QUANTITY_BITS_V1; } }
		public static int ENCODING_MAR_OBSERVATIONS_STRING_LENGTH_BITS { get { return ENCODING_MAR_OBSERVATIONS_STRING_LENGTH_BITS_V1; } }


		private const int ENCODING_MAR_CODE_LENGTH_V1 = 12;
		private const int ENCODING_MAR_STATE_CODE_LENGTH_V1 = 3;
		private const int ENCODING_MAR_QUANTITY_BITS_V1 = 5;
		private const int ENCODING_MAR_OBSERVATIONS_STRING_LENGTH_BITS_V1 = 7;

		/// <summary>
		/// Deserialize refuses any report whose decoded header version is higher than this value.
		/// </summary>
		public override float CurrentReportVersion { get { return 13.3f; } }

		public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader) {
			MARReport report = reportWithHeader as MARReport;
			if (report == null) {
				throw new ArgumentNullException("report");
			}
			if (report.Version > this.CurrentReportVersion) {
				throw new ArgumentException("Unsuported report version: " + report.Version.ToString());
			}

			report.FishingGear = new FishingGear();
			ReadFishingGearProperties( serializedData, report.FishingGear, report.Version, ref curIndex );

			report.LatLongTime = new LatLongTime();
			ReadLatLongTime( serializedData, report.LatLongTime, ref curIndex, triggeringLatLong: true );

			report.MARs = new List<MAR>();
			// Each MAR entry is preceded by a true bit, and the false bit written after the last
			// entry ends this loop.
			while ( Converter.RetrieveBoolean( serializedData, ref curIndex ) ) {
				MAR mar = new MAR();
				// RetrieveString takes the index by value, so curIndex is advanced by hand at 8
				// bits per character. The 12-character code moves it 96 bits, and the 3-character
				// state code moves it 24.
				mar.Code = Converter.RetrieveString( serializedData, curIndex, ENCODING_MAR_CODE_LENGTH );
				curIndex += ENCODING_MAR_CODE_LENGTH * 8;
				mar.MARStateCode = Converter.RetrieveString( serializedData, curIndex, ENCODING_MAR_STATE_CODE_LENGTH );
				curIndex += ENCODING_MAR_STATE_CODE_LENGTH * 8;
				// The quantity takes five bits, so only values 0 through 31 fit the field.
				mar.Quantity = (uint)Converter.RetrieveNumber( serializedData, ref curIndex, ENCODING_MAR_QUANTITY_BITS );
				mar.Observations = Converter.RetrieveStringWithEmbeddedSize( serializedData, ref curIndex, ENCODING_MAR_OBSERVATIONS_STRING_LENGTH_BITS, true );

				report.MARs.Add( mar );
			}


			return report;
		}

		public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion) {
			if (reportToSerialize == null) {
				throw new ArgumentNullException("reportToSerialize");
			}
			MARReport report = reportToSerialize as MARReport;
			if (report == null) {
				throw new ArgumentException("Report type invalid", "reportToSerialize");
			}
			List<BitArray> messageItems = new List<BitArray>();

			WriteHeader(messageItems, protocolVersion, reportVersion, report);
			WriteFishingGearProperties( messageItems, report.FishingGear, reportVersion );
			WriteLatLongTime( messageItems, report.LatLongTime, triggeringLatLong: true );

			// A null or empty list writes only the terminating false bit.
			if (report.MARs != null) {
				foreach (MAR item in report.MARs) {
					messageItems.Add( Converter.ConvertBooleanToBits( true ) );
					// The code is forced to exactly 12 characters so the reader's fixed 96-bit
					// step stays aligned. A null or empty code gives 12 spaces, "AB" gives "AB"
					// followed by 10 spaces, and a 15-character code keeps only its first 12.
					string code = new string( ' ', ENCODING_MAR_CODE_LENGTH );
					if ( !string.IsNullOrEmpty( item.Code ) ) {
						code = item.Code.PadRight( ENCODING_MAR_CODE_LENGTH ).Substring( 0, ENCODING_MAR_CODE_LENGTH );
					}
					messageItems.Add( Converter.ConvertStringToBits( code ) );
					// The state code follows the same rule at 3 characters, so the reader's 24-bit
					// step matches.
					string code2 = new string( ' ', ENCODING_MAR_STATE_CODE_LENGTH );
					if ( !string.IsNullOrEmpty( item.MARStateCode ) ) {
						code2 = item.MARStateCode.PadRight( ENCODING_MAR_STATE_CODE_LENGTH ).Substring( 0, ENCODING_MAR_STATE_CODE_LENGTH );
					}
					messageItems.Add( Converter.ConvertStringToBits( code2 ) );
					messageItems.Add( Converter.ConvertNumberToBits( (int) item.Quantity, ENCODING_MAR_QUANTITY_BITS ) );
					// Null observations are sent as an empty string behind the 7-bit length
					// prefix, so the entry still holds a well-formed field.
					string observations = "";
					if ( item.Observations != null ) {
						observations = item.Observations;
					}
					messageItems.Add( Converter.ConvertStringWithEmbeddedSizeToBits( observations, ENCODING_MAR_OBSERVATIONS_STRING_LENGTH_BITS, true, true ) );
				}
			}
			messageItems.Add( Converter.ConvertBooleanToBits( false ) );

			return MergeMessageItems(messageItems);
		}
	}
}
