using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    /// <summary>
    /// Serializer/Deserializer for activity without fishing report.
    /// </summary>
    public class ActivityWithoutFishingReportSerializer : ReportSerializer
    {
        /// <summary>
        /// Gets the version of the current report supported by this serializer.
        /// </summary>
        /// <value>The version of the current report supported by this serializer.</value>
        public override float CurrentReportVersion
        {
            // Reports with a header version above this value are rejected by Deserialize before
            // any body field is read.
            get { return 14.0f; }
        }

        /// <summary>
        /// Serializes a report object passed as parameter.
        /// </summary>
        /// <param name="reportToSerialize">The object of type report to be serialized.</param>
        /// <param Name="protocolVersion">Protocol version.</param>
        /// <param Name="reportVersion">Report version.</param>
        /// <returns>A bit array corresponding to the specified report.</returns>
        public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion,
                                           float reportVersion)
        {
            if (reportToSerialize == null)
            {
                throw new ArgumentNullException("reportToSerialize");
            }

            var report = reportToSerialize as ActivityWithoutFishingReport;

            if (report == null)
            {
                throw new ArgumentException("Report type invalid", "reportToSerialize");
            }

            // Versions 1 and 2 are written by dedicated methods; every other version takes the
            // general layout below, which matches version 2 apart from how the header and relevant
            // area are written.
            if (reportVersion == 1.0f)
            {
                return SerializeV1(report);
            }

            if (reportVersion == 2.0f)
            {
                return SerializeV2(report);
            }

            var messageItems = new List<BitArray>();

            WriteHeader(messageItems, protocolVersion, reportVersion, report);

            // Field order here must mirror Deserialize exactly, since the reader has no field tags
            // and only advances curIndex by the widths it expects.
            messageItems.Add(new BitArray(1, report.LastReportMarker));
            messageItems.Add(new BitArray(1, report.InspectionMarker));
            // The activity ID takes 4 bits, so only values 0 to 15 can round-trip.
            messageItems.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            // A one-bit presence flag precedes the partner block, so a null partner costs a single
            // bit on the wire.
            if (report.PartnerVessel != null)
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartner(messageItems, report.PartnerVessel);
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

            WriteRelevantArea(messageItems, report.RelevantArea, reportVersion);
            messageItems.Add(Converter.ConvertDateTimeToBits(report.DateTime));

            return MergeMessageItems(messageItems);
        }

        /// <summary>
        /// Deserializes the serialized data passed as parameter in the corresponding report object.
        /// </summary>
        /// <param name="serializedData">A bit array corresponding to the serialized data.</param>
        /// <param Name="protocolVersion">The protocol version used for the messages.</param>
        /// <param Name="curIndex">The index where the report begins in the serialized data</param><param Name="reportWithHeader">The report serialized.</param>
        /// <returns>The report deserialized.</returns>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            var report = reportWithHeader as ActivityWithoutFishingReport;

            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            // The body layout depends on the version already read from the header, so the header
            // must have been parsed into reportWithHeader before this call.
            if (report.Version > CurrentReportVersion)
            {
                throw new ArgumentException("Unsuported report version: " + report.Version);
            }
            
            report.LastReportMarker = Converter.RetrieveBoolean(serializedData, ref curIndex);
            
            report.InspectionMarker = Converter.RetrieveBoolean(serializedData, ref curIndex);
            
            report.VesselActivity = new VesselActivity();
            report.VesselActivity.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_VESSEL_ACTIVITY_BITS);

            // Only version 1 reports sent to the NORWAY destination carry the call-sign flag; when
            // that condition is false, no bit is consumed, matching SerializeV1.
            if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NORWAY) && report.Version < 2 && Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.PartnerVesselRadioCallSign = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex,
                    ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false);
            }
            
            // Version 1 has no partner-vessel flag at all, so reading it there would shift every
            // later field by one bit.
            if (report.Version > 1 && Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.PartnerVessel = ReadPairFishingPartner(serializedData, ref curIndex);
            }

            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex, report.Version);
            report.DateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);

            return report;
        }
        
        /// <summary>
        /// Writes the version 1 layout, in which the partner is identified only by a radio call
        /// sign and only for the NORWAY destination.
        /// </summary>
        private BitArray SerializeV1(ActivityWithoutFishingReport report)
        {
            var messageItems = new List<BitArray>();

            WriteHeader(messageItems, 1, report);

            messageItems.Add(new BitArray(1, report.LastReportMarker));
            messageItems.Add(new BitArray(1, report.InspectionMarker));
            messageItems.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NORWAY))
            {
                // A null or empty call sign is sent as a false flag, so the reader sees it as
                // absent and leaves the property unset.
                if (!string.IsNullOrEmpty(report.PartnerVesselRadioCallSign))
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.PartnerVesselRadioCallSign,
                        ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false, false));
                }
                else
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                }
            }
            
            WriteRelevantArea(messageItems, report.RelevantArea, 1);
            messageItems.Add(Converter.ConvertDateTimeToBits(report.DateTime));

            return MergeMessageItems(messageItems);
        }
        
        /// <summary>
        /// Writes the version 2 layout, which replaces the call sign with a full pair-fishing
        /// partner block.
        /// </summary>
        private BitArray SerializeV2(ActivityWithoutFishingReport report)
        {
            var messageItems = new List<BitArray>();

            WriteHeader(messageItems, 2, report);
            
            messageItems.Add(new BitArray(1, report.LastReportMarker));
            messageItems.Add(new BitArray(1, report.InspectionMarker));
            messageItems.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            if (report.PartnerVessel != null)
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartner(messageItems, report.PartnerVessel);
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }
            
            WriteRelevantArea(messageItems, report.RelevantArea, 2);
            messageItems.Add(Converter.ConvertDateTimeToBits(report.DateTime));

            return MergeMessageItems(messageItems);
        }
    }
}
