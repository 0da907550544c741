using System;
using System.Collections;
using System.Collections.Generic;

using BELNETEC.LORVORIX.Protocol.Model;

using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
    ///<summary>
    ///Serializer for the Fish Relocation Report
    ///</summary>
    public class FishRelocationReportSerializer : ReportSerializer
    {       
        /// <summary>
        /// Deserialize rejects any incoming report whose version is above this value, so raising it
        /// is what lets newer forms be read.
        /// </summary>
        public override float CurrentReportVersion { get { return 14.0f; } }//Current form version supported by this class.

        /// <summary>
        /// Serialize report to a auto size BitArray in the format: [REPORT][header][report body]. Following are sizes for this format.
        /// Report Body:
        /// REPORT [TOTAL 1185 bits]
        ///		Header
        ///   		Footer [573 bits]
        ///      Earliest Catch [737 bits]
        ///      		LatLongTime [153 bits]
        ///      		Latest Catch [737 bits]
        ///		Report Data [33-945 bits]
        ///			Receiving Vessel [217-705 bits]
        ///				Header[7 bits]
        ///					Header
        ///				Data [50+(1*667) bits]
        ///					Footer[573 bits]
        ///					Attribute [6 bits]
        ///				  	Vessel Owner [4-88 bits]
        ///				    	HasPhoneNumber[1 bit]
        ///				    	Phone Number [3-35C bits]
        ///			 	 	HasFaxNumber[1 bit]
        ///				    	Fax Number [3-35C bits]
        ///						HasCallSignNumber [1 bit]
        ///						Call Sign Number [3-35C bits]
        ///					Bit that represents whether the vessel has both Codes, only Asset or only Registration [2 bits]
        ///					Fishing License Or Relocation To [32 bits]
        ///					HasAssetNumber [1 bit]
        ///						Asset Number [19 bits]
        ///					HasRegistrationNumber [1 bit]
        ///						Registration Number [2-35C bits]
        ///				HasMeasuredCapacity [1 bit]
        ///					Measured Capacity [97 bits]
        ///			  	HasFAO[1 bit]
        ///					FAO [7 bits]
        ///				HasEstimatedCapacity [1 bit]
        ///					Estimated Capacity [8 bits]
        ///				HasTotalNumberOfCrewMember [1 bit]
        ///					Total Number Of Crew Member [9 bits]
        ///			HasDonorVessels [1 bit]
        ///				Donor Vessels [618-1724 bits]
        ///      		HasDonorVessels [1 bit]
        ///			      HasReceivingVessel [1 bit]
        ///			         Receiving Vessel [217-705 bits]
        ///      		RELOCATED_TO [3 bits]
        ///        	REPORT_SPECIES [105-1,039 bits]
        /// 	Footer [573 bit]
        ///</summary>
        /// <param name="reportToSerialize">type-casted reference to Fish Relocation report</param>
        /// <param name="protocolVersion">Protocol version being negotiated</param>
        /// <param name="reportVersion">Report type version being serialized</param>
        /// <returns></returns>
        public override BitArray Serialize(BELNETEC.LORVORIX.Protocol.Model.Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
        {
            // A null report is rejected before the type check, so a missing report throws
            // ArgumentNullException rather than the invalid-type ArgumentException.
            if (reportToSerialize == null) { throw new ArgumentNullException("reportToSerialize"); }

            // The cast uses "as", so a report of another type becomes null here and is rejected on
            // the next line instead of throwing InvalidCastException.
            FishRelocationReport report = reportToSerialize as FishRelocationReport;
            if (report == null) { throw new ArgumentException("Report type invalid", "reportToSerialize"); }

            // Versions 10 to 13 are matched by exact float equality, so a value such as 12.5 falls
            // through to the check below and is rejected. Versions above 13 (such as 13.3, which
            // ReportsManager sends) take the layout below, which the reader reads for any version above 12.
            if (reportVersion == 10.0f) { return this.SerializeV10(report); }
            if (reportVersion == 11.0f) { return this.SerializeV11(report); }
            if (reportVersion == 12.0f) { return SerializeV12(report); }
            if (reportVersion == 13.0f) { return SerializeV13(report); }
            // Every version above 13, including ones beyond CurrentReportVersion, takes the
            // layout below; the upper bound is only enforced when deserializing.
            if (reportVersion < 13.0f) { throw new ArgumentException("Report version not supported in the serialization", "reportVersion"); }

            // Parts are appended in wire order and merged at the end, so the order of the Add and
            // Write calls below is the bit layout and must match Deserialize exactly.
            List<BitArray> bitArrayListMessage = new List<BitArray>();

            //Header
            WriteHeader(bitArrayListMessage, protocolVersion, reportVersion, report);

            //EarliestCatch
            WriteLatLongTime(bitArrayListMessage, report.OperationLatLongTime, true);

            //ReportData
            //Receiving Vessel
            if (report.ReceivingVessel == null)
            {
                // A single false bit stands for a missing receiving vessel; the reader then skips
                // the vessel block entirely.
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                // The presence bit must come before the vessel data because the reader reads the
                // flag first to decide whether a vessel block follows.
                WritePairFishingPartner(bitArrayListMessage, report.ReceivingVessel);
            }

            //Donor Vessels
            if (report.DonorVessels == null || report.DonorVessels.Count == 0)
            {
                // A null list and an empty list are both written as a single false bit, so an
                // empty list comes back as null after deserializing.
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartnerList(bitArrayListMessage, report.DonorVessels);
            }

            //Relocated To
            bitArrayListMessage.Add(Converter.ConvertNumberToBits((int)report.RelocatedTo, 3));

            //Species
            WriteSpecies(bitArrayListMessage, report.Species, true, true, false, false, true, reportVersion);

            // The separate pieces are joined into one BitArray in the order they were added.
            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Create a instance of Fish Relocation Report from serialized data. Since the serialized data can vary depending on the 
        ///     version of ther report, the version is retrieved first so that it is possible to instantiate deserialize the data accordingly.
        ///</summary>
        /// <param name="serializedData">BitArray containing serialized data of type Fish Relocation Report</param>
        /// <param name="protocolVersion">version of the protocol</param>
        /// <param name="curIndex">starting position to retrieve data from serializedData</param>
        /// <param name="reportWithHeader">Outer report</param>
        /// <returns>
        /// A type-safe reference to the deserialized Fish Relocation Report
        ///</returns>
        public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
        {
            // The header has already been read into reportWithHeader, and its Version decides
            // which optional fields are read below.
            FishRelocationReport fishRelocationReport = reportWithHeader as FishRelocationReport;
            // A missing report and a report of the wrong type both end up here and throw the same
            // ArgumentNullException.
            if (fishRelocationReport == null) { throw new ArgumentNullException("report"); }

            // Versions above CurrentReportVersion are refused because their layout may hold fields
            // this reader does not know.
            if (fishRelocationReport.Version > this.CurrentReportVersion) { throw new ArgumentException("Unsuported report version: " + fishRelocationReport.Version.ToString()); }

            // OperationLatLongTime is always replaced before reading, so any earlier value on the
            // report is discarded.
            fishRelocationReport.OperationLatLongTime = new LatLongTime();
            //Earliest Catch - 153 bits - 9 * 17 (LatLongTime)
            if (fishRelocationReport.Version > 12.0f)
            { ReadLatLongTime(serializedData, fishRelocationReport.OperationLatLongTime, ref curIndex, true); }
            else
            { ReadLatLongTime(serializedData, fishRelocationReport.OperationLatLongTime, ref curIndex, false); }

            //ReportData
            //Receiving Vessel
            bool hasReceivingVessel = Converter.RetrieveBoolean(serializedData, ref curIndex);
            // The vessel is only read when the flag is set; otherwise ReceivingVessel keeps
            // whatever value it had.
            if (hasReceivingVessel)
            { fishRelocationReport.ReceivingVessel = ReadPairFishingPartner(serializedData, ref curIndex); }

            //Donor Vessels
            bool hasDonorVessels = Converter.RetrieveBoolean(serializedData, ref curIndex);
            // When the flag is false, DonorVessels is left untouched, so a report sent with an
            // empty list reads back without one.
            if (hasDonorVessels)
            { fishRelocationReport.DonorVessels = ReadPairFishingPartnerList(serializedData, ref curIndex); }

            //Relocated To
            fishRelocationReport.RelocatedTo = (RelocationTo)Converter.RetrieveNumber(serializedData, ref curIndex, 3);

            //Species
            ReadSpecies(serializedData, fishRelocationReport.Species, ref curIndex, true, true, false, false, true, fishRelocationReport.Version);

            // This is the same object that was passed in through reportWithHeader, now filled with
            // the body fields.
            return fishRelocationReport;
        }

        /// <summary>
        /// Serialize version 10
        /// </summary>
        /// <param name="report">Report to be serialized</param>
        /// <returns>BitArray containing serialized report.</returns>
        private BitArray SerializeV10(FishRelocationReport report)
        {
            // The V10 layout is the same as 14 except that the catch position is written with
            // false as the last argument, the same flag the reader uses for versions 12 and below.
            List<BitArray> bitArrayListMessage = new List<BitArray>();

            //Header
            WriteHeader(bitArrayListMessage, 10, report);

            //EarliestCatch
            WriteLatLongTime(bitArrayListMessage, report.OperationLatLongTime, false);

            //ReportData
            //Receiving Vessel
            if (report.ReceivingVessel == null)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartner(bitArrayListMessage, report.ReceivingVessel);
            }

            //Donor Vessels
            if (report.DonorVessels == null || report.DonorVessels.Count == 0)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartnerList(bitArrayListMessage, report.DonorVessels);
            }

            //Relocated To
            bitArrayListMessage.Add(Converter.ConvertNumberToBits((int)report.RelocatedTo, 3));

            //Species
            WriteSpecies(bitArrayListMessage, report.Species, true, true, false, false, true, 10.0f);

            // The merged array holds only the V10 layout, with a fixed version 10 passed to
            // WriteHeader and WriteSpecies.
            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Serialize version 11
        /// </summary>
        /// <param name="report">Report to be serialized</param>
        /// <returns>BitArray containing serialized report.</returns>
        private BitArray SerializeV11(FishRelocationReport report)
        {
            // V11 writes the same fields as V10; only the version passed to WriteHeader and
            // WriteSpecies differs.
            List<BitArray> bitArrayListMessage = new List<BitArray>();

            //Header
            WriteHeader(bitArrayListMessage, 11, report);

            //EarliestCatch
            WriteLatLongTime(bitArrayListMessage, report.OperationLatLongTime, false);

            //ReportData
            //Receiving Vessel
            if (report.ReceivingVessel == null)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartner(bitArrayListMessage, report.ReceivingVessel);
            }

            //Donor Vessels
            if (report.DonorVessels == null || report.DonorVessels.Count == 0)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartnerList(bitArrayListMessage, report.DonorVessels);
            }

            //Relocated To
            bitArrayListMessage.Add(Converter.ConvertNumberToBits((int)report.RelocatedTo, 3));

            //Species
            WriteSpecies(bitArrayListMessage, report.Species, true, true, false, false, true, 11.0f);

            // The V11 message differs from V10 only in the version values passed to the helpers.
            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Serialize version 12
        /// </summary>
        /// <param name="report">Report to be serialized</param>
        /// <returns>BitArray containing serialized report.</returns>
        private static BitArray SerializeV12(FishRelocationReport report)
        {
            // V12 still writes the position with the false flag, which agrees with the reader's
            // "Version > 12" test.
            var bitArrayListMessage = new List<BitArray>();

            //Header
            WriteHeader(bitArrayListMessage, 12, report);

            //EarliestCatch
            WriteLatLongTime(bitArrayListMessage, report.OperationLatLongTime, false);

            //ReportData
            //Receiving Vessel
            if (report.ReceivingVessel == null)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartner(bitArrayListMessage, report.ReceivingVessel);
            }

            //Donor Vessels
            if (report.DonorVessels == null || report.DonorVessels.Count == 0)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartnerList(bitArrayListMessage, report.DonorVessels);
            }

            //Relocated To
            bitArrayListMessage.Add(Converter.ConvertNumberToBits((int)report.RelocatedTo, 3));

            //Species
            WriteSpecies(bitArrayListMessage, report.Species, true, true, false, false, true, 12.0f);

            // The V12 message is built the same way as V11, with version 12 passed to the helpers.
            return MergeMessageItems(bitArrayListMessage);
        }

        /// <summary>
        /// Serialize version 13
        /// </summary>
        /// <param name="report">Report to be serialized</param>
        /// <returns>BitArray containing serialized report.</returns>
        private static BitArray SerializeV13(FishRelocationReport report)
        {
            // From V13 on, the position is written with the true flag, which matches the reader's
            // branch for versions above 12.
            var bitArrayListMessage = new List<BitArray>();

            //Header
            WriteHeader(bitArrayListMessage, 13, report);

            //EarliestCatch
            WriteLatLongTime(bitArrayListMessage, report.OperationLatLongTime, true);

            //ReportData
            //Receiving Vessel
            if (report.ReceivingVessel == null)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartner(bitArrayListMessage, report.ReceivingVessel);
            }

            //Donor Vessels
            if (report.DonorVessels == null || report.DonorVessels.Count == 0)
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                bitArrayListMessage.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartnerList(bitArrayListMessage, report.DonorVessels);
            }

            //Relocated To
            bitArrayListMessage.Add(Converter.ConvertNumberToBits((int)report.RelocatedTo, 3));

            //Species
            WriteSpecies(bitArrayListMessage, report.Species, true, true, false, false, true, 13.0f);

            // The V13 message is laid out the same as 14, but with version 13 passed to
            // WriteHeader and WriteSpecies.
            return MergeMessageItems(bitArrayListMessage);
        }
    }
}
