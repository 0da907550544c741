/*
 * Encodes fishing activity reports into bit sequences and decodes them back, with a separate
 * layout for each report version. Serialize checks the report type, then sends versions 4, 10, 11
 * and 12 to 13.3 to dedicated writers, and writes the layout for 14 and above itself; each writer
 * appends fields to a list of bit arrays that MergeMessageItems joins at the end. Deserialize
 * starts after a header the caller has already decoded into the report. It advances curIndex
 * through the bits in the order the writers emit them, using the report's version and destinations
 * to decide which optional blocks exist. Most optional fields carry a leading presence bit, and
 * activities form a run of true bits, each followed by one activity, ended by a false bit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers
{
	/// <summary>
	/// The Write and Read helpers called here without a qualifier are members inherited from
	/// ReportSerializer; this class only fixes the field order and the version gates.
	/// </summary>
	public class FishingActivityReportSerializer : ReportSerializer
	{
		/// <summary>
		/// Highest version Deserialize accepts; Serialize's own main path is used for every version
		/// from 14 upward.
		/// </summary>
		public override float CurrentReportVersion => 16f;

		public override BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion)
		{
			if (reportToSerialize == null)
				throw new ArgumentNullException("reportToSerialize");
			if (!(reportToSerialize is FishingActivityReport report))
				throw new ArgumentException("Report type invalid", "reportToSerialize");
			// Versions are compared as exact floats: 4, 10 and 11 each have their own writer, and
			// anything from 12 to 13.3 shares one. So 13.3 goes to SerializeV12and13, while 5 or
			// 13.5 reach the throw below.
			if (reportVersion == 4)
				return SerializeV4(report);
			if (reportVersion == 10)
				return SerializeV10(report);
			if (reportVersion == 11)
				return SerializeV11(report);
			if (reportVersion >= 12 && reportVersion <= 13.3f)
				return SerializeV12and13(report, protocolVersion, reportVersion);
			if (reportVersion < 14)
				throw new ArgumentException("Report version not supported in the serialization", "reportVersion");
			// Layout for version 14 and above. Each field is appended as its own BitArray in wire
			// order; swapping any two breaks Deserialize, which reads the same sequence.
			List<BitArray> items = new List<BitArray>();
			WriteHeader(items, protocolVersion, reportVersion, report);
			// The two markers are single raw bits with no presence flag.
			items.Add(new BitArray(1, report.LastReportMarker));
			items.Add(new BitArray(1, report.InspectionMarker));
			if (report.VesselActivity != null)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			// The stock-type block exists only for reports addressed to NORWAY; the reader tests
			// the same destination, so the destinations must be set before this runs.
			if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NORWAY))
			{
				if (reportVersion == 1 || reportVersion == 2)
				{
					items.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
				}
				else if (report.NorwegianStockType != null)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					items.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
				}
				else
				{
					items.Add(Converter.ConvertBooleanToBits(false));
				}
			}
			if (report.PartnerVessel == null)
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				WritePairFishingPartner(items, report.PartnerVessel);
			}
			if (report.FishingActivities != null)
			{
				// Each activity is prefixed by a true bit, and the reader keeps reading activities
				// while it sees true. A null or empty list therefore produces only the closing
				// false bit written after the loop.
				foreach (FishingActivity fishingActivity in report.FishingActivities)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					if (fishingActivity.RelevantArea != null)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						WriteRelevantArea(items, fishingActivity.RelevantArea, reportVersion);
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
					WriteFishingGearOperations(items, fishingActivity.GearShotOperation, fishingActivity.GearRetrievedOperation, reportVersion);
					WriteSpecies(items, fishingActivity.Species, false, false, true, false, false, reportVersion);
					// A positive count is the only trigger for the loss block: the presence bit,
					// the count and the loss position are written together, so a loss position
					// stored with a zero count is dropped.
					if (fishingActivity.GearLossNumberOfUnits > 0)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						items.Add(Converter.ConvertNumberToBits(fishingActivity.GearLossNumberOfUnits, ENCODING_FISHING_GEAR_LOSS_NUMBER_OF_UNITS_BITS));
						WriteLatLongTime(items, fishingActivity.GearLossLatLongTime, true);
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
				}
			}
			// Closes the activity run that the reader's while loop consumes.
			items.Add(Converter.ConvertBooleanToBits(false));
			// DateTime.MinValue stands for an unset time and is sent as a single false bit; the
			// reader then leaves the report's DateTime as it was.
			if (report.DateTime != DateTime.MinValue)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertDateTimeToBits(report.DateTime));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			// Discarded species are written only for NAFO and have no presence bit of their
			// own, so the reader relies on the same destination test to know whether this block is
			// there.
			if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NAFO))
			{
				WriteSpecies(items, report.SpeciesDiscarded, false, false, false, false, false, reportVersion);
			}
			if (report.SpeciesOnBoard != null)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				WriteSpecies(items, report.SpeciesOnBoard, false, false, false, false, false, reportVersion);
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			// Gathers every activity's area and species so that the reader can rebuild the
			// Svalbard and licence decisions below from the decoded activities alone.
			List<RelevantArea> relevantAreas = new List<RelevantArea>();
			List<Specie> species = new List<Specie>();
			if (report.FishingActivities != null)
			{
				foreach (FishingActivity fishingActivity in report.FishingActivities)
				{
					if (fishingActivity.RelevantArea != null)
					{
						relevantAreas.Add(fishingActivity.RelevantArea);
					}
					if (fishingActivity.Species != null)
					{
						species.AddRange(fishingActivity.Species);
					}
				}
			}
			// The collected areas travel with the authorization; Deserialize hands
			// ReadSvalbardAuthorization a list built the same way, so both sides must derive it
			// identically.
			CheckIfIsToWriteSvalbardAuthorization(items, relevantAreas, report.SvalbardAuthorization);
			// The licence field is present only when some activity's species has FAO id 362 and
			// the report goes to NAFO or NEAFC. The reader rebuilds the same test from the
			// decoded activities, so the activities must be written before this point.
			bool containsRedfish = false;
			foreach (Specie specie in species)
			{
				if (specie.FAOSpecie.ID == 362)
				{
					containsRedfish = true;
					break;
				}
			}
			// Example: a report to NEAFC whose single activity lists species 362 writes a presence
			// bit here, then the licence if it is non-empty; the same report addressed only to
			// NORWAY writes nothing here.
			if (containsRedfish)
			{
				if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NAFO) || report.ContainsReportDestinationEntity(ReportDestinationEntity.NEAFC))
				{
					// An empty licence is treated like a missing one and sent as a false bit, so
					// the reader does not restore the empty string.
					if (string.IsNullOrEmpty(report.CantarilhoLicense))
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						items.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.CantarilhoLicense, ENCODING_CANTARILHO_LICENSE_STRING_LENGTH, false, false));
					}
				}
			}
			// The auto-detection block needs a version above 15 and a detection time, and its
			// species list follows the time with no flag of its own. In every other case a single
			// false bit is written.
			if (reportVersion > 15 && report.SpeciesDetectionDateTime != null)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertDateTimeToBits((DateTime)report.SpeciesDetectionDateTime));
				WriteSpecies(items, report.SpeciesAutoDetected, false, false, false, false, false, reportVersion);
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			// Joins the pieces in list order into one BitArray.
			return MergeMessageItems(items);
		}

		/// <summary>
		/// Continues from curIndex, just past the header that produced reportWithHeader. It fills
		/// that same report object in place and leaves curIndex at the first bit after this report.
		/// </summary>
		public override Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader)
		{
			// A null or non-fishing report raises ArgumentNullException here, so the caller must
			// have decoded the header into a FishingActivityReport.
			if (!(reportWithHeader is FishingActivityReport report))
				throw new ArgumentNullException("report");
			// Versions newer than CurrentReportVersion are rejected before any bit is consumed.
			if (report.Version > CurrentReportVersion)
				throw new ArgumentException("Unsuported report version: " + report.Version);
			report.LastReportMarker = Converter.RetrieveBoolean(serializedData, ref curIndex);
			report.InspectionMarker = Converter.RetrieveBoolean(serializedData, ref curIndex);
			// Fields whose presence bit is false are simply not assigned, so they keep whatever
			// the report object already held.
			if (Converter.RetrieveBoolean(serializedData, ref curIndex))
			{
				report.VesselActivity = new VesselActivity();
				report.VesselActivity.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_VESSEL_ACTIVITY_BITS);
			}
			if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NORWAY))
			{
				// Versions 1 and 2 carry a 2-bit stock field with no presence bit; it is read only
				// to advance the index, and its value is discarded.
				if (report.Version == 1 || report.Version == 2)
				{
					Converter.RetrieveNumber(serializedData, ref curIndex, 2);
				}
				else if (Converter.RetrieveBoolean(serializedData, ref curIndex))
				{
					report.NorwegianStockType = new NorwegianStockSpecification();
					report.NorwegianStockType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_NORWEGIAN_STOCK_TYPE_BITS);
				}
				// Before version 6 a partner vessel was only a radio call sign, kept inside the
				// NORWAY block. From version 6 on it is a separate partner-vessel record that
				// does not depend on the destination.
				if (report.Version < 6 && Converter.RetrieveBoolean(serializedData, ref curIndex))
				{
					report.PartnerVesselRadioCallSign = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false);
				}
			}
			// For versions above 5, the partner presence bit is read for every destination; older
			// versions carry nothing here.
			if (report.Version > 5 && Converter.RetrieveBoolean(serializedData, ref curIndex))
			{
				report.PartnerVessel = ReadPairFishingPartner(serializedData, ref curIndex);
			}
			// Each true bit announces one more activity. The list is created on the first one, so
			// a report with no activities never gets a list here.
			while (Converter.RetrieveBoolean(serializedData, ref curIndex))
			{
				if (report.FishingActivities == null)
				{
					report.FishingActivities = new List<FishingActivity>();
				}
				FishingActivity fishingActivity = new FishingActivity();
				// Species always starts as a fresh list, even when the activity turns out to have
				// none.
				fishingActivity.Species = new List<Specie>();
				if (Converter.RetrieveBoolean(serializedData, ref curIndex))
				{
					fishingActivity.RelevantArea = ReadRelevantArea(serializedData, ref curIndex, report.Version);
				}
				ReadFishingGearOperations(serializedData, fishingActivity, report.Version, ref curIndex);
				ReadSpecies(serializedData, fishingActivity.Species, ref curIndex, false, false, true, false, false, true, true, report.Version);
				if (Converter.RetrieveBoolean(serializedData, ref curIndex))
				{
					// Gear-loss counts take 5 bits below version 10 and 15 bits from 10 on. For
					// example, version 4 reads 5 bits, as SerializeV4 writes them, and version 11
					// reads 15.
					if (report.Version < 10)
					{
						fishingActivity.GearLossNumberOfUnits = Converter.RetrieveNumber(serializedData, ref curIndex, 5);
					}
					else
					{
						fishingActivity.GearLossNumberOfUnits = Converter.RetrieveNumber(serializedData, ref curIndex, 15);
					}
					fishingActivity.GearLossLatLongTime = new LatLongTime();
					// The flag passed to ReadLatLongTime flips above version 12, mirroring
					// SerializeV12and13's reportVersion > 12 argument: version 12 reads with
					// false, 13 with true.
					if (report.Version > 12)
					{
						ReadLatLongTime(serializedData, fishingActivity.GearLossLatLongTime, ref curIndex, true);
					}
					else
					{
						ReadLatLongTime(serializedData, fishingActivity.GearLossLatLongTime, ref curIndex, false);
					}
				}

				// Gear recovery exists only for versions from 13.3 up to but not including 14, and
				// sits after the gear-loss block of the same activity.
				if (report.Version >= 13.3 && report.Version < 14 && Converter.RetrieveBoolean(serializedData, ref curIndex))
				{
					fishingActivity.GearRecoveryNumberOfUnits = Converter.RetrieveNumber(serializedData, ref curIndex, 15);
					fishingActivity.GearRecoveryLatLongTime = new LatLongTime();
					ReadLatLongTime(serializedData, fishingActivity.GearRecoveryLatLongTime, ref curIndex, true);
				}
				report.FishingActivities.Add(fishingActivity);
			}
			// The report time follows the activity run directly.
			if (Converter.RetrieveBoolean(serializedData, ref curIndex))
			{
				report.DateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);
			}

			// For version 12 and below, decoding ends after the report time; everything in this
			// block requires a later version.
			if (report.Version > 12)
			{
				if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NAFO))
				{
					report.SpeciesDiscarded = new List<Specie>();
					ReadSpecies(serializedData, report.SpeciesDiscarded, ref curIndex, false, false, false, false, false, report.Version);
				}
				// Species on board appear only from version 14, so 13.x reports go straight from
				// the discarded block to the Svalbard field.
				if (report.Version >= 14)
				{
					if (Converter.RetrieveBoolean(serializedData, ref curIndex))
					{
						report.SpeciesOnBoard = new List<Specie>();
						ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, false, false, false, false, false, report.Version);
					}
				}
				// Rebuilds the area and species lists from the decoded activities in the same
				// order the writer built them, because the Svalbard and licence fields depend on
				// them.
				List<RelevantArea> relevantAreas = new List<RelevantArea>();
				List<Specie> species = new List<Specie>();
				if (report.FishingActivities != null)
				{
					foreach (FishingActivity fishingActivity in report.FishingActivities)
					{
						if (fishingActivity.RelevantArea != null)
						{
							relevantAreas.Add(fishingActivity.RelevantArea);
						}
						if (fishingActivity.Species != null)
						{
							species.AddRange(fishingActivity.Species);
						}
					}
				}
				report.SvalbardAuthorization = ReadSvalbardAuthorization(serializedData, ref curIndex, relevantAreas);
				bool containsRedfish = false;
				foreach (Specie specie in species)
				{
					if (specie.FAOSpecie.ID == 362)
					{
						containsRedfish = true;
						break;
					}
				}
				// The licence presence bit is read only under the same species-362 and NAFO/NEAFC
				// test the writer used; otherwise no bit is consumed here.
				if (containsRedfish)
				{
					if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NAFO) || report.ContainsReportDestinationEntity(ReportDestinationEntity.NEAFC))
					{
						if (Converter.RetrieveBoolean(serializedData, ref curIndex))
						{
							report.CantarilhoLicense = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CANTARILHO_LICENSE_STRING_LENGTH, false);
						}
					}
				}
			}
			// Above version 15, a presence bit guards the detection time and the auto-detected
			// species list that follows it.
			if (report.Version > 15)
			{
				if (Converter.RetrieveBoolean(serializedData, ref curIndex))
				{
					report.SpeciesDetectionDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);
					report.SpeciesAutoDetected = new List<Specie>();
					ReadSpecies(serializedData, report.SpeciesAutoDetected, ref curIndex, false, false, false, false, false, report.Version);
				}
			}
			return report;
		}

		/// <summary>
		/// Version 4 layout. The partner call sign is written inside the NORWAY block, there is
		/// no partner-vessel record, and the gear-loss count takes 5 bits.
		/// </summary>
		private BitArray SerializeV4(FishingActivityReport report)
		{
			List<BitArray> items = new List<BitArray>();
			// This header overload takes the version as a number and gets no protocol version,
			// unlike the main path and SerializeV12and13.
			WriteHeader(items, 4, report);
			items.Add(new BitArray(1, report.LastReportMarker));
			items.Add(new BitArray(1, report.InspectionMarker));
			if (report.VesselActivity != null)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NORWAY))
			{
				float v = 4;
				if (v == 1 || v == 2)
				{
					items.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
				}
				else if (report.NorwegianStockType != null)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					items.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
				}
				else
				{
					items.Add(Converter.ConvertBooleanToBits(false));
				}
				// An empty call sign is sent as absent, so the reader leaves
				// PartnerVesselRadioCallSign unset.
				if (!string.IsNullOrEmpty(report.PartnerVesselRadioCallSign))
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					items.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.PartnerVesselRadioCallSign, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false, false));
				}
				else
				{
					items.Add(Converter.ConvertBooleanToBits(false));
				}
			}

			// Activities use the same structure as the later layouts, except that the helpers get
			// the fixed version 4 and the loss position is written with the false flag.
			if (report.FishingActivities != null)
			{
				foreach (FishingActivity fishingActivity in report.FishingActivities)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					if (fishingActivity.RelevantArea != null)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						WriteRelevantArea(items, fishingActivity.RelevantArea, 4f);
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
					WriteFishingGearOperations(items, fishingActivity.GearShotOperation, fishingActivity.GearRetrievedOperation, 4f);
					WriteSpecies(items, fishingActivity.Species, false, false, true, false, false, 4f);
					if (fishingActivity.GearLossNumberOfUnits > 0)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						items.Add(Converter.ConvertNumberToBits(fishingActivity.GearLossNumberOfUnits, 5));
						WriteLatLongTime(items, fishingActivity.GearLossLatLongTime, false);
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
				}
			}
			items.Add(Converter.ConvertBooleanToBits(false));
			// Version 4 ends with the report time; it writes no NAFO, Svalbard or licence fields.
			if (report.DateTime != DateTime.MinValue)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertDateTimeToBits(report.DateTime));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			return MergeMessageItems(items);
		}

		/// <summary>
		/// Version 10 layout: the NORWAY block holds only the stock type, the partner vessel is a
		/// full record behind its own presence bit, and the gear-loss count takes 15 bits. The
		/// other fields follow SerializeV4.
		/// </summary>
		private BitArray SerializeV10(FishingActivityReport report)
		{
			List<BitArray> items = new List<BitArray>();
			WriteHeader(items, 10, report);
			items.Add(new BitArray(1, report.LastReportMarker));
			items.Add(new BitArray(1, report.InspectionMarker));
			if (report.VesselActivity != null)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NORWAY))
			{
				float v = 10;
				if (v == 1 || v == 2)
				{
					items.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
				}
				else if (report.NorwegianStockType != null)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					items.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
				}
				else
				{
					items.Add(Converter.ConvertBooleanToBits(false));
				}
			}
			if (report.PartnerVessel == null)
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				WritePairFishingPartner(items, report.PartnerVessel);
			}
			if (report.FishingActivities != null)
			{
				foreach (FishingActivity fishingActivity in report.FishingActivities)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					if (fishingActivity.RelevantArea != null)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						WriteRelevantArea(items, fishingActivity.RelevantArea, 10f);
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
					WriteFishingGearOperations(items, fishingActivity.GearShotOperation, fishingActivity.GearRetrievedOperation, 10f);
					WriteSpecies(items, fishingActivity.Species, false, false, true, false, false, 10f);
					if (fishingActivity.GearLossNumberOfUnits > 0)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						// 15 bits, as the reader expects for versions 10 and up.
						items.Add(Converter.ConvertNumberToBits(fishingActivity.GearLossNumberOfUnits, 15));
						WriteLatLongTime(items, fishingActivity.GearLossLatLongTime, false);
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
				}
			}
			items.Add(Converter.ConvertBooleanToBits(false));
			if (report.DateTime != DateTime.MinValue)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertDateTimeToBits(report.DateTime));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			return MergeMessageItems(items);
		}

		/// <summary>
		/// Produces the same bit layout as SerializeV10; only the header version and the version
		/// handed to the area, gear and species helpers change to 11.
		/// </summary>
		private BitArray SerializeV11(FishingActivityReport report)
		{
			List<BitArray> items = new List<BitArray>();
			WriteHeader(items, 11, report);
			items.Add(new BitArray(1, report.LastReportMarker));
			items.Add(new BitArray(1, report.InspectionMarker));
			if (report.VesselActivity != null)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NORWAY))
			{
				float v = 11;
				if (v == 1 || v == 2)
				{
					items.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
				}
				else if (report.NorwegianStockType != null)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					items.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
				}
				else
				{
					items.Add(Converter.ConvertBooleanToBits(false));
				}
			}
			if (report.PartnerVessel == null)
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				WritePairFishingPartner(items, report.PartnerVessel);
			}
			if (report.FishingActivities != null)
			{
				foreach (FishingActivity fishingActivity in report.FishingActivities)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					if (fishingActivity.RelevantArea != null)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						WriteRelevantArea(items, fishingActivity.RelevantArea, 11f);
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
					WriteFishingGearOperations(items, fishingActivity.GearShotOperation, fishingActivity.GearRetrievedOperation, 11f);
					WriteSpecies(items, fishingActivity.Species, false, false, true, false, false, 11f);
					if (fishingActivity.GearLossNumberOfUnits > 0)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						items.Add(Converter.ConvertNumberToBits(fishingActivity.GearLossNumberOfUnits, 15));
						WriteLatLongTime(items, fishingActivity.GearLossLatLongTime, false);
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
				}
			}
			items.Add(Converter.ConvertBooleanToBits(false));
			if (report.DateTime != DateTime.MinValue)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertDateTimeToBits(report.DateTime));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			return MergeMessageItems(items);
		}

		/// <summary>
		/// Shared layout for versions 12 to 13.3. After the report time it adds the NAFO discarded
		/// species, the Svalbard field and the species-362 licence, but it has no species-on-board
		/// or auto-detection blocks.
		/// </summary>
		private BitArray SerializeV12and13(FishingActivityReport report, LORVORIXProtocolVersion protocolVersion, float reportVersion)
		{
			List<BitArray> items = new List<BitArray>();
			WriteHeader(items, protocolVersion, reportVersion, report);
			items.Add(new BitArray(1, report.LastReportMarker));
			items.Add(new BitArray(1, report.InspectionMarker));
			if (report.VesselActivity != null)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			// There is no version 1 or 2 case here: the stock type always uses the presence-bit
			// form.
			if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NORWAY))
			{
				if (report.NorwegianStockType != null)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					items.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
				}
				else
				{
					items.Add(Converter.ConvertBooleanToBits(false));
				}
			}
			if (report.PartnerVessel == null)
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				WritePairFishingPartner(items, report.PartnerVessel);
			}
			if (report.FishingActivities != null)
			{
				foreach (FishingActivity fishingActivity in report.FishingActivities)
				{
					items.Add(Converter.ConvertBooleanToBits(true));
					if (fishingActivity.RelevantArea != null)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						WriteRelevantArea(items, fishingActivity.RelevantArea, reportVersion);
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
					WriteFishingGearOperations(items, fishingActivity.GearShotOperation, fishingActivity.GearRetrievedOperation, reportVersion);
					// The two extra true flags are the same ones Deserialize passes to ReadSpecies
					// for activity species.
					WriteSpecies(items, fishingActivity.Species, false, false, true, false, false, true, true, reportVersion);
					if (fishingActivity.GearLossNumberOfUnits > 0)
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						items.Add(Converter.ConvertNumberToBits(fishingActivity.GearLossNumberOfUnits, 15));
						// Version 12 writes the loss position with false, and 13 and 13.3 write it
						// with true, matching the reader's Version > 12 test.
						WriteLatLongTime(items, fishingActivity.GearLossLatLongTime, (reportVersion > 12f));
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
					// Among the versions routed here, only 13.3 passes this test. It adds a
					// gear-recovery block after the loss block, where a zero count writes only a
					// false bit.
					if (reportVersion >= 13.3f && reportVersion < 14f)
					{
						if (fishingActivity.GearRecoveryNumberOfUnits > 0)
						{
							items.Add(Converter.ConvertBooleanToBits(true));
							items.Add(Converter.ConvertNumberToBits(fishingActivity.GearRecoveryNumberOfUnits, 15));
							WriteLatLongTime(items, fishingActivity.GearRecoveryLatLongTime, (reportVersion > 12f));
						}
						else
						{
							items.Add(Converter.ConvertBooleanToBits(false));
						}
					}
				}
			}
			items.Add(Converter.ConvertBooleanToBits(false));
			if (report.DateTime != DateTime.MinValue)
			{
				items.Add(Converter.ConvertBooleanToBits(true));
				items.Add(Converter.ConvertDateTimeToBits(report.DateTime));
			}
			else
			{
				items.Add(Converter.ConvertBooleanToBits(false));
			}
			if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NAFO))
			{
				WriteSpecies(items, report.SpeciesDiscarded, false, false, false, false, false, reportVersion);
			}
			List<RelevantArea> relevantAreas = new List<RelevantArea>();
			List<Specie> species = new List<Specie>();
			if (report.FishingActivities != null)
			{
				foreach (FishingActivity fishingActivity in report.FishingActivities)
				{
					if (fishingActivity.RelevantArea != null)
					{
						relevantAreas.Add(fishingActivity.RelevantArea);
					}
					if (fishingActivity.Species != null)
					{
						species.AddRange(fishingActivity.Species);
					}
				}
			}
			CheckIfIsToWriteSvalbardAuthorization(items, relevantAreas, report.SvalbardAuthorization);
			bool containsRedfish = false;
			foreach (Specie specie in species)
			{
				if (specie.FAOSpecie.ID == 362)
				{
					containsRedfish = true;
					break;
				}
			}
			if (containsRedfish)
			{
				if (report.ContainsReportDestinationEntity(ReportDestinationEntity.NAFO) || report.ContainsReportDestinationEntity(ReportDestinationEntity.NEAFC))
				{
					if (string.IsNullOrEmpty(report.CantarilhoLicense))
					{
						items.Add(Converter.ConvertBooleanToBits(false));
					}
					else
					{
						items.Add(Converter.ConvertBooleanToBits(true));
						items.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.CantarilhoLicense, ENCODING_CANTARILHO_LICENSE_STRING_LENGTH, false, false));
					}
				}
			}
			// Unlike the main path, this layout ends after the licence field, with no
			// species-on-board or auto-detection presence bits.
			return MergeMessageItems(items);
		}
	}
}
