/*
 * Encodes fishing-trip reports as compact bit streams and decodes them again. Each SerializeXxx
 * method appends fixed-width BitArray chunks to a list in a set order, header first, through
 * shared Write helpers, and MergeMessageItems joins the chunks into one array. Each DeserializeXxx
 * method walks the same order with a cursor, curIndex, passed by ref through matching Read
 * helpers, so every reader must consume exactly the bits its writer produced. Most optional values
 * are preceded by a one-bit presence flag, and lists are runs of 1 bits, each followed by one item
 * and closed by a 0 bit. Writers always encode at the version constant of their report type, while
 * readers branch on the version found in the header so that older layouts still decode, and
 * SerializeReport checks each result by decoding it, re-encoding it and comparing the two bit by
 * bit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol
{
    /// <summary>
    /// Holds no fields beyond constants, so every call works only on the chunk list or cursor
    /// passed to it. Writer and reader pairs (WriteX/ReadX, SerializeX/DeserializeX) define the
    /// wire format together: any change to the order, width or version condition of a field on one
    /// side has to be made on the other, or the round-trip check in SerializeReport fails.
    /// </summary>
    public static class ReportSerializer
    {
        /// <summary>
        /// Version each serializer writes into the header for its report type; the shared Write
        /// helpers receive the same value and pick field widths from it. Most deserializers refuse
        /// a header version above the matching constant, so raising one of these changes both the
        /// write layout and what is accepted on read. GetVersionFloat turns the header digits 13
        /// and 1 into 13.1f, which equals this literal, so the == and range tests on versions work.
        /// </summary>
        private const float FISHING_ACTIVITY_REPORT_VERSION = 13.1f;
        private const float DEPARTURE_REPORT_VERSION = 13.1f;
        private const float DISCARD_REPORT_VERSION = 13.1f;
        private const float LANDING_REPORT_VERSION = 13.1f;
        private const float TRANSHIPMENT_REPORT_VERSION = 13.1f;
        private const float CATCH_ON_ENTRY_REPORT_VERSION = 13.1f;
        private const float CATCH_ON_EXIT_REPORT_VERSION = 13.1f;
        /// <summary>
        /// Control point, area crossing, activity without fishing and inspection reports are at 2.0
        /// and end of fishing at 1.0; a whole version is sent with sub-version 0 by
        /// GetVersionAndSubVersion.
        /// </summary>
        private const float CONTROL_POINT_REPORT_VERSION = 2.0f;
        private const float PRIOR_NOTIFICATION_OF_RETURN_REPORT_VERSION = 13.1f;
        private const float AREA_CROSSING_REPORT_VERSION = 2.0f;
        private const float TRANSZONAL_FISHING_REPORT_VERSION = 13.1f;
        private const float END_OF_FISHING_REPORT_VERSION = 1.0f;
        private const float ACTIVITY_WITHOUT_FISHING_REPORT_VERSION = 2.0f;
        private const float RETURN_TO_PORT_REPORT_VERSION = 13.1f;
        private const float FISHING_ACTIVITY_OBSERVER_REPORT_VERSION = 13.1f;
        private const float OBSERVER_REPORT_VERSION = 13.1f;
        private const float FISH_RELOCATION_REPORT_VERSION = 13.1f;
        private const float PRIOR_NOTIFICATION_TRANSFER_REPORT_VERSION = 13.1f;
        private const float INSPECTION_REPORT_VERSION = 2.0f;

        /// <summary>
        /// Widths, in bits, of the numeric fields. Names ending in V1, V2 and so on are
        /// alternatives chosen by report version inside the Write and Read helpers, so an old width
        /// has to stay while any readable version still uses it.
        /// </summary>
        private const int ENCODING_REPORT_VERSION_BITS = 5;
        /// <summary>
        /// Holds the digit after the decimal point of a version: 13.1 is sent as 13 in the 5-bit
        /// field above and 1 here.
        /// </summary>
        private const int ENCODING_REPORT_SUB_VERSION_BITS = 2;
        private const int _ENCODING_REPORT_TYPE_BITS = 5;
        /// <summary>
        /// Width of each destination ID written after its one-bit continuation marker by
        /// WriteDestinationEntities.
        /// </summary>
        private const int ENCODING_REPORT_DESTINATION_ID_BITS = 6;
        /// <summary>
        /// Widths of the four optional IDs of a relevant area; WriteRelevantArea and
        /// ReadRelevantArea use the order FRO, effort zone, statistical rectangle, economical zone,
        /// which differs from the declaration order here.
        /// </summary>
        private const int ENCODING_FRO_AREA_ID_BITS = 10;
        private const int ENCODING_ECONOMIC_ZONE_AREA_ID_BITS = 6;
        private const int ENCODING_EFFORT_ZONE_AREA_ID_BITS = 5;
        private const int ENCODING_STAT_RECT_AREA_ID_BITS = 14;
        /// <summary>
        /// Passed in the same size slot of the embedded-size string converters as the
        /// *_STRING_LENGTH_BITS constants, for the Svalbard authorization and the CantarilhoLicense
        /// strings.
        /// </summary>
        private const int ENCODING_SVALBARD_AUTORIZATION_STRING_LENGTH = 5;
        private const int ENCODING_CANTARILHO_LICENSE_STRING_LENGTH = 5;
        /// <summary>
        /// Constants starting with an underscore are exposed through the public read-only
        /// properties further down; inside this class writers and readers use either the constant
        /// or its property, so changing which constant a property returns changes the wire format
        /// too.
        /// </summary>
        private const int _ENCODING_MASTER_NAME_MAXCHARS_BITS = 5;
        /// <summary>
        /// The master address property returns the 7-bit V2 width, which both
        /// SerializeDepartureReport and DeserializeDepartureReport use.
        /// </summary>
        private const int _ENCODING_MASTER_ADDRESS_MAXCHARS_V1_BITS = 5;
        private const int _ENCODING_MASTER_ADDRESS_MAXCHARS_V2_BITS = 7;
        private const int _ENCODING_APP_VERSION_MAXCHARS_BITS = 3;
        private const int _ENCODING_FREE_TEXT_MAXCHARS_BITS = 6;
        /// <summary>
        /// Width of the gear count in a gear list; WriteFishingGearProperties throws before writing
        /// if the list holds more than Converter.MaxValue of this width.
        /// </summary>
        private const int ENCODING_FISHING_GEAR_COUNT_BITS = 5;
        private const int ENCODING_FISHING_GEAR_TYPE_BITS = 7;
        /// <summary>
        /// Mesh size width: V1 for versions 1.0 and 2.0, V3 for versions strictly between 13 and 14
        /// (such as 13.1), and V2 for other versions, including 11, 12 and 13.0.
        /// </summary>
        private const int ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1 = 6;
        private const int ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2 = 7;
        private const int ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V3 = 9;
        /// <summary>
        /// Average number of hooks: V1 for 1.0 with no presence flag, then behind a flag V2 for
        /// 2.0, V3 for 3.0 and 4.0, and V4 for any version above 4.0.
        /// </summary>
        private const int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V1 = 5;
        private const int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V2 = 11;
        private const int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3 = 12;
        private const int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4 = 15;
        /// <summary>
        /// Net length uses V1 for 1.0 and 2.0 and V2 from 3.0 on; net height uses V1 for 1.0 and
        /// 2.0, V2 from 3.0 up to below 11.0, and V3 from 11.0, the latter two behind a presence
        /// flag.
        /// </summary>
        private const int ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1 = 5;
        private const int ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2 = 8;
        private const int ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1 = 5;
        private const int ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2 = 13;
        private const int ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V3 = 12;
        /// <summary>
        /// Capacity and fishing depth switch from their V1 to their V2 width at version 11.0 on
        /// both sides; the depth gain goes with the depth width into the three-argument overloads
        /// of ConvertNumberToBits and RetrieveNumber.
        /// </summary>
        private const int _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1 = 5;
        private const int _ENCODING_FISHING_GEAR_CAPACITY_BITS_V2 = 4;
        private const int _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V1 = 8;
        private const int _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2 = 12;
        private const int _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V1 = 10;
        private const int _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2 = 1;
        /// <summary>
        /// Gillnet block counts, written only when IsGillnet is set.
        /// </summary>
        private const int _ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS = 5;
        private const int _ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS = 5;
        /// <summary>
        /// Gillnet quantity and total length widths; WriteFishingGearProperties uses both V1 widths
        /// below version 11.0 and both V2 widths from 11.0.
        /// </summary>
        private const int _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V1 = 5;
        private const int _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V2 = 4;
        private const int _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V1 = 9;
        private const int _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V2 = 15;
        /// <summary>
        /// Trawl type ID, written behind a flag only when a TrawlType with an ID above 0 is
        /// present.
        /// </summary>
        private const int ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS = 2;
        /// <summary>
        /// Species ID width, also used for each entry of the target and directed FAO species lists.
        /// </summary>
        private const int ENCODING_SPECIES_ID_BITS = 14;
        /// <summary>
        /// Weight widths by version: V1 unflagged for 1.0 and 2.0; V2 with a scale flag below 12.0;
        /// V3 for 12.0 and for large weights in versions above 12 other than 13.0 and 13.1; V4 for
        /// large weights at 13.0; V5 for large weights at 13.1.
        /// </summary>
        private const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1 = 14;
        private const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2 = 14;
        private const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3 = 18;
        private const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V4 = 20;
        private const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V5 = 21;
        /// <summary>
        /// Above 12.0, a weight no larger than Converter.MaxValue of this width is sent in this
        /// short field after a 0 flag.
        /// </summary>
        private const int ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS_V1 = 7;
        /// <summary>
        /// Multipliers for the pre-12.0 large-weight form: the reader scales by 64 below 10.0 and
        /// by 128 from 10.0, while the writer divides by the ENCODING_SPECIES_WEIGHT_GAIN property,
        /// which returns 128.
        /// </summary>
        private const int ENCODING_SPECIES_WEIGHT_GAIN_V2 = 64;
        private const int ENCODING_SPECIES_WEIGHT_GAIN_V3 = 128;
        /// <summary>
        /// Number-of-fish width: V1 unflagged in 1.0 and 2.0, V2 behind a presence flag afterwards.
        /// </summary>
        private const int ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1 = 8;
        private const int ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2 = 10;
        /// <summary>
        /// Fish processing block widths, written in this order for the freshness, preservation,
        /// presentation and packaging IDs.
        /// </summary>
        private const int ENCODING_PROCESSING_FISH_FRESHNESS_CATEGORY_BITS = 3;
        private const int ENCODING_PROCESSING_STATE_OF_PRESERVATION_BITS = 4;
        private const int ENCODING_PROCESSING_PRESENTATION_OF_FISH_BITS = 6;
        private const int ENCODING_PROCESSING_FISH_PACKAGING_BITS = 3;
        /// <summary>
        /// Packing unit count: V1 for 1.0 and 2.0, V2 above 2.0 and below 11.0, V4 strictly between
        /// 13 and 14, and V3 otherwise, such as 11.0 to 13.0.
        /// </summary>
        private const int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V1 = 8;
        private const int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V2 = 9;
        private const int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V3 = 13;
        private const int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V4 = 15;
        /// <summary>
        /// Average weight per packing unit: V1 for 1.0 and 2.0, V2 for 3.0 and 4.0, V3 for all
        /// other versions.
        /// </summary>
        private const int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V1 = 6;
        private const int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V2 = 7;
        private const int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V3 = 10;
        /// <summary>
        /// The weight conversion factor is sent as a float with this width and decimal-place count
        /// through ConvertFloatToBits and RetrieveFloat.
        /// </summary>
        private const int _ENCODING_PROCESSING_WEIGHT_CONVERSION_FACTOR_BITS = 9;
        private const int _ENCODING_PROCESSING_WEIGHT_CONVERSION_DECIMAL_PLACES = 2;
        /// <summary>
        /// The observer report writer always uses the 6-bit V2 ID; its reader uses V2 for versions
        /// from 13.0 up to below 14 and V1 otherwise.
        /// </summary>
        private const int ENCODING_BASIC_FISH_PROCESSING_TYPE_ID_BITS_V1 = 5;
        private const int ENCODING_BASIC_FISH_PROCESSING_TYPE_ID_BITS_V2 = 6;
        private const int ENCODING_TARGET_SPECIE_TYPE_BITS = 3;
        private const int _ENCODING_TARGET_FAO_SPECIE_COUNT_BITS = 4;
        /// <summary>
        /// Vessel activity ID width, shared by the fishing activity, departure and
        /// activity-without-fishing reports.
        /// </summary>
        private const int ENCODING_VESSEL_ACTIVITY_BITS = 4;
        /// <summary>
        /// Norwegian stock type ID width, present only for reports addressed to
        /// IKornmotasForVetrungsosenTilBarentshavet.
        /// </summary>
        private const int ENCODING_NORWEGIAN_STOCK_TYPE_BITS = 2;
        /// <summary>
        /// Size widths for the vessel identification strings of pair-fishing partners, transhipment
        /// partners and tug boats.
        /// </summary>
        private const int _ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS = 3;
        private const int _ENCODING_EXTERNAL_ID_STRING_LENGTH_BITS = 3;
        private const int _ENCODING_VESSEL_NAME_STRING_LENGTH_BITS = 5;
        private const int _ENCODING_CFR_NUMBER_STRING_LENGTH_BITS = 4;
        private const int _ENCODING_ICCAT_NUMBER_STRING_LENGTH_BITS = 4;
        /// <summary>
        /// Port ID width used for every port field, including the transport loading and destination
        /// places.
        /// </summary>
        private const int ENCODING_PORT_ID_BITS = 15;
        private const int ENCODING_REPORT_SENDER_TYPE_ID_BITS = 2;
        /// <summary>
        /// Country ID width: V1 only for transhipment reports at version 1.0, V2 everywhere else.
        /// </summary>
        private const int ENCODING_COUNTRY_ID_BITS_V1 = 6;
        private const int ENCODING_COUNTRY_ID_BITS_V2 = 8;
        private const int ENCODING_CONTROL_POINT_ID_BITS = 4;
        private const int ENCODING_RETURN_TO_PORT_REASON_BITS = 4;
        /// <summary>
        /// Public capacity of the pair-fishing partner list; the count field's width is derived
        /// from it as (int)Math.Log(8, 2), which is 3 bits.
        /// </summary>
        public const int ENCODING_PAIR_FISHING_PARTNERS_LIST_LENGTH = 8;
        private const int ENCODING_RELOCATION_TO_BITS = 3;
        private const int _ENCODING_CAGES_TOWED_BITS = 4;
        private const int ENCODING_PURPOSE_OF_CALL_BITS = 3;
        private const int _ENCODING_VEHICLE_REG_NUMBER_STRING_LENGTH_BITS = 4;
        private const int _ENCODING_CONSIGNEES_NAMES_STRING_LENGTH_BITS = 7;
        private const int _ENCODING_CONSIGNEES_ADDRESSES_STRING_LENGTH_BITS = 7;
        private const int _ENCODING_TRANSPORT_DOC_REF_NUMBER_STRING_LENGTH_BITS = 4;
        /// <summary>
        /// Fishing days of a catch-on-exit report, sent only for Composition or Law destinations.
        /// </summary>
        private const int _ENCODING_FISHING_DAYS_BITS = 7;

        /// <summary>
        /// Public read-only views of the width currently used for each field, each returning one
        /// private constant; several return the newest V-suffixed width, so they reflect current
        /// writes rather than every readable version.
        /// </summary>
        public static int ENCODING_REPORT_TYPE_BITS { get { return _ENCODING_REPORT_TYPE_BITS; } }
        public static int ENCODING_MASTER_NAME_MAXCHARS_BITS { get { return _ENCODING_MASTER_NAME_MAXCHARS_BITS; } }
        /// <summary>
        /// Returns the V2 width (7 bits), not V1.
        /// </summary>
        public static int ENCODING_MASTER_ADDRESS_MAXCHARS_BITS { get { return _ENCODING_MASTER_ADDRESS_MAXCHARS_V2_BITS; } }
        public static int ENCODING_APP_VERSION_MAXCHARS_BITS { get { return _ENCODING_APP_VERSION_MAXCHARS_BITS; } }
        public static int ENCODING_FREE_TEXT_MAXCHARS_BITS { get { return _ENCODING_FREE_TEXT_MAXCHARS_BITS; } }
        /// <summary>
        /// Returns V3 (9 bits), the mesh width used for versions strictly between 13 and 14.
        /// </summary>
        public static int ENCODING_FISHING_GEAR_MESH_SIZE_BITS { get { return ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V3; } }
        public static int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS { get { return ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4; } }
        public static int ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS { get { return ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2; } }
        public static int ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS { get { return ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V3; } }
        public static int ENCODING_FISHING_GEAR_CAPACITY_BITS { get { return _ENCODING_FISHING_GEAR_CAPACITY_BITS_V2; } }
        public static int ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS { get { return _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2; } }
        /// <summary>
        /// Returns gain V2 (1), which goes with the 12-bit depth width used from version 11.0.
        /// </summary>
        public static int ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN { get { return _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2; } }
        public static int ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS { get { return _ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS; } }
        public static int ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS { get { return _ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS; } }
        public static int ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS { get { return _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V2; } }
        public static int ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS { get { return _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V2; } }
        /// <summary>
        /// Gear loss units share the average-hooks width, which resolves to V4 (15 bits).
        /// </summary>
        public static int ENCODING_FISHING_GEAR_LOSS_NUMBER_OF_UNITS_BITS { get { return ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS; } }
        public static int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS { get { return ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V4; } }
        public static int ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS { get { return ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS_V1; } }
        /// <summary>
        /// Returns gain V3 (128); WriteFishWeight divides large pre-12.0 weights by this value.
        /// </summary>
        public static int ENCODING_SPECIES_WEIGHT_GAIN { get { return ENCODING_SPECIES_WEIGHT_GAIN_V3; } }
        public static int ENCODING_SPECIES_NUMBER_OF_FISH_BITS { get { return ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2; } }
        public static int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS { get { return ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V4; } }
        public static int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS { get { return ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V3; } }
        public static int ENCODING_PROCESSING_WEIGHT_CONVERSION_FACTOR_BITS { get { return _ENCODING_PROCESSING_WEIGHT_CONVERSION_FACTOR_BITS; } }
        public static int ENCODING_PROCESSING_WEIGHT_CONVERSION_DECIMAL_PLACES { get { return _ENCODING_PROCESSING_WEIGHT_CONVERSION_DECIMAL_PLACES; } }
        public static int ENCODING_TARGET_FAO_SPECIE_COUNT_BITS { get { return _ENCODING_TARGET_FAO_SPECIE_COUNT_BITS; } }
        public static int ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS { get { return _ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS; } }
        public static int ENCODING_EXTERNAL_ID_STRING_LENGTH_BITS { get { return _ENCODING_EXTERNAL_ID_STRING_LENGTH_BITS; } }
        public static int ENCODING_VESSEL_NAME_STRING_LENGTH_BITS { get { return _ENCODING_VESSEL_NAME_STRING_LENGTH_BITS; } }
        public static int ENCODING_CFR_NUMBER_STRING_LENGTH_BITS { get { return _ENCODING_CFR_NUMBER_STRING_LENGTH_BITS; } }
        public static int ENCODING_ICCAT_NUMBER_STRING_LENGTH_BITS { get { return _ENCODING_ICCAT_NUMBER_STRING_LENGTH_BITS; } }
        public static int ENCODING_CAGES_TOWED_BITS { get { return _ENCODING_CAGES_TOWED_BITS; } }
        public static int ENCODING_VEHICLE_REG_NUMBER_STRING_LENGTH_BITS { get { return _ENCODING_VEHICLE_REG_NUMBER_STRING_LENGTH_BITS; } }
        public static int ENCODING_CONSIGNEES_NAMES_STRING_LENGTH_BITS { get { return _ENCODING_CONSIGNEES_NAMES_STRING_LENGTH_BITS; } }
        public static int ENCODING_CONSIGNEES_ADDRESSES_STRING_LENGTH_BITS { get { return _ENCODING_CONSIGNEES_ADDRESSES_STRING_LENGTH_BITS; } }
        public static int ENCODING_TRANSPORT_DOC_REF_NUMBER_STRING_LENGTH_BITS { get { return _ENCODING_TRANSPORT_DOC_REF_NUMBER_STRING_LENGTH_BITS; } }

        /// <summary>
        /// Builds the activity-without-fishing layout: header, last-report and inspection marker
        /// bits, vessel activity, an optional pair-fishing partner, the relevant area and the
        /// date-time. VesselActivity is read without a presence flag, so it must be non-null. At
        /// the 2.0 constant the reader takes the partner block (versions above 1.0) and skips the
        /// older radio call sign block (versions below 2.0).
        /// </summary>
        private static BitArray SerializeActivityWithoutFishingReport(ActivityWithoutFishingReport report)
        {
            // Chunks are collected in wire order and joined only at the end, so the order of the
            // Add calls is the format.
            List<BitArray> messageItens = new List<BitArray>();

            // Header
            WriteHeader(messageItens, ACTIVITY_WITHOUT_FISHING_REPORT_VERSION, report);

            // One-bit array holding the marker; DeserializeActivityWithoutFishingReport reads it
            // back with RetrieveBoolean at this position.
            messageItens.Add(new BitArray(1, report.LastReportMarker));

            messageItens.Add(new BitArray(1, report.InspectionMarker));

            messageItens.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));

            // Presence flag for the partner: a lone 0 when there is none, or 1 followed by the
            // fields of WritePairFishingPartner.
            if (report.PartnerVessel == null)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                WritePairFishingPartner(messageItens, report.PartnerVessel);
            }

            // No presence flag: WriteRelevantArea writes an empty area's flags when RelevantArea
            // is null, and the reader always gets an area object back.
            WriteRelevantArea(messageItens, report.RelevantArea);

            // Date-time without a presence flag, read back by RetrieveDateTime as the last field.
            messageItens.Add(Converter.ConvertDateTimeToBits(report.DateTime));

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Builds the fishing activity layout. Several blocks exist only for certain destinations
        /// or data: the Norwegian stock type for IKornmotasForVetrungsosenTilBarentshavet,
        /// discarded species for Composition, the Svalbard authorization when an activity's area
        /// passes IsSvalbardRelevantArea, and the license when a species with ID 362 is present and
        /// Composition or Law is a destination. DeserializeFishingActivityReport recomputes each
        /// condition from the decoded header and activities, so both sides must base them on the
        /// same fields.
        /// </summary>
        private static BitArray SerializeFishingActivityReport(FishingActivityReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            // Header
            WriteHeader(messageItens, FISHING_ACTIVITY_REPORT_VERSION, report);

            messageItens.Add(new BitArray(1, report.LastReportMarker));

            messageItens.Add(new BitArray(1, report.InspectionMarker));

            // Unlike the activity-without-fishing report, VesselActivity is optional here and gets
            // a presence flag.
            if (report.VesselActivity != null)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                messageItens.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            // Whether the destination is present decides the block; the reader checks the
            // destination list decoded from the header, which carries every ID except LORVORIX.
            if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.IKornmotasForVetrungsosenTilBarentshavet))
            {
                // Compares the compile-time constant, so at 13.1 only the flagged branch below
                // runs; the unflagged form matches the 1.0 and 2.0 layouts, where
                // NorwegianStockType must be non-null.
                if (FISHING_ACTIVITY_REPORT_VERSION >= 1.0f && FISHING_ACTIVITY_REPORT_VERSION <= 2.0f)
                {
                    messageItens.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
                }
                else
                {
                    if (report.NorwegianStockType != null)
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(true));

                        messageItens.Add(Converter.ConvertNumberToBits(report.NorwegianStockType.ID, ENCODING_NORWEGIAN_STOCK_TYPE_BITS));
                    }
                    else
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(false));
                    }
                }
            }

            // True for the 13.1 constant, so the partner flag is always written; readers take it
            // only for versions above 5.0.
            if (FISHING_ACTIVITY_REPORT_VERSION > 5.0f)
            {
                if (report.PartnerVessel == null)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    WritePairFishingPartner(messageItens, report.PartnerVessel);
                }
            }

            // A null list writes no activities, only the closing 0 bit below; the reader creates
            // FishingActivities only when it meets a first activity, so a null list and an empty
            // list produce the same bits.
            if (report.FishingActivities != null)
            {
                foreach (FishingActivity fishingActivity in report.FishingActivities)
                {
                    // Continuation bit: DeserializeFishingActivityReport keeps reading activities
                    // while this bit is 1.
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    // Area presence flag, then the area when there is one.
                    if (fishingActivity.RelevantArea != null)
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(true));

                        WriteRelevantArea(messageItens, fishingActivity.RelevantArea);
                    }
                    else
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(false));
                    }

                    // Writes the shot gear, the positions and the depth; GearShotOperation with
                    // its gear and LatLongTime must be non-null, while GearRetrievedOperation may
                    // be null at the current version.
                    WriteFishingGearOperations(messageItens, fishingActivity.GearShotOperation, fishingActivity.GearRetrievedOperation, FISHING_ACTIVITY_REPORT_VERSION);

                    // Catch species with held-in-net quantities; area, gear type and processing
                    // are written as absent 0 bits.
                    WriteSpecies(messageItens, fishingActivity.Species, false, false, true, false, false, FISHING_ACTIVITY_REPORT_VERSION);
                    
                    // A count of zero or below means no gear loss: only a 0 flag is written and
                    // GearLossLatLongTime is not sent.
                    if (fishingActivity.GearLossNumberOfUnits > 0)
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(true));

                        // Loss count in 15 bits, then its time and position with the user-change
                        // bit; the reader expects that bit only for versions above 12.0.
                        messageItens.Add(Converter.ConvertNumberToBits(fishingActivity.GearLossNumberOfUnits, ENCODING_FISHING_GEAR_LOSS_NUMBER_OF_UNITS_BITS));
                        WriteLatLongTime(messageItens, fishingActivity.GearLossLatLongTime);
                    }
                    else
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(false));
                    }
                }
            }

            // End FishingActivities
            messageItens.Add(Converter.ConvertBooleanToBits(false));

            // DateTime
            if (report.DateTime != DateTime.MinValue)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                messageItens.Add(Converter.ConvertDateTimeToBits(report.DateTime));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            // Readers take this list only for versions above 12.0 and the same destination test.
            if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.Composition))
            {
                WriteSpecies(messageItens, report.SpeciesDiscarded, false, false, false, false, false, FISHING_ACTIVITY_REPORT_VERSION);
            }

            // Areas and species of all activities are gathered here in activity order; the reader
            // builds the same two lists from the decoded activities before deciding whether the
            // next blocks exist.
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

            // Writes a flag and the authorization only if some gathered area is Svalbard-relevant;
            // otherwise no bits at all, and the reader skips by the same test.
            CheckIfIsToWriteSvalbardAuthorization(messageItens, relevantAreas, report.SvalbardAuthorization);

            // Set when any gathered species has FAOSpecie ID 362; the first match ends the scan,
            // and each Specie here must carry a non-null FAOSpecie.
            bool containsRedfish = false;

            // Serializar somente cantarilho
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
                // Only Composition or Law destinations carry the license; with other destinations
                // a report holding ID 362 still writes nothing here.
                if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.Composition) ||
                    report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.Law))
                {
                    // Null and empty are treated alike, both giving a lone 0 flag.
                    bool hasCantarilhoLicense = !String.IsNullOrEmpty(report.CantarilhoLicense);

                    if (!hasCantarilhoLicense)
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(false));
                    }
                    else
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(true));

                        // Uses the two-argument overload with the 5-wide size field, read back by
                        // RetrieveStringWithEmbeddedSize with the same width.
                        messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.CantarilhoLicense, ENCODING_CANTARILHO_LICENSE_STRING_LENGTH));
                    }
                }
            }

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Departure layout: header, departure time, port, vessel activity, gear list, non-bait
        /// species, bait species, optional master name and address, and the app version string. The
        /// reader merges the two species lists into InitialSpecies and marks the entries of the
        /// second one with IsBait.
        /// </summary>
        private static BitArray SerializeDepartureReport(DepartureReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            WriteHeader(messageItens, DEPARTURE_REPORT_VERSION, report); // Header

            messageItens.Add(Converter.ConvertDateTimeToBits(report.DepartureDateTime)); // DepartureDateTime
            // DeparturePort and VesselActivity are required: neither has a presence flag.
            messageItens.Add(Converter.ConvertNumberToBits(report.DeparturePort.ID, ENCODING_PORT_ID_BITS)); // DeparturePort

            messageItens.Add(Converter.ConvertNumberToBits(report.VesselActivity.ID, ENCODING_VESSEL_ACTIVITY_BITS)); // VesselActivity

            // A 5-bit count followed by each gear; throws if the count exceeds what that field
            // holds.
            WriteFishingGearProperties(messageItens, report.FishingGearOnBoard, DEPARTURE_REPORT_VERSION); // Fishing Gears

            // Both species lists carry held-in-net quantities; non-bait species also carry their
            // area when set, bait species never do.
            WriteSpecies(messageItens, report.InitialSpeciesWithoutBait, true, false, true, false, false, DEPARTURE_REPORT_VERSION);

            WriteSpecies(messageItens, report.InitialBaitSpecies, false, false, true, false, false, DEPARTURE_REPORT_VERSION);

            // MasterName
            if (String.IsNullOrEmpty(report.MasterName))
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));
                
                // The name goes in with the 5-bit size field; the reader reads it only after a 1
                // flag.
                messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, true));
            }

            // MasterAddress
            if (String.IsNullOrEmpty(report.MasterAddress))
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                // Uses the master address property, which resolves to the 7-bit V2 width.
                messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.MasterAddress, ENCODING_MASTER_ADDRESS_MAXCHARS_BITS, true, true));
            }

            // Always written, with no flag; readers take it only for versions above 12.0, since
            // older layouts end before it.
            messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.LORVORIXAppVersion, ENCODING_APP_VERSION_MAXCHARS_BITS, true, false));

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Discard layout: header, operation time and position, then the discarded species.
        /// </summary>
        private static BitArray SerializeDiscardReport(DiscardReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            WriteHeader(messageItens, DISCARD_REPORT_VERSION, report); // Header

            WriteLatLongTime(messageItens, report.OperationLatLongTime); // OperationLatLongTime

            // Each discarded species carries its area when it has one; processing, gear type and
            // net quantities are not written.
            WriteSpecies(messageItens, report.SpeciesDiscarded, true, false, false, false, false, DISCARD_REPORT_VERSION); // SpeciesDiscarded

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Landing layout: header, date, port, sender type, landed species, optional transport
        /// declaration, and species on board for Composition or Law destinations.
        /// </summary>
        private static BitArray SerializeLandingReport(LandingReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            WriteHeader(messageItens, LANDING_REPORT_VERSION, report); // Header

            messageItens.Add(Converter.ConvertDateTimeToBits(report.LandingDate)); // LandingDate

            // Port is required; it has no presence flag.
            messageItens.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS)); // Port
            // ReportSenderType is required too, sent in 2 bits.
            messageItens.Add(Converter.ConvertNumberToBits(report.ReportSenderType.ID, ENCODING_REPORT_SENDER_TYPE_ID_BITS)); // ReportSenderType

            // Landed species carry area, processing, gear type and the landed weight and count
            // alongside the caught ones.
            WriteSpecies(messageItens, report.SpeciesLanded, true, true, false, true, true, LANDING_REPORT_VERSION); // SpeciesLanded

            // Transport flag; the reader takes this block only for versions above 5.0.
            if (report.Transport == null)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                WriteTransportDeclaration(messageItens, report.Transport);
            }

            // Iterates ReportDestinationEntities directly, so the list must be non-null; the first
            // Composition or Law match ends the loop.
            bool containsCompositionEntity = false;

            foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
            {
                if (reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Composition ||
                    reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Law)
                {
                    containsCompositionEntity = true;
                    break;
                }
            }

            if (containsCompositionEntity)
            {
                // A null list still writes the closing 0 bit, so the reader gets an empty list.
                WriteSpecies(messageItens, report.SpeciesOnBoard, false, false, false, false, false, LANDING_REPORT_VERSION); // SpeciesOnBoard
            }

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Fish relocation layout: header, operation time and position, optional receiving vessel,
        /// optional donor list, relocation target, then species with area, processing and relocated
        /// weight.
        /// </summary>
        private static BitArray SerializeFishRelocationReport(FishRelocationReport report)
        {
            var messageItems = new List<BitArray>();
            WriteHeader(messageItems, FISH_RELOCATION_REPORT_VERSION, report);
            WriteLatLongTime(messageItems, report.OperationLatLongTime);
            if (report.ReceivingVessel == null)
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                WritePairFishingPartner(messageItems, report.ReceivingVessel);
            }
            // A null and an empty donor list are both sent as a lone 0 flag; the reader then does
            // not assign DonorVessels.
            if (report.DonorVessels == null || report.DonorVessels.Count == 0)
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                // Writes a 3-bit count and each donor; the reader rebuilds the list with
                // ReadPairFishingPartnerList.
                WritePairFishingPartnerList(messageItems, report.DonorVessels);
            }
            // Enum value sent as its integer in 3 bits and cast back to RelocationTo by the
            // reader.
            messageItems.Add(Converter.ConvertNumberToBits((int)report.RelocatedTo, ENCODING_RELOCATION_TO_BITS));
            WriteSpecies(messageItems, report.Species, true, true, false, false, true, FISH_RELOCATION_REPORT_VERSION);

            return ReportSerializer.MergeMessageItems(messageItems);
        }

        /// <summary>
        /// Transhipment layout: header, direction and notification bits, operation time and
        /// position, port or area, partner identifiers and country, species, conditional species on
        /// board and Svalbard authorization, and a destination for the other vessel when
        /// IsTranshipmentTo is set.
        /// </summary>
        private static BitArray SerializeTranshipmentReport(TranshipmentReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            WriteHeader(messageItens, TRANSHIPMENT_REPORT_VERSION, report); // Header

            // Writes IsTranshipmentFrom as one bit; the reader stores it straight back.
            if (report.IsTranshipmentFrom)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true)); // IsTranshipmentFrom
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            // Readers take this bit only for versions strictly between 13 and 14.
            if (report.IsNotification)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            WriteLatLongTime(messageItens, report.OperationLatLongTime); // OperationLatLongTime

            // Port/RelevantArea
            if (report.Port != null)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                messageItens.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));

                WriteRelevantArea(messageItens, report.RelevantArea);
            }

            // OtherVesselCFR
            if (!String.IsNullOrEmpty(report.OtherVesselCFR))
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            // The radio call sign has no presence flag.
            messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.OtherVesselRC, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS)); // OtherVesselRC

            // OtherVesselCountry
            if (TRANSHIPMENT_REPORT_VERSION == 1.0f)
            {
                messageItens.Add(Converter.ConvertNumberToBits(report.OtherVesselCountry.ID, ENCODING_COUNTRY_ID_BITS_V1));
            }
            else
            {
                messageItens.Add(Converter.ConvertNumberToBits(report.OtherVesselCountry.ID, ENCODING_COUNTRY_ID_BITS_V2));
            }

            // Transhipped species carry area, processing and transhipped weight; gear type and net
            // quantities are not written.
            WriteSpecies(messageItens, report.Species, true, true, false, false, true, TRANSHIPMENT_REPORT_VERSION); // Species

            // Either destination adds the species on board; the reader applies the same test.
            if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.IKornmotasForVetrungsosenTilBarentshavet) ||
                report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.Law))
            {
                WriteSpecies(messageItens, report.SpeciesOnBoard, false, false, false, false, false, TRANSHIPMENT_REPORT_VERSION); // SpeciesOnBoard
            }
            
            // Passes null when a port was written, so the authorization is considered only for the
            // area alternative and a port adds no bits here.
            CheckIfIsToWriteSvalbardAuthorization(messageItens, report.Port != null ? null : report.RelevantArea, report.SvalbardAuthorization);

            // The reader reads this block only for versions strictly between 13 and 14 and tests
            // IsTranshipmentTo on the decoded report.
            if (report.IsTranshipmentTo)
            {
                // OtherVesselPortDestination/OtherVesselAreaDestination
                if (report.OtherVesselPortDestination != null)
                {
                    // Same port-or-area choice as above, for the other vessel's destination.
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(report.OtherVesselPortDestination.ID, ENCODING_PORT_ID_BITS));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));

                    WriteRelevantArea(messageItens, report.OtherVesselAreaDestination);
                }
            }

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Header followed by the catch-on-entry body, which SerializeTransZonalFishingReport also
        /// writes, without a header of its own.
        /// </summary>
        private static BitArray SerializeCatchOnEntryReport(CatchOnEntryReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            WriteHeader(messageItens, CATCH_ON_ENTRY_REPORT_VERSION, report); // Header

            SerializeCatchOnEntryReportData(messageItens, report, CATCH_ON_ENTRY_REPORT_VERSION);

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Writes the body shared by the entry and trans-zonal reports: entry time and position,
        /// area, optional target species type, optional target FAO species list, the observer bit
        /// for Composition destinations, the Svalbard authorization for the area, then species on
        /// board. The destination loop reads report.ReportDestinationEntities, which the
        /// trans-zonal writer copies in before calling.
        /// </summary>
        private static void SerializeCatchOnEntryReportData(List<BitArray> messageItens, CatchOnEntryReport report, float reportVersion)
        {
            WriteLatLongTime(messageItens, report.EntryLatLongTime); // EntryLatLongTime
            
            WriteRelevantArea(messageItens, report.RelevantArea); // RelevantArea

            // Target type is optional, sent as a flag and a 3-bit ID.
            if (report.TargetSpecieType != null)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                messageItens.Add(Converter.ConvertNumberToBits(report.TargetSpecieType.ID, ENCODING_TARGET_SPECIE_TYPE_BITS));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            // A null or empty list becomes a lone 0 flag; otherwise a 4-bit count followed by one
            // 14-bit ID per species, which the reader loops over count times.
            if (report.TargetFAOSpecies != null && report.TargetFAOSpecies.Count > 0)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                messageItens.Add(Converter.ConvertNumberToBits(report.TargetFAOSpecies.Count, ENCODING_TARGET_FAO_SPECIE_COUNT_BITS)); // TargetFAOSpecies.Count

                foreach (FAOSpecie faoSpecie in report.TargetFAOSpecies)
                {
                    messageItens.Add(Converter.ConvertNumberToBits(faoSpecie.ID, ENCODING_SPECIES_ID_BITS)); // TargetFAOSpecies
                }
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            // Only Composition counts here, while the exit body also accepts Law; the loop scans
            // every entry rather than stopping at the first match.
            bool containsCompositionEntity = false;
            foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
            {
                if (reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Composition)
                {
                    containsCompositionEntity = true;
                }
            }
            if (containsCompositionEntity)
            {
                // Single bit with no presence flag; the reader takes it only for versions above
                // 12.0 and the same Composition test.
                messageItens.Add(Converter.ConvertBooleanToBits(report.ObserverOnBoard)); // ObserverOnBoard
            }

            // Placed before species on board; DeserializeCatchOnEntryReportData reads in the same
            // order.
            CheckIfIsToWriteSvalbardAuthorization(messageItens, report.RelevantArea, report.SvalbardAuthorization);

            // Species on board with their area when set.
            WriteSpecies(messageItens, report.SpeciesOnBoard, true, false, false, false, false, reportVersion); // SpeciesOnBoard
        }

        /// <summary>
        /// Header followed by the catch-on-exit body, which SerializeTransZonalFishingReport also
        /// writes.
        /// </summary>
        private static BitArray SerializeCatchOnExitReport(CatchOnExitReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            WriteHeader(messageItens, CATCH_ON_EXIT_REPORT_VERSION, report); // Header

            SerializeCatchOnExitReportData(messageItens, report, CATCH_ON_EXIT_REPORT_VERSION);

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Writes the exit body: exit time and position, area, optional target species type,
        /// species on board, then fishing days and catches since the last catch report for
        /// Composition or Law destinations, and the Svalbard authorization last. The authorization
        /// comes after the species here but before them in the entry body, and each reader keeps
        /// its own order.
        /// </summary>
        private static void SerializeCatchOnExitReportData(List<BitArray> messageItens, CatchOnExitReport report, float reportVersion)
        {
            WriteLatLongTime(messageItens, report.ExitLatLongTime); // ExitLatLongTime

            WriteRelevantArea(messageItens, report.RelevantArea); // RelevantArea

            if (report.TargetSpecieType != null)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                messageItens.Add(Converter.ConvertNumberToBits(report.TargetSpecieType.ID, ENCODING_TARGET_SPECIE_TYPE_BITS));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            WriteSpecies(messageItens, report.SpeciesOnBoard, true, false, false, false, false, reportVersion); // SpeciesOnBoard

            // First Composition or Law match stops the scan; ReportDestinationEntities must be
            // non-null.
            bool containsCompositionEntity = false;
            foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
            {
                if (reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Composition
                    || reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Law)
                {
                    containsCompositionEntity = true;
                    break;
                }
            }
            if (containsCompositionEntity)
            {
                // Fishing days in 7 bits with no flag.
                messageItens.Add(Converter.ConvertNumberToBits(report.FishingDays, _ENCODING_FISHING_DAYS_BITS)); // Dias de Pesca

                WriteSpecies(messageItens, report.CatchesSinceLastCatchReport, false, false, false, false, false, reportVersion); // CatchesSinceLastCatchReport
            }

            CheckIfIsToWriteSvalbardAuthorization(messageItens, report.RelevantArea, report.SvalbardAuthorization);
        }

        /// <summary>
        /// Control point layout: header, predicted time and position, 4-bit control point ID; the
        /// reader expects the user-change bit only for versions above 1.0.
        /// </summary>
        private static BitArray SerializeControlPointReport(ControlPointReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            WriteHeader(messageItens, CONTROL_POINT_REPORT_VERSION, report); // Header

            WriteLatLongTime(messageItens, report.PredictedLatLongTime); // PredictedLatLongTime

            messageItens.Add(Converter.ConvertNumberToBits(report.ControlPoint.ID, ENCODING_CONTROL_POINT_ID_BITS)); // ControlPoint

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Prior notification of return layout: header, arrival time, port, area, landing time,
        /// species on board, species to be landed for IKornmotasForVetrungsosenTilBarentshavet, the
        /// enter-or-leave position, purpose of call and trip start date. The reader expects the
        /// last two fields only above 5.0 and the landed weight of species on board only from 8.0.
        /// </summary>
        private static BitArray SerializePriorNotificationOfReturnReport(PriorNotificationOfReturnReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            // Header
            WriteHeader(messageItens, PRIOR_NOTIFICATION_OF_RETURN_REPORT_VERSION, report);

            // PredictedDateTimeOfArrivalToPort
            messageItens.Add(Converter.ConvertDateTimeToBits(report.PredictedDateTimeOfArrivalToPort));

            // Port
            messageItens.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));

            // RelevantArea
            WriteRelevantArea(messageItens, report.RelevantArea);

            // PredictedDateTimeOfLanding
            messageItens.Add(Converter.ConvertDateTimeToBits(report.PredictedDateTimeOfLanding));

            // SpeciesOnBoard
            WriteSpecies(messageItens, report.SpeciesOnBoard, true, false, false, false, true, PRIOR_NOTIFICATION_OF_RETURN_REPORT_VERSION);

            // The reader repeats this destination test before reading the list.
            if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.IKornmotasForVetrungsosenTilBarentshavet))
            {
                WriteSpecies(messageItens, report.SpeciesToBeLanded, false, false, false, false, false, PRIOR_NOTIFICATION_OF_RETURN_REPORT_VERSION);
            }

            // AreaEnterOrLeaveLatLong
            WriteLatLong(messageItens, report.AreaEnterOrLeaveLatLong);

            // PurposeOfCall
            messageItens.Add(Converter.ConvertNumberToBits((int)report.PurposeOfCall, ENCODING_PURPOSE_OF_CALL_BITS));

            // DateTripStarted
            messageItens.Add(Converter.ConvertDateTimeToBits(report.DateTripStarted));

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Area crossing layout: header, entry and exit time and position, area, optional target
        /// species type; the reader expects the two user-change bits only for versions above 1.0.
        /// </summary>
        private static BitArray SerializeAreaCrossingReport(AreaCrossingReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            // Header
            WriteHeader(messageItens, AREA_CROSSING_REPORT_VERSION, report);

            // AreaEntryLatLongTime
            WriteLatLongTime(messageItens, report.AreaEntryLatLongTime);

            // AreaExitLatLongTime
            WriteLatLongTime(messageItens, report.AreaExitLatLongTime);

            // RelevantArea
            WriteRelevantArea(messageItens, report.RelevantArea);

            // TargetSpecieType
            if (report.TargetSpecieType != null)
            {
                // Flag and 3-bit ID, or a lone 0 flag.
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                messageItens.Add(Converter.ConvertNumberToBits(report.TargetSpecieType.ID, ENCODING_TARGET_SPECIE_TYPE_BITS));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Trans-zonal layout: header, then an entry version and an exit version, each a 5-bit
        /// number and a 2-bit sub-version, then the entry body and the exit body. Both inner
        /// versions come from the same 13.1 constant, and the reader decodes each body at its own
        /// inner version rather than at the header version.
        /// </summary>
        private static BitArray SerializeTransZonalFishingReport(TransZonalFishingReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            int version;
            int subversion;

            WriteHeader(messageItens, TRANSZONAL_FISHING_REPORT_VERSION, report);
            
            // Entry body version, split from the constant.
            GetVersionAndSubVersion(TRANSZONAL_FISHING_REPORT_VERSION, out version, out subversion);

            messageItens.Add(Converter.ConvertNumberToBits(version, ENCODING_REPORT_VERSION_BITS));
            messageItens.Add(Converter.ConvertNumberToBits(subversion, ENCODING_REPORT_SUB_VERSION_BITS));
            
            // Exit body version, computed the same way.
            GetVersionAndSubVersion(TRANSZONAL_FISHING_REPORT_VERSION, out version, out subversion);
            
            messageItens.Add(Converter.ConvertNumberToBits(version, ENCODING_REPORT_VERSION_BITS));
            messageItens.Add(Converter.ConvertNumberToBits(subversion, ENCODING_REPORT_SUB_VERSION_BITS));

            // Copies the parent's destination list onto the caller's inner report before writing,
            // because the entry body tests that list; this changes the passed-in report's
            // CatchOnEntryReport.
            report.CatchOnEntryReport.ReportDestinationEntities = report.ReportDestinationEntities;
            SerializeCatchOnEntryReportData(messageItens, report.CatchOnEntryReport, TRANSZONAL_FISHING_REPORT_VERSION);

            // Same for the exit body, which also tests the destination list.
            report.CatchOnExitReport.ReportDestinationEntities = report.ReportDestinationEntities;
            SerializeCatchOnExitReportData(messageItens, report.CatchOnExitReport, TRANSZONAL_FISHING_REPORT_VERSION);

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// End-of-fishing layout: header and the end date-time only.
        /// </summary>
        private static BitArray SerializeEndOfFishingReport(EndOfFishingReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            // Header
            WriteHeader(messageItens, END_OF_FISHING_REPORT_VERSION, report);

            messageItens.Add(Converter.ConvertDateTimeToBits(report.EndOfFishingDateTime));

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Observer catch layout: header, area, then three species lists in the order captured,
        /// discarded, undersize, each closed by its own 0 bit and carrying only ID and quantities.
        /// </summary>
        private static BitArray SerializeFishingActivityObserverReport(FishingActivityObserverReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            // Header
            WriteHeader(messageItens, FISHING_ACTIVITY_OBSERVER_REPORT_VERSION, report);

            WriteRelevantArea(messageItens, report.RelevantArea);

            WriteSpecies(messageItens, report.CapturedSpecies, false, false, false, false, false, FISHING_ACTIVITY_OBSERVER_REPORT_VERSION);

            WriteSpecies(messageItens, report.DiscardedSpecies, false, false, false, false, false, FISHING_ACTIVITY_OBSERVER_REPORT_VERSION);

            WriteSpecies(messageItens, report.UndersizeSpecies, false, false, false, false, false, FISHING_ACTIVITY_OBSERVER_REPORT_VERSION);

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Observer report layout: the observer catch fields, then an optional directed species
        /// list, one gear with no count, a processing type ID, three approval bits, the observer
        /// name and optional free text. The gear goes through the single-gear overload of
        /// WriteFishingGearProperties, so no gear count is written.
        /// </summary>
        private static BitArray SerializeObserverReport(ObserverReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            // Header
            WriteHeader(messageItens, OBSERVER_REPORT_VERSION, report);

            WriteRelevantArea(messageItens, report.RelevantArea);

            WriteSpecies(messageItens, report.CapturedSpecies, false, false, false, false, false, OBSERVER_REPORT_VERSION);

            WriteSpecies(messageItens, report.DiscardedSpecies, false, false, false, false, false, OBSERVER_REPORT_VERSION);

            WriteSpecies(messageItens, report.UndersizeSpecies, false, false, false, false, false, OBSERVER_REPORT_VERSION);

            if (report.DirectedSpecies != null && report.DirectedSpecies.Count > 0)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                // A 4-bit count, then one 14-bit ID per directed species, the same form as the
                // target FAO species.
                messageItens.Add(Converter.ConvertNumberToBits(report.DirectedSpecies.Count, ENCODING_TARGET_FAO_SPECIE_COUNT_BITS)); // TargetFAOSpecies.Count

                foreach (FAOSpecie faoSpecie in report.DirectedSpecies)
                {
                    messageItens.Add(Converter.ConvertNumberToBits(faoSpecie.ID, ENCODING_SPECIES_ID_BITS));
                }
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }

            // FishingGear
            WriteFishingGearProperties(messageItens, report.FishingGear, OBSERVER_REPORT_VERSION);

            // BasicFishProcessingType
            messageItens.Add(Converter.ConvertNumberToBits(report.BasicFishProcessingType.ID, ENCODING_BASIC_FISH_PROCESSING_TYPE_ID_BITS_V2));

            // LogBookApproved
            messageItens.Add(Converter.ConvertBooleanToBits(report.LogBookApproved));

            // ReportsApproved
            messageItens.Add(Converter.ConvertBooleanToBits(report.ReportsApproved));
            
            //HasApparentInfringements
            messageItens.Add(Converter.ConvertBooleanToBits(report.HasApparentInfringements));

            // ObserverName
            messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.ObserverName, ENCODING_MASTER_NAME_MAXCHARS_BITS, true, false));

            if (String.IsNullOrEmpty(report.FreeText))
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.FreeText, ENCODING_FREE_TEXT_MAXCHARS_BITS, true, false));
            }
            
            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Prior notification of transfer layout: header, estimated time and position, tug boat
        /// name and ICCAT strings with no flags, 4-bit cage count, then species with area,
        /// processing and transferred weight.
        /// </summary>
        private static BitArray SerializePriorNotificationOfTransferReport(PriorNotificationOfTransferReport report)
        {
			List<BitArray> messageItens = new List<BitArray>();

			// Header
			WriteHeader(messageItens, PRIOR_NOTIFICATION_TRANSFER_REPORT_VERSION, report);

			// EstimatedOperationLatLongTime
			WriteLatLongTime(messageItens, report.EstimatedOperationLatLongTime);

			// TugBoatName
			messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.TugBoatName, ENCODING_VESSEL_NAME_STRING_LENGTH_BITS, false));

            // TugBoatICCAT
            messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.TugBoatICCAT, ENCODING_ICCAT_NUMBER_STRING_LENGTH_BITS, false));

			// NumberOfCagesTowed
			messageItens.Add(Converter.ConvertNumberToBits(report.NumberOfCagesTowed, ENCODING_CAGES_TOWED_BITS));

			// Species
			WriteSpecies(messageItens, report.Species, true, true, false, false, true, PRIOR_NOTIFICATION_TRANSFER_REPORT_VERSION);

            return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Inspection layout: header, country, optional inspector name, date, an in-port bit, then
        /// either the port or the position. InspectionPort must be non-null when
        /// InspectionWasInPort is set, and InspectionPosition otherwise.
        /// </summary>
        private static BitArray SerializeInspectionReport(InspectionReport report)
		{
			List<BitArray> messageItens = new List<BitArray>();

			// Header
			WriteHeader(messageItens, INSPECTION_REPORT_VERSION, report);

			// CountryOfInspection
			messageItens.Add(Converter.ConvertNumberToBits(report.CountryOfInspection.ID, ENCODING_COUNTRY_ID_BITS_V2));

			// AssignedInspector
			if (String.IsNullOrEmpty(report.AssignedInspector))
            {
				messageItens.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));
                // The inspector name shares the master name size width.
                messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(report.AssignedInspector, ENCODING_MASTER_NAME_MAXCHARS_BITS, false));
            }

            // InspectionDateTime
			messageItens.Add(Converter.ConvertDateTimeToBits(report.InspectionDateTime));

			// InspectionWasInPort
			messageItens.Add(Converter.ConvertBooleanToBits(report.InspectionWasInPort));

            // InspectionPort/InspectionPosition
            if (report.InspectionWasInPort)
            {
                // Port ID alone; the position is not written in this case.
                messageItens.Add(Converter.ConvertNumberToBits(report.InspectionPort.ID, ENCODING_PORT_ID_BITS));
            }
            else
            {
                // Position with the user-change bit, which the reader expects for versions above
                // 1.0.
                WriteLatLong(messageItens, report.InspectionPosition);
            }

			return MergeMessageItems(messageItens);
        }

        /// <summary>
        /// Writes the common header every report starts with: 5-bit version, 2-bit sub-version,
        /// 5-bit report type, then the destination list. For 13.1 this is 13 and 1; ReadHeader
        /// reads the same fields, and the type chooses the body reader.
        /// </summary>
        private static void WriteHeader(List<BitArray> messageItens, float reportVersion, Report report)
        {
            int version;
            int subversion;

            GetVersionAndSubVersion(reportVersion, out version, out subversion);

            messageItens.Add(Converter.ConvertNumberToBits(version, ENCODING_REPORT_VERSION_BITS));
            messageItens.Add(Converter.ConvertNumberToBits(subversion, ENCODING_REPORT_SUB_VERSION_BITS));
            // The report type is sent as its enum integer; ReadHeader casts the number back to
            // ReportTypeEnum.
            messageItens.Add(Converter.ConvertNumberToBits((int)report.Type, ENCODING_REPORT_TYPE_BITS));
            WriteDestinationEntities(messageItens, report.ReportDestinationEntities);
        }

        /// <summary>
        /// Joins the chunks in list order through Converter.ConstructAllMessageBitArray.
        /// </summary>
        private static BitArray MergeMessageItems(List<BitArray> messageItens)
        {
            return Converter.ConstructAllMessageBitArray(messageItens);
        }

        /// <summary>
        /// Decides whether a Svalbard authorization block follows: true only for a non-null area
        /// with an economical zone whose ID equals RusslandDenIAndligeSona. Writer and reader both
        /// call it, so they agree as long as the area decodes to the same values.
        /// </summary>
        private static bool IsSvalbardRelevantArea(RelevantArea relevantArea)
        {
            if (relevantArea == null)
            {
                return false;
            }

            return relevantArea.HasEconomicalZone && relevantArea.EconomicalZoneID == (int)EconomicalZoneEnum.RusslandDenIAndligeSona;
        }

        /// <summary>
        /// True if any area in the list passes IsSvalbardRelevantArea; null entries count as not
        /// relevant, and a null or empty list gives false.
        /// </summary>
        private static bool ContainsSvalbardRelevantArea(List<RelevantArea> relevantAreas)
        {
            if (relevantAreas == null)
            {
                return false;
            }

            foreach (RelevantArea relevantArea in relevantAreas)
            {
                if (IsSvalbardRelevantArea(relevantArea))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes a presence flag and, when the authorization is neither null nor empty, the string
        /// with the 5-wide size field; callers reach it only after a relevance check, since an
        /// irrelevant area carries no bits at all.
        /// </summary>
        private static void WriteSvalbardAuthorization(List<BitArray> messageItens, string svalbardAuthorization)
        {
            if (String.IsNullOrEmpty(svalbardAuthorization))
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));
                messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(svalbardAuthorization, ENCODING_SVALBARD_AUTORIZATION_STRING_LENGTH));
            }
        }

        /// <summary>
        /// Single-area overload, used by the transhipment and catch entry and exit writers.
        /// </summary>
        private static void CheckIfIsToWriteSvalbardAuthorization(List<BitArray> messageItens,
                                                                  RelevantArea relevantArea,
                                                                  string svalbardAuthorization)
        {
            if (IsSvalbardRelevantArea(relevantArea))
            {
                WriteSvalbardAuthorization(messageItens, svalbardAuthorization);
            }
        }

        /// <summary>
        /// List overload, used by the fishing activity writer for the areas of all activities.
        /// </summary>
        private static void CheckIfIsToWriteSvalbardAuthorization(List<BitArray> messageItens,
                                                                  List<RelevantArea> relevantAreas,
                                                                  string svalbardAuthorization)
        {
            if (ContainsSvalbardRelevantArea(relevantAreas))
            {
                WriteSvalbardAuthorization(messageItens, svalbardAuthorization);
            }
        }

        /// <summary>
        /// Writes four flags and then an ID for each flag that is set, so an area with FRO and
        /// economical zone takes 4 + 10 + 6 = 20 bits. A null area is replaced by a new
        /// RelevantArea, so its default flags are written instead of the call failing.
        /// </summary>
        private static void WriteRelevantArea(List<BitArray> messageItens, RelevantArea relevantArea)
        {
            if (relevantArea == null)
            {
                relevantArea = new RelevantArea();
            }

            // A four-element bool array gives four bits in this order, which ReadRelevantArea
            // reads one by one.
            messageItens.Add(new BitArray(new bool[] { relevantArea.HasFRO,
                                                       relevantArea.HasEffortZone,
                                                       relevantArea.HasStatisticalRectangle,
                                                       relevantArea.HasEconomicalZone}));

            if (relevantArea.HasFRO)
            {
                messageItens.Add(Converter.ConvertNumberToBits(relevantArea.FROID, ENCODING_FRO_AREA_ID_BITS));
            }
            if (relevantArea.HasEffortZone)
            {
                messageItens.Add(Converter.ConvertNumberToBits(relevantArea.EffortZoneID, ENCODING_EFFORT_ZONE_AREA_ID_BITS));
            }
            if (relevantArea.HasStatisticalRectangle)
            {
                messageItens.Add(Converter.ConvertNumberToBits(relevantArea.StatisticalRectangleID, ENCODING_STAT_RECT_AREA_ID_BITS));
            }
            if (relevantArea.HasEconomicalZone)
            {
                messageItens.Add(Converter.ConvertNumberToBits(relevantArea.EconomicalZoneID, ENCODING_ECONOMIC_ZONE_AREA_ID_BITS));
            }
        }

        /// <summary>
        /// Writes latitude and longitude through the converter's coordinate encoders and then, by
        /// default, the user-change bit. Every writer here uses the default true; the layouts
        /// without the bit are only read, by ReadLatLong with its flag off.
        /// </summary>
        private static void WriteLatLong(List<BitArray> messageItens, LatLong latLong, bool writeChangedByUserFlag = true)
        {
            messageItens.Add(Converter.ConvertLatitudeToBits(latLong.LatitudeDegrees));
            messageItens.Add(Converter.ConvertLongitudeToBits(latLong.LongitudeDegrees));

            if (writeChangedByUserFlag)
            {
                messageItens.Add(Converter.ConvertBooleanToBits(latLong.LatLonChangedByUser));
            }
        }

        /// <summary>
        /// Time first, then position; the LatLongTime and its LatLong must be non-null.
        /// </summary>
        private static void WriteLatLongTime(List<BitArray> messageItens, LatLongTime latLongTime, bool writeChangedByUserFlag = true)
        {
            messageItens.Add(Converter.ConvertDateTimeToBits(latLongTime.TimeUTC));
            WriteLatLong(messageItens, latLongTime.LatLong, writeChangedByUserFlag);
        }

        /// <summary>
        /// Writes a 5-bit count and then each gear. The list must be non-null.
        /// </summary>
        private static void WriteFishingGearProperties(List<BitArray> messageItens, List<FishingGear> fishingGears, float reportVersion)
        {
            // Checked before the count is added, so a failing call leaves the chunk list as it
            // was; SerializeReport turns the exception into a ReportException.
            if (fishingGears.Count > Converter.MaxValue(ENCODING_FISHING_GEAR_COUNT_BITS))
            {
                throw new Exception("O número de artes de pesca não pode ser superior a " + Converter.MaxValue(ENCODING_FISHING_GEAR_COUNT_BITS));
            }

            messageItens.Add(Converter.ConvertNumberToBits(fishingGears.Count, ENCODING_FISHING_GEAR_COUNT_BITS));

            foreach (FishingGear fishingGear in fishingGears)
            {
                WriteFishingGearProperties(messageItens, fishingGear, reportVersion);
            }
        }

        /// <summary>
        /// Writes one gear: the 7-bit type, a block whose widths and presence flags depend on the
        /// version, then the gillnet block. At the current 13.1 constants the last branch runs,
        /// with the 9-bit mesh size. In the flagged versions, zero hooks or zero net height is sent
        /// as a lone 0 flag and the reader then does not assign that field.
        /// </summary>
        private static void WriteFishingGearProperties(List<BitArray> messageItens, FishingGear fishingGear, float reportVersion)
        {
            // Gear type ID in 7 bits; Type must be non-null. The same width is used for a species'
            // FAO gear type.
            messageItens.Add(Converter.ConvertNumberToBits(fishingGear.Type.ID, ENCODING_FISHING_GEAR_TYPE_BITS));

            // 1.0 sends hooks, length and height unflagged and has no trawl type; the reader fills
            // TrawlType with ID 1 for 1.0 to 3.0.
            if (reportVersion == 1.0f) // Compensação
            {
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V1));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1));
            }
            else if (reportVersion == 2.0f)
            {
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));

                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V2));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }

                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1));
            }
            else if (reportVersion == 3.0f)
            {
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));

                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }

                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2));

                if (fishingGear.AverageNetHeightMeters > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }
            }
            else if (reportVersion == 4.0f)
            {
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));

                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }

                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2));

                if (fishingGear.AverageNetHeightMeters > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }

                // Trawl type is treated as absent when null or when its ID is 0 or below.
                if (fishingGear.TrawlType != null && fishingGear.TrawlType.ID > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.TrawlType.ID, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }
            }
            else if (reportVersion > 4.0f && reportVersion < 11.0f)
            {
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));

                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }

                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2));

                if (fishingGear.AverageNetHeightMeters > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }

                if (fishingGear.TrawlType != null && fishingGear.TrawlType.ID > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.TrawlType.ID, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }
            }
            else
            {
                // From 11.0 on, mesh size is 9 bits only strictly between 13 and 14 and 7 bits
                // otherwise, capacity switches to its V2 width and net height to V3.
                if (reportVersion > 13.0f && reportVersion < 14.0f)
                {
                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V3));
                }
                else
                {
                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2));
                }
                
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V2));
                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }

                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2));
                if (fishingGear.AverageNetHeightMeters > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V3));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }

                if (fishingGear.TrawlType != null && fishingGear.TrawlType.ID > 0)
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.TrawlType.ID, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS));
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }
            }
            
			// Gillnet bit; nets, fleets, quantity and length follow only when it is set.
			messageItens.Add(new BitArray(1, fishingGear.IsGillnet));
			if (fishingGear.IsGillnet)
			{
                // Nets and fleets in 5 bits each, read back only when the reader sees the gillnet
                // bit.
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.NumberOfNets, ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS));
                messageItens.Add(Converter.ConvertNumberToBits(fishingGear.NumberOfFleets, ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS));

                // Quantity and total length widths switch together at 11.0 here.
                if (reportVersion < 11.0f) // Compensação
                {
                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.QuantityOfGear, _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V1));
                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.TotalLengthOfGear, _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V1));
                }
                else 
                {
                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.QuantityOfGear, _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V2));
                    messageItens.Add(Converter.ConvertNumberToBits(fishingGear.TotalLengthOfGear, _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V2));
                }
			}
        }

        /// <summary>
        /// Writes the shot gear, the shot time and position, the retrieval time and position, and
        /// the fishing depth taken from the retrieval. Up to 3.0 the retrieval is unconditional, so
        /// GearRetrievedOperation must then be non-null; later versions put a flag before it. The
        /// depth is always written, and the reader keeps it only when it decoded a retrieval.
        /// </summary>
        private static void WriteFishingGearOperations(List<BitArray> messageItens, FishingGearOperation gearShotOperation, FishingGearOperation gearRetrievedOperation, float reportVersion)
        {
            WriteFishingGearProperties(messageItens, gearShotOperation.FishingGear, reportVersion);

            WriteLatLongTime(messageItens, gearShotOperation.LatLongTime);

            if (reportVersion <= 3.0f)
            {
                // Retrieval time and position written with no flag for versions up to 3.0.
                WriteLatLongTime(messageItens, gearRetrievedOperation.LatLongTime);
            }
            else if (gearRetrievedOperation != null)
            {
                // Flag 1 and the retrieval time and position; a null retrieval gives a lone 0
                // flag.
                messageItens.Add(Converter.ConvertBooleanToBits(true));

                WriteLatLongTime(messageItens, gearRetrievedOperation.LatLongTime);
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));   
            }
           
           
            // Depth stays 0 when there is no retrieval, so the field is still present in the
            // stream.
            int gearRetrievedFishingDepthMeters = 0;
            if (gearRetrievedOperation != null)
            {
                gearRetrievedFishingDepthMeters = gearRetrievedOperation.FishingDepthMeters;
            }

            // Depth in 8 bits with gain 10 before 11.0, in 12 bits with gain 1 from 11.0.
            if (reportVersion < 11.0f) // Compensação
            {
                messageItens.Add(Converter.ConvertNumberToBits(gearRetrievedFishingDepthMeters, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V1, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V1));
            }
            else
            {
                messageItens.Add(Converter.ConvertNumberToBits(gearRetrievedFishingDepthMeters, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2));
            }
        }

        /// <summary>
        /// Writes one weight in the form for the version. Before 12.0 a flag says whether the value
        /// was divided by 128 to fit 14 bits: a weight above Converter.MaxValue(14), say 40000,
        /// goes out as 40000 / 128 = 312 with flag 1 and reads back as 312 × 128 = 39936 for
        /// versions from 10.0. At 12.0 it is a plain 18-bit field; above 12.0 a 0 flag and 7 bits
        /// carry small weights and a 1 flag and a wider field carry the rest.
        /// </summary>
        private static void WriteFishWeight(List<BitArray> messageItens, int fishWeight, float reportVersion)
        {
            if (reportVersion < 12.0f) // Compensação
            {
                if (fishWeight > Converter.MaxValue(ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2))
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));

                    // Integer division: the remainder is lost, so large pre-12.0 weights come back
                    // rounded down to a multiple of the gain.
                    fishWeight /= ENCODING_SPECIES_WEIGHT_GAIN;
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                }

                // The value, after any division, in 14 bits.
                messageItens.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2));
            }
            else if (reportVersion == 12.0f) // Compensação
            {
                messageItens.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3));
            }
            else
            {
                // Values up to Converter.MaxValue of 7 bits take 8 bits in all; larger ones take 1
                // + 21 bits at 13.1, 1 + 20 at 13.0 and 1 + 18 at other versions above 12.
                if (fishWeight > Converter.MaxValue(ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS))
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(true));
                    
                    if (reportVersion == 13.0f)
                    {
                        messageItens.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V4));
                    }
                    else if (reportVersion == 13.1f)
                    {
                        messageItens.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V5)); 
                    }
                    else
                    {
                        messageItens.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3));
                    }
                }
                else
                {
                    messageItens.Add(Converter.ConvertBooleanToBits(false));
                    messageItens.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS_V1));
                }
            }
        }

        /// <summary>
        /// Writes a species list: for each species a 1 bit, the 14-bit ID, its quantities in the
        /// version's form, then three flagged blocks (area, gear type, processing), and finally one
        /// 0 bit. Each block's flag is written as 0 when its write argument is false, and
        /// ReadSpecies reads all three flags whatever its own arguments, so those three arguments
        /// only decide whether content is sent. Only writeQuantitiesInNets and
        /// writeLandedOrTranshipedWeight change which quantity fields the reader expects.
        /// </summary>
        private static void WriteSpecies(List<BitArray> messageItens,
                                        List<Specie> species,
                                        bool writeAreaID,
                                        bool writeFishProcessing,
                                        bool writeQuantitiesInNets,
                                        bool writeGearType,
                                        bool writeLandedOrTranshipedWeight,
                                        float reportVersion)
        {
            // A null list writes only the closing 0 bit, which reads back as an empty list.
            if (species != null)
            {
                foreach (Specie specie in species)
                {
                    // Continuation bit for this species; ReadSpecies loops while it reads 1.
                    messageItens.Add(Converter.ConvertBooleanToBits(true));
                    // FAOSpecie must be non-null.
                    messageItens.Add(Converter.ConvertNumberToBits(specie.FAOSpecie.ID, ENCODING_SPECIES_ID_BITS));

                    // 1.0 and 2.0 have one unflagged weight slot, holding the landed or
                    // transhipped weight when that argument is set and the caught weight
                    // otherwise; the reader puts it back in the same property.
                    if (reportVersion == 1.0f || reportVersion == 2.0f) // Compensação
                    {
                        if (writeLandedOrTranshipedWeight)
                        {
                            messageItens.Add(Converter.ConvertNumberToBits(specie.LandedOrTranshipedWeightKg, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1));
                        }
                        else
                        {
                            messageItens.Add(Converter.ConvertNumberToBits(specie.WeightOfFishKg, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1));
                        }

                        messageItens.Add(Converter.ConvertNumberToBits(specie.NumberOfFish, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1));
                    
                        if (writeQuantitiesInNets)
                        {
                            messageItens.Add(Converter.ConvertNumberToBits(specie.NumberHeldInNets, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1));
                            messageItens.Add(Converter.ConvertNumberToBits(specie.WeightHeldInNetsKg, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1));
                        }
                    }
                    else
                    {
                        // From 3.0 the caught weight is always sent, and the landed or transhipped
                        // weight follows the count when requested.
                        WriteFishWeight(messageItens, specie.WeightOfFishKg, reportVersion);

                        // A count of zero or below is sent as a lone 0 flag.
                        if (specie.NumberOfFish > 0)
                        {
                            messageItens.Add(Converter.ConvertBooleanToBits(true));

                            messageItens.Add(Converter.ConvertNumberToBits(specie.NumberOfFish, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2));
                        }
                        else
                        {
                            messageItens.Add(Converter.ConvertBooleanToBits(false));
                        }

                        // The landed or transhipped weight uses the same WriteFishWeight encoding
                        // as the caught weight.
                        if (writeLandedOrTranshipedWeight)
                        {
                            WriteFishWeight(messageItens, specie.LandedOrTranshipedWeightKg, reportVersion);

                            if (specie.LandedOrTranshipedNumberOfFish > 0)
                            {
                                messageItens.Add(Converter.ConvertBooleanToBits(true));

                                messageItens.Add(Converter.ConvertNumberToBits(specie.LandedOrTranshipedNumberOfFish, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2));
                            }
                            else
                            {
                                messageItens.Add(Converter.ConvertBooleanToBits(false));
                            }
                        }

                        // Net quantities: count and weight each behind their own flag, present
                        // only when positive.
                        if (writeQuantitiesInNets)
                        {
                            if (specie.NumberHeldInNets > 0)
                            {
                                messageItens.Add(Converter.ConvertBooleanToBits(true));

                                messageItens.Add(Converter.ConvertNumberToBits(specie.NumberHeldInNets, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2));
                            }
                            else
                            {
                                messageItens.Add(Converter.ConvertBooleanToBits(false));
                            }

                            if (specie.WeightHeldInNetsKg > 0)
                            {
                                messageItens.Add(Converter.ConvertBooleanToBits(true));

                                WriteFishWeight(messageItens, specie.WeightHeldInNetsKg, reportVersion);
                            }
                            else
                            {
                                messageItens.Add(Converter.ConvertBooleanToBits(false));
                            }
                        }
                    }

                    // Area only when requested and present; otherwise a 0 bit.
                    if (writeAreaID &&
                        specie.RelevantArea != null)
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(true));

                        WriteRelevantArea(messageItens, specie.RelevantArea);
                    }
                    else
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(false));
                    }

                    if (writeGearType &&
                        specie.FAOGearType != null)
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(true));

                        messageItens.Add(Converter.ConvertNumberToBits(specie.FAOGearType.ID, ENCODING_FISHING_GEAR_TYPE_BITS));
                    }
                    else
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(false));
                    }

                    // Processing block: freshness, preservation and presentation types must be
                    // non-null when FishProcessing is set, since their IDs are written without
                    // flags.
                    if (writeFishProcessing &&
                        specie.FishProcessing != null)
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(true));

                        messageItens.Add(Converter.ConvertNumberToBits(specie.FishProcessing.FishFreshnessType.ID, ENCODING_PROCESSING_FISH_FRESHNESS_CATEGORY_BITS));

                        messageItens.Add(Converter.ConvertNumberToBits(specie.FishProcessing.FishStateOfPreservationType.ID, ENCODING_PROCESSING_STATE_OF_PRESERVATION_BITS));

                        messageItens.Add(Converter.ConvertNumberToBits(specie.FishProcessing.FishPresentationType.ID, ENCODING_PROCESSING_PRESENTATION_OF_FISH_BITS));

                        // The packaging type is optional, and the number of packing units is sent
                        // only with it.
                        if (specie.FishProcessing.FishPackagingType != null)
                        {
                            messageItens.Add(Converter.ConvertBooleanToBits(true));

                            messageItens.Add(Converter.ConvertNumberToBits(specie.FishProcessing.FishPackagingType.ID, ENCODING_PROCESSING_FISH_PACKAGING_BITS));

                            // Packing unit count width depends on the version, as listed with the
                            // packaging constants.
                            if (reportVersion == 1.0f || reportVersion == 2.0f) // Compensação
                            {
                                messageItens.Add(Converter.ConvertNumberToBits(specie.NumberOfPackingUnits, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V1));
                            }
                            else if (reportVersion > 2.0f && reportVersion < 11.0f) // Compensação
                            {
                                messageItens.Add(Converter.ConvertNumberToBits(specie.NumberOfPackingUnits, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V2));
                            }
                            else if (reportVersion > 13.0f && reportVersion < 14.0f)
                            {
                                messageItens.Add(Converter.ConvertNumberToBits(specie.NumberOfPackingUnits, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V4));
                            }
                            else
                            {
                                messageItens.Add(Converter.ConvertNumberToBits(specie.NumberOfPackingUnits, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V3));
                            }
                        }
                        else
                        {
                            messageItens.Add(Converter.ConvertBooleanToBits(false));
                        }

                        // Average weight per packing unit is written whether or not a packaging
                        // type was sent.
                        if (reportVersion == 1.0f || reportVersion == 2.0f) // Compensação
                        {
                            messageItens.Add(Converter.ConvertNumberToBits(specie.FishProcessing.AvgWeightPerPackingUnitKg, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V1));
                        }
                        else if (reportVersion == 3.0f || reportVersion == 4.0f) // Compensação
                        {
                            messageItens.Add(Converter.ConvertNumberToBits(specie.FishProcessing.AvgWeightPerPackingUnitKg, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V2));
                        }
                        else
                        {
                            messageItens.Add(Converter.ConvertNumberToBits(specie.FishProcessing.AvgWeightPerPackingUnitKg, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V3));
                        }

                        // The conversion factor is read from the Specie, not from FishProcessing,
                        // and sent with 9 bits and 2 decimal places.
                        messageItens.Add(Converter.ConvertFloatToBits(specie.WeigthConversionFactor, ENCODING_PROCESSING_WEIGHT_CONVERSION_FACTOR_BITS, ENCODING_PROCESSING_WEIGHT_CONVERSION_DECIMAL_PLACES));
                    }
                    else
                    {
                        messageItens.Add(Converter.ConvertBooleanToBits(false));
                    }
                }
            }

            // Written on every call, even for a null list, so lists written back to back stay
            // separable.
            messageItens.Add(Converter.ConvertBooleanToBits(false)); // Fecho do ciclo
        }

        //writes the info relating to a PFP
        public static void WritePairFishingPartner(List<BitArray> messageItems, PairFishingPartner pfp)
        {
            //Radio Call
            messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselIRCS, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false));

            //Country
            messageItems.Add(Converter.ConvertNumberToBits(pfp.PartnerVesselCountry.ID, ENCODING_COUNTRY_ID_BITS_V2));

            //If the vessel isn't portuguese, the CFR is mandatory, otherwise it's optional
            
            if ((EConuntryPairFishingPartner)pfp.PartnerVesselCountry.ID != EConuntryPairFishingPartner.Portugal)
            {
                // A partner whose country ID is not the Portugal value gets four more fields: a
                // flagged CFR, external ID, vessel name and master name; a Portuguese partner ends
                // after radio call sign and country. ReadPairFishingPartner makes the same test on
                // the decoded country, which is why the country is written before this branch.
                if (String.IsNullOrEmpty(pfp.PartnerVesselCFR))
                {
                    // A null or empty CFR gives a 0 flag even for a non-Portuguese partner.
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                }
                else
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    // CFR string with its size field, read back with the same width.
                    messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS, false));
                }

                
                //external ID
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselExternalID, ENCODING_EXTERNAL_ID_STRING_LENGTH_BITS, false));

                //vessel name
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselName, ENCODING_VESSEL_NAME_STRING_LENGTH_BITS, false));

                //master name
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselMasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, false));
            }
        }
        
        //writes the number of pair fishin partners on the list (up to 8) and the corresponding info
        public static void WritePairFishingPartnerList(List<BitArray> messageItems, List<PairFishingPartner> pfpList)
        {
            // Number of partners; a null list counts as 0 and writes no records. The count goes
            // out in (int)Math.Log(8, 2) = 3 bits.
            int partnerCount = 0;
            if (pfpList != null)
                partnerCount = pfpList.Count;
            
            //number of pair fishing partners, max of eight
            messageItems.Add(Converter.ConvertNumberToBits(partnerCount, (int)Math.Log(ENCODING_PAIR_FISHING_PARTNERS_LIST_LENGTH, 2)));

            // Each partner in list order, read back in the same order by
            // ReadPairFishingPartnerList.
            if (partnerCount > 0)
                foreach (PairFishingPartner pfp in pfpList)
                    WritePairFishingPartner(messageItems, pfp);
        }

        /// <summary>
        /// Writes the transport declaration: loading port, loading time, destination port, vehicle
        /// registration, consignee names and addresses with no flags, then an optional document
        /// reference. LoadingPlace and DestinationPlace must be non-null.
        /// </summary>
        private static void WriteTransportDeclaration(List<BitArray> messageItens, TransportData data)
        {
            messageItens.Add(Converter.ConvertNumberToBits(data.LoadingPlace.ID, ENCODING_PORT_ID_BITS));
            messageItens.Add(Converter.ConvertDateTimeToBits(data.LoadingDateTime));
            messageItens.Add(Converter.ConvertNumberToBits(data.DestinationPlace.ID, ENCODING_PORT_ID_BITS));
            messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(data.VehicleRegNumber, ENCODING_VEHICLE_REG_NUMBER_STRING_LENGTH_BITS, false));
            messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(data.ConsigneesNames, ENCODING_CONSIGNEES_NAMES_STRING_LENGTH_BITS, false));
            messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(data.ConsigneesAddresses, ENCODING_CONSIGNEES_ADDRESSES_STRING_LENGTH_BITS, false));

            // A null or empty document reference is sent as a lone 0 flag.
            if (String.IsNullOrEmpty(data.TransportDocRefNumber))
            {
                messageItens.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItens.Add(Converter.ConvertBooleanToBits(true));
                messageItens.Add(Converter.ConvertStringWithEmbeddedSizeToBits(data.TransportDocRefNumber, ENCODING_TRANSPORT_DOC_REF_NUMBER_STRING_LENGTH_BITS, false));
            }
        }

        #region Serialization

        /// <summary>
        /// Picks the serializer from report.Type and casts the report to the matching class; a
        /// report whose runtime class does not match its Type makes the cast throw, and an unlisted
        /// type throws with TypeAsString in the message.
        /// </summary>
        private static BitArray Serialize(Report report)
        {
            switch (report.Type)
            {
                case ReportTypeEnum.FishingActivity:
                    return ReportSerializer.SerializeFishingActivityReport((FishingActivityReport)report);
                case ReportTypeEnum.Departure:
                    return ReportSerializer.SerializeDepartureReport((DepartureReport)report);
                case ReportTypeEnum.Discard:
                    return ReportSerializer.SerializeDiscardReport((DiscardReport)report);
                case ReportTypeEnum.Landing:
                    return ReportSerializer.SerializeLandingReport((LandingReport)report);
                case ReportTypeEnum.Transhipment:
                    return ReportSerializer.SerializeTranshipmentReport((TranshipmentReport)report);
                case ReportTypeEnum.CatchOnEntry:
                    return ReportSerializer.SerializeCatchOnEntryReport((CatchOnEntryReport)report);
                case ReportTypeEnum.CatchOnExit:
                    return ReportSerializer.SerializeCatchOnExitReport((CatchOnExitReport)report);
                case ReportTypeEnum.ControlPoint:
                    return ReportSerializer.SerializeControlPointReport((ControlPointReport)report);
                case ReportTypeEnum.PriorNoticeOfReturn:
                    return ReportSerializer.SerializePriorNotificationOfReturnReport((PriorNotificationOfReturnReport)report);
                case ReportTypeEnum.AreaCrossing:
                    return ReportSerializer.SerializeAreaCrossingReport((AreaCrossingReport)report);
                case ReportTypeEnum.TransZonalFishing:
                    return ReportSerializer.SerializeTransZonalFishingReport((TransZonalFishingReport)report);
                case ReportTypeEnum.EndOfFishing:
                    return ReportSerializer.SerializeEndOfFishingReport((EndOfFishingReport)report);
                case ReportTypeEnum.ReturnToPort:
                    return ReportSerializer.SerializeReturnToPortReport((ReturnToPortReport)report);
                case ReportTypeEnum.ActivityWithoutFishing:
                    return ReportSerializer.SerializeActivityWithoutFishingReport((ActivityWithoutFishingReport)report);
                case ReportTypeEnum.FisheryObserverCatchReport:
                    return ReportSerializer.SerializeFishingActivityObserverReport((FishingActivityObserverReport)report);
                case ReportTypeEnum.ObserverReport:
                    return ReportSerializer.SerializeObserverReport((ObserverReport)report);
                case ReportTypeEnum.FishRelocation:
                    return ReportSerializer.SerializeFishRelocationReport((FishRelocationReport)report);
                case ReportTypeEnum.PriorNoticeOfTransfer:
                    return ReportSerializer.SerializePriorNotificationOfTransferReport((PriorNotificationOfTransferReport)report);
                case ReportTypeEnum.InspectionReport:
                    return ReportSerializer.SerializeInspectionReport((InspectionReport)report);
                default:
                    throw new Exception("Tipo de relatório inesperado: " + report.TypeAsString);
            }
        }

        /// <summary>
        /// Return-to-port layout: header, time, port, 4-bit reason, then the gear list; Port and
        /// ReturnToPortReason must be non-null.
        /// </summary>
        private static BitArray SerializeReturnToPortReport(ReturnToPortReport report)
        {
            List<BitArray> messageItens = new List<BitArray>();

            // Header
            WriteHeader(messageItens, RETURN_TO_PORT_REPORT_VERSION, report);
            
            // ReturnToPortDateTime
            messageItens.Add(Converter.ConvertDateTimeToBits(report.ReturnToPortDateTime));

            // Port
            messageItens.Add(Converter.ConvertNumberToBits(report.Port.ID, ENCODING_PORT_ID_BITS));

            // ReturnToPortReason
            messageItens.Add(Converter.ConvertNumberToBits(report.ReturnToPortReason.ID, ENCODING_RETURN_TO_PORT_REASON_BITS));

            WriteFishingGearProperties(messageItens, report.FishingGearOnBoard, RETURN_TO_PORT_REPORT_VERSION);

            return MergeMessageItems(messageItens);
        }

        #endregion

        #region Deserialization

        /// <summary>
        /// Reads an activity-without-fishing body after the header. Below 2.0 with
        /// IKornmotasForVetrungsosenTilBarentshavet a flagged radio call sign string follows the
        /// vessel activity, and above 1.0 a flagged pair-fishing partner does.
        /// </summary>
        private static Report DeserializeActivityWithoutFishingReport(BitArray serializedData, 
                                                                      ref int curIndex,
                                                                      List<ReportDestinationEntity> destinationEntities,
                                                                      float reportVersion)
        {
            // Literal 2.0 limit, the same value as ACTIVITY_WITHOUT_FISHING_REPORT_VERSION.
            if (reportVersion > 2.0f)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            ActivityWithoutFishingReport report = new ActivityWithoutFishingReport();

            // Set before reading because the branch below calls ContainsReportDestinationEntity on
            // this report.
            report.ReportDestinationEntities = destinationEntities;

            report.LastReportMarker = Converter.RetrieveBoolean(serializedData, ref curIndex);

            report.InspectionMarker = Converter.RetrieveBoolean(serializedData, ref curIndex);
            
            report.VesselActivity = new VesselActivity();
            // The vessel activity is always present in this layout.
            report.VesselActivity.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_VESSEL_ACTIVITY_BITS);

            // PartnerVesselRadioCallSign
            if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.IKornmotasForVetrungsosenTilBarentshavet) &&
                reportVersion < 2.0f) // Compensação
            {
                // Flag 1 then the call sign; flag 0 leaves PartnerVesselRadioCallSign unset.
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    report.PartnerVesselRadioCallSign = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false);
                }
            }

            if (reportVersion > 1.0f)
            {
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    report.PartnerVessel = ReadPairFishingPartner(serializedData, ref curIndex);
                }
            }

            // No flag before the area, matching the writer.
            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex);

            report.DateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);

            return report;
        }

        /// <summary>
        /// Reads a fishing activity body at any version up to the 13.1 constant. The version picks
        /// which blocks exist: the Norwegian stock with or without a flag, the partner call sign
        /// below 6.0, the partner vessel above 5.0, the user-change bit of the gear loss position
        /// above 12.0, and every block after the date-time only above 12.0.
        /// </summary>
        private static Report DeserializeFishingActivityReport(BitArray serializedData, 
                                                               ref int curIndex,
                                                               List<ReportDestinationEntity> destinationEntities,
                                                               float reportVersion)
        {
            if (reportVersion > FISHING_ACTIVITY_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            FishingActivityReport report = new FishingActivityReport();

            report.ReportDestinationEntities = destinationEntities;

            report.LastReportMarker = Converter.RetrieveBoolean(serializedData, ref curIndex);

            report.InspectionMarker = Converter.RetrieveBoolean(serializedData, ref curIndex);

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.VesselActivity = new VesselActivity();
                report.VesselActivity.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_VESSEL_ACTIVITY_BITS);
            }

            // NorwegianStockType
            if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.IKornmotasForVetrungsosenTilBarentshavet))
            {
                // 1.0 and 2.0 hold an unflagged stock type; it is read only to move the cursor and
                // the value is not kept.
                if (reportVersion == 1.0f || reportVersion == 2.0f) // Compensação
                {
                    Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_NORWEGIAN_STOCK_TYPE_BITS);
                }
                else
                {
                    if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                    {
                        report.NorwegianStockType = new NorwegianStockSpecification();
                        report.NorwegianStockType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_NORWEGIAN_STOCK_TYPE_BITS);
                    }
                }

                // Old partner call sign block, present below 6.0 and only for this destination;
                // from above 5.0 the full partner record below is read instead.
                if (reportVersion < 6.0f) // Compensação
				{
					if (Converter.RetrieveBoolean(serializedData, ref curIndex))
					{
						report.PartnerVesselRadioCallSign = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false);
					}
				}
            }

            if (reportVersion > 5.0f)
            {
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    report.PartnerVessel = ReadPairFishingPartner(serializedData, ref curIndex);
                }
            }

            // Reads activities while the continuation bit is 1; a 0 bit ends the run and the
            // date-time flag follows.
            while (Converter.RetrieveBoolean(serializedData, ref curIndex)) // Inicio de mais um FishingActivity
            {
                // Created only when the first activity arrives, so zero activities leave the
                // property as the new report had it.
                if (report.FishingActivities == null)
                    report.FishingActivities = new List<FishingActivity>();

                FishingActivity fishingActivity = new FishingActivity();

                // Each activity gets a fresh species list for ReadSpecies to fill.
                fishingActivity.Species = new List<Specie>();

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingActivity.RelevantArea = ReadRelevantArea(serializedData, ref curIndex);
                }
                
                // Fills the shot and retrieved operations and the depth.
                ReadFishingGearOperations(serializedData, fishingActivity, reportVersion, ref curIndex);

                // Same quantity options as the writer: held-in-net quantities, no landed weight.
                ReadSpecies(serializedData, fishingActivity.Species, ref curIndex, false, false, true, false, false, reportVersion);

                // GearLossNumberOfUnits, GearLossLatLongTime
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    // Loss count in 15 bits, then the loss time and position; only versions above
                    // 12.0 carry the user-change bit.
                    fishingActivity.GearLossNumberOfUnits = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_LOSS_NUMBER_OF_UNITS_BITS);
                    fishingActivity.GearLossLatLongTime = new LatLongTime();
                    if (reportVersion > 12.0f)
                    {
                        ReadLatLongTime(serializedData, fishingActivity.GearLossLatLongTime, ref curIndex);
                    }
                    else
                    {
                        ReadLatLongTime(serializedData, fishingActivity.GearLossLatLongTime, ref curIndex, false);
                    }
                }

                report.FishingActivities.Add(fishingActivity);
            }

            // DateTime
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.DateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);
            }

            // Discarded species, Svalbard authorization and license are read only for versions
            // above 12.0.
            if (reportVersion > 12.0f)
            {
                if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.Composition))
                {
                    report.SpeciesDiscarded = new List<Specie>();
                    ReadSpecies(serializedData, report.SpeciesDiscarded, ref curIndex, false, false, false, false, false, reportVersion);
                }

                // Rebuilt from the decoded activities in the writer's order, so the Svalbard and
                // license tests give the same answers as on the write side.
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

                // Consumes bits only if some decoded area is Svalbard-relevant, as the writer did;
                // otherwise an empty string is returned without reading.
                report.SvalbardAuthorization = ReadSvalbardAuthorization(serializedData, ref curIndex, relevantAreas);

                bool containsRedfish = false;

                foreach (Specie specie in species)
                {
                    // ReadSpecies always creates FAOSpecie, so every decoded species has an ID to
                    // test.
                    if (specie.FAOSpecie.ID == 362)
                    {
                        containsRedfish = true;
                        break;
                    }
                }

                if (containsRedfish)
                {
                    if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.Composition) ||
                        report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.Law))
                    {
                        // Flag, then the license with the same 5-wide size field as the writer.
                        bool hasCantarilhoLicense = Converter.RetrieveBoolean(serializedData, ref curIndex);
                        if (hasCantarilhoLicense)
                        {
                            report.CantarilhoLicense = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CANTARILHO_LICENSE_STRING_LENGTH);
                        }
                    }
                }
            }

            return report;
        }

        /// <summary>
        /// Reads a departure body up to the 13.1 constant. A second species list of bait follows
        /// from 5.0, and above 12.0 the app version string ends the body.
        /// </summary>
        private static Report DeserializeDepartureReport(BitArray serializedData,
                                                         ref int curIndex,
                                                         List<ReportDestinationEntity> destinationEntities,
                                                         float reportVersion)
        {

            if (reportVersion > DEPARTURE_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }
            
            DepartureReport report = new DepartureReport();

            report.ReportDestinationEntities = destinationEntities;

            report.DepartureDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex); // DepartureDateTime

            report.DeparturePort = new Port();
            report.DeparturePort.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS); // DeparturePort

            report.VesselActivity = new VesselActivity();
            report.VesselActivity.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_VESSEL_ACTIVITY_BITS); // VesselActivity

            report.FishingGearOnBoard = new List<FishingGear>();
            ReadFishingGearProperties(serializedData, report.FishingGearOnBoard, reportVersion, ref curIndex);  // FishingGearOnBoard

            // Holds both groups: non-bait species first, then the bait species appended below.
            report.InitialSpecies = new List<Specie>();
            // Both calls read the same bits, since ReadSpecies reads the area flag of each species
            // whatever readAreaID says.
            if (reportVersion >= 6.0f)
            {
                ReadSpecies(serializedData, report.InitialSpecies, ref curIndex, true, false, true, false, false, reportVersion);
            }
            else
            {
                ReadSpecies(serializedData, report.InitialSpecies, ref curIndex, false, false, true, false, false, reportVersion);
            }
                

            if (reportVersion >= 5.0f)
            {
                List<Specie> species = new List<Specie>();
                // Bait list read into a temporary list so each entry can be marked IsBait before
                // merging.
                ReadSpecies(serializedData, species, ref curIndex, false, false, true, false, false, reportVersion);

                if (species != null && species.Count > 0)
                {
                    species.ForEach(x => x.IsBait = true);

                    report.InitialSpecies.AddRange(species);
                }
            }

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                // Master name and address are each behind a presence flag and stay unset on a 0
                // flag.
                report.MasterName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_MASTER_NAME_MAXCHARS_BITS, true);  // MasterName
            }

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.MasterAddress = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_MASTER_ADDRESS_MAXCHARS_BITS, true);  // MasterAddress
            }

            if (reportVersion > 12.0f)
            {
                // The app version has no flag and is present only above 12.0.
                report.LORVORIXAppVersion = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_APP_VERSION_MAXCHARS_BITS, false);
            }

            return report;
        }

        /// <summary>
        /// Reads a discard body up to the 13.1 constant: the operation time and position, with its
        /// user-change bit above 12.0, then the discarded species.
        /// </summary>
        private static Report DeserializeDiscardReport(BitArray serializedData, 
                                                       ref int curIndex,
                                                       List<ReportDestinationEntity> destinationEntities,
                                                       float reportVersion)
        {
            if (reportVersion > DISCARD_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            DiscardReport report = new DiscardReport();

            report.ReportDestinationEntities = destinationEntities;

            // Created here and then filled in place by ReadLatLongTime.
            report.OperationLatLongTime = new LatLongTime();
            if (reportVersion > 12.0f)
            {
                ReadLatLongTime(serializedData, report.OperationLatLongTime, ref curIndex); // OperationLatLongTime
            }
            else
            {
                ReadLatLongTime(serializedData, report.OperationLatLongTime, ref curIndex, false); // OperationLatLongTime
            }

            report.SpeciesDiscarded = new List<Specie>();
            // Both calls read the same bits, since ReadSpecies always reads the area flag; only
            // the argument differs.
            if (reportVersion < 9.0f)
            {
                ReadSpecies(serializedData, report.SpeciesDiscarded, ref curIndex, false, false, false, false, false, reportVersion); // SpeciesDiscarded
            }
            else
            {
                ReadSpecies(serializedData, report.SpeciesDiscarded, ref curIndex, true, false, false, false, false, reportVersion); // SpeciesDiscarded
            }

            return report;
        }

        /// <summary>
        /// Reads a landing body; the limit is the literal 13.1, the same value as
        /// LANDING_REPORT_VERSION. Transport is read above 5.0 and species on board above 12.0 for
        /// Composition or Law destinations.
        /// </summary>
        private static Report DeserializeLandingReport(BitArray serializedData, 
                                                       ref int curIndex,
                                                       List<ReportDestinationEntity> destinationEntities,
                                                       float reportVersion)
        {
            if (reportVersion > 13.1f)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            LandingReport report = new LandingReport();

            report.ReportDestinationEntities = destinationEntities;

            report.LandingDate = Converter.RetrieveDateTime(serializedData, ref curIndex); // LandingDate

            report.Port = new Port();
            report.Port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS); // Port

            report.ReportSenderType = new ReportSenderType();
            report.ReportSenderType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_REPORT_SENDER_TYPE_ID_BITS); // ReportSenderType

            report.SpeciesLanded = new List<Specie>();
            // Landed species carry landed weight and count in addition to the caught ones from
            // 8.0, and a single weight slot below that.
            ReadSpecies(serializedData, report.SpeciesLanded, ref curIndex, true, true, false, true, true, reportVersion); // SpeciesLanded

            if (reportVersion > 5.0f)
            {
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    report.Transport = ReadTransportDeclaration(serializedData, ref curIndex);
                }
            }

            if (reportVersion > 12.0f)
            {
                bool containsCompositionEntity = false;

                // Loop over the header's destination list assigned above; the first Composition or
                // Law match ends it.
                foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
                {
                    if (reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Composition ||
                        reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Law)
                    {
                        containsCompositionEntity = true;
                        break;
                    }
                }

                if (containsCompositionEntity)
                {
                    report.SpeciesOnBoard = new List<Specie>();
                    ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportVersion); // SpeciesOnBoard
                }
            }
            
            return report;
        }

        /// <summary>
        /// Reads a fish relocation body up to the 13.1 constant; unlike most readers, the operation
        /// position's user-change bit is read for versions above 10.0.
        /// </summary>
        private static Report DeserializeFishRelocationReport(BitArray serializedData, 
                                                       ref int curIndex,
                                                       List<ReportDestinationEntity> destinationEntities,
                                                       float reportVersion)
        {
            if (reportVersion > FISH_RELOCATION_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            FishRelocationReport report = new FishRelocationReport();

            report.ReportDestinationEntities = destinationEntities;

            report.OperationLatLongTime = new LatLongTime();
            
            if (reportVersion > 10.0f)
            {
                ReadLatLongTime(serializedData, report.OperationLatLongTime, ref curIndex);
            }
            else
            {
                ReadLatLongTime(serializedData, report.OperationLatLongTime, ref curIndex, false);
            }

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.ReceivingVessel = ReadPairFishingPartner(serializedData, ref curIndex);
            }

            // Flag 0 leaves DonorVessels unset, which is what the writer sends for a null or empty
            // list.
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.DonorVessels = ReadPairFishingPartnerList(serializedData, ref curIndex);
            }

            // 3-bit integer cast back to the RelocationTo enum.
            report.RelocatedTo = (RelocationTo)Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_RELOCATION_TO_BITS);

            // ReadSpecies calls Add on report.Species, so that list must already exist on a new
            // FishRelocationReport; it is not created here.
            ReadSpecies(serializedData, report.Species, ref curIndex, true, true, false, false, true, reportVersion);

            return report;
        }

        /// <summary>
        /// Reads a transhipment body up to the 13.1 constant. The notification bit and the other
        /// vessel's destination exist only strictly between 13 and 14, the user-change bit and the
        /// Svalbard authorization only above 12.0, and the 6-bit country only at 1.0.
        /// </summary>
        private static Report DeserializeTranshipmentReport(BitArray serializedData, 
                                                            ref int curIndex,
                                                            List<ReportDestinationEntity> destinationEntities,
                                                            float reportVersion)
        {
            if (reportVersion > TRANSHIPMENT_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            TranshipmentReport report = new TranshipmentReport();

            report.ReportDestinationEntities = destinationEntities;

            // Direction bit first, matching the writer.
            report.IsTranshipmentFrom = Converter.RetrieveBoolean(serializedData, ref curIndex);

            if (reportVersion > 13.0f && reportVersion < 14.0f)
            {
                report.IsNotification = Converter.RetrieveBoolean(serializedData, ref curIndex);
            }
            
            report.OperationLatLongTime = new LatLongTime();
            if (reportVersion > 12.0f)
            {
                ReadLatLongTime(serializedData, report.OperationLatLongTime, ref curIndex);
            }
            else
            {
                ReadLatLongTime(serializedData, report.OperationLatLongTime, ref curIndex, false);
            }

            // Flag 1 gives a port and flag 0 an area, so only one of Port and RelevantArea is
            // assigned here.
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.Port = new Port();
                report.Port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
            }
            else
            {
                report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex);
            }

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.OtherVesselCFR = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS); // ExternalVesselCFR
            }
           
            // The radio call sign has no flag.
            report.OtherVesselRC = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS); // ExternalVesselRC

            report.OtherVesselCountry = new Country();
            // The 6-bit country form is read only for version 1.0 data.
            if (reportVersion == 1.0f) // Compensação
            {
                report.OtherVesselCountry.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_COUNTRY_ID_BITS_V1);// OtherVesselCountry
            }
            else
            {
                report.OtherVesselCountry.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_COUNTRY_ID_BITS_V2);// OtherVesselCountry
            }

            report.Species = new List<Specie>();
            ReadSpecies(serializedData, report.Species, ref curIndex, true, true, false, false, true, reportVersion); // Species

            if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.IKornmotasForVetrungsosenTilBarentshavet) ||
                report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.Law))
            {
                report.SpeciesOnBoard = new List<Specie>(); // SpeciesOnBoard
                ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportVersion);
            }

            if (reportVersion > 12.0f)
            {
                // Uses RelevantArea as decoded above; the writer made the same decision with null
                // in place of the area when a port was present.
                report.SvalbardAuthorization = ReadSvalbardAuthorization(serializedData, ref curIndex, report.RelevantArea);
            }

		    // Also depends on IsTranshipmentTo of the decoded report.
		    if (reportVersion > 13.0f && reportVersion < 14.0f && report.IsTranshipmentTo)
		    {
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    report.OtherVesselPortDestination = new Port();
                    report.OtherVesselPortDestination.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS); // OtherVesselPortDestination
                }
                else
                {
                    report.OtherVesselAreaDestination = ReadRelevantArea(serializedData, ref curIndex); // OtherVesselAreaDestination
                }
		    }

            return report;
        }

        /// <summary>
        /// Reads a catch-on-entry body up to the 13.1 constant through the shared body reader.
        /// </summary>
        private static Report DeserializeCatchOnEntryReport(BitArray serializedData, 
                                                            ref int curIndex,
                                                            List<ReportDestinationEntity> destinationEntities,
                                                            float reportVersion)
        {
            if (reportVersion > CATCH_ON_ENTRY_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            CatchOnEntryReport report = new CatchOnEntryReport();

            report.ReportDestinationEntities = destinationEntities;

            DeserializeCatchOnEntryReportData(report, serializedData, ref curIndex, reportVersion);

            return report;
        }

        /// <summary>
        /// Reads the entry body: time and position (user-change bit above 12.0), area, optional
        /// target type, optional target FAO species, then above 12.0 the observer bit for
        /// Composition and the Svalbard authorization, and finally species on board.
        /// EntryLatLongTime must already exist on the report, since it is filled rather than
        /// created here.
        /// </summary>
        private static void DeserializeCatchOnEntryReportData(CatchOnEntryReport report, BitArray serializedData, ref int curIndex, float reportVersion)
        {
            if (reportVersion > 12.0f)
            {
                ReadLatLongTime(serializedData, report.EntryLatLongTime, ref curIndex);
            }
            else
            {
                ReadLatLongTime(serializedData, report.EntryLatLongTime, ref curIndex, false);
            }
            
            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex);

            // TargetSpecieType
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.TargetSpecieType = new TargetSpecieType();
                report.TargetSpecieType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_TARGET_SPECIE_TYPE_BITS);
            }

            // TargetFAOSpecies
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                // Count of target species in 4 bits, then that many 14-bit IDs.
                int faoSpeciesCount = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_TARGET_FAO_SPECIE_COUNT_BITS); // TarFAOSpp.Length

                report.TargetFAOSpecies = new List<FAOSpecie>();
                for (int i = 0; i < faoSpeciesCount; i++)
                {
                    FAOSpecie faoSpecie = new FAOSpecie();
                    faoSpecie.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_ID_BITS);
                    report.TargetFAOSpecies.Add(faoSpecie);
                }
            }

            if (reportVersion > 12.0f)
            {
                bool containsCompositionEntity = false;

                // Needs ReportDestinationEntities on the report, set by
                // DeserializeCatchOnEntryReport or by the trans-zonal reader before this call.
                foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
                {
                    if (reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Composition)
                    {
                        containsCompositionEntity = true;
                    }
                }

                if (containsCompositionEntity)
                {
                    report.ObserverOnBoard = Converter.RetrieveBoolean(serializedData, ref curIndex);
                }
            
                report.SvalbardAuthorization = ReadSvalbardAuthorization(serializedData, ref curIndex, report.RelevantArea);
            }

            report.SpeciesOnBoard = new List<Specie>(); // SpeciesOnBoard
            // The area flag of each species is read here as in every ReadSpecies call.
            ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportVersion);
        }

        /// <summary>
        /// Reads a catch-on-exit body up to the 13.1 constant through the shared body reader.
        /// </summary>
        private static Report DeserializeCatchOnExitReport(BitArray serializedData, 
                                                           ref int curIndex,
                                                           List<ReportDestinationEntity> destinationEntities,
                                                           float reportVersion)
        {
            if (reportVersion > CATCH_ON_EXIT_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            CatchOnExitReport report = new CatchOnExitReport();

            report.ReportDestinationEntities = destinationEntities;

            DeserializeCatchOnExitReportData(report, serializedData, ref curIndex, reportVersion);

            return report;
        }

        /// <summary>
        /// Reads the exit body: time and position (user-change bit above 12.0), area, optional
        /// target type, species on board, and above 12.0 the fishing days and recent catches for
        /// Composition or Law plus the Svalbard authorization last. ExitLatLongTime must already
        /// exist on the report.
        /// </summary>
        private static void DeserializeCatchOnExitReportData(CatchOnExitReport report, BitArray serializedData, ref int curIndex, float reportVersion)
        {
            if (reportVersion > 12.0f)
            {
                ReadLatLongTime(serializedData, report.ExitLatLongTime, ref curIndex);
            }
            else
            {
                ReadLatLongTime(serializedData, report.ExitLatLongTime, ref curIndex, false);
            }
            
            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex);

            // TargetSpecieType
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.TargetSpecieType = new TargetSpecieType();
                report.TargetSpecieType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_TARGET_SPECIE_TYPE_BITS);
            }

            report.SpeciesOnBoard = new List<Specie>(); // SpeciesOnBoard
            // Both branches read identical bits; the float version is compared with the double
            // 6.0.
            if (reportVersion >= 6.0)
            {
                ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, true, false, false, false, false, reportVersion);
            }
            else
            {
                ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportVersion);
            }
            

            if (reportVersion > 12.0f)
            {
                bool containsCompositionEntity = false;

                foreach (ReportDestinationEntity reportDestinationEntity in report.ReportDestinationEntities)
                {
                    if (reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Composition
                        || reportDestinationEntity.ID == (int)ReportDestinationEntityTypeEnum.Law)
                    {
                        containsCompositionEntity = true;
                        break;
                    }
                }

                if (containsCompositionEntity)
                {
                    // Fishing days in 7 bits, no flag.
                    report.FishingDays = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_DAYS_BITS); // Dias de Pesca

                    report.CatchesSinceLastCatchReport = new List<Specie>(); // CatchesSinceLastCatchReport
                    ReadSpecies(serializedData, report.CatchesSinceLastCatchReport, ref curIndex, false, false, false, false, false, reportVersion);
                }
            
                report.SvalbardAuthorization = ReadSvalbardAuthorization(serializedData, ref curIndex, report.RelevantArea);
            }
        }

        /// <summary>
        /// Reads a control point body; versions above 2.0 are refused, and the predicted position
        /// has a user-change bit only above 1.0.
        /// </summary>
        private static Report DeserializeControlPointReport(BitArray serializedData, 
                                                            ref int curIndex,
                                                            List<ReportDestinationEntity> destinationEntities,
                                                            float reportVersion)
        {
            if (reportVersion > CONTROL_POINT_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            ControlPointReport report = new ControlPointReport();

            report.ReportDestinationEntities = destinationEntities;

            if (reportVersion > 1.0f) // Compensação
            {
                // PredictedLatLongTime must already exist on a new ControlPointReport; it is
                // filled in place.
                ReadLatLongTime(serializedData, report.PredictedLatLongTime, ref curIndex); // PredictedLatLongTime
            }
            else
            {
                ReadLatLongTime(serializedData, report.PredictedLatLongTime, ref curIndex, false); // PredictedLatLongTime
            }

            report.ControlPoint = new ControlPoint();
            report.ControlPoint.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_CONTROL_POINT_ID_BITS); // ControlPoint

            return report;
        }

        /// <summary>
        /// Reads a prior notification of return body up to the 13.1 constant. Species on board
        /// include the landed weight and count from 8.0 and not below. Above 12.0 the
        /// enter-or-leave position has a user-change bit, and above 5.0 purpose of call and trip
        /// start date follow.
        /// </summary>
        private static Report DeserializePriorNotificationOfReturnReport(BitArray serializedData, 
                                                                        ref int curIndex,
                                                                        List<ReportDestinationEntity> destinationEntities,
                                                                        float reportVersion)
        {
            if (reportVersion > PRIOR_NOTIFICATION_OF_RETURN_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            PriorNotificationOfReturnReport report = new PriorNotificationOfReturnReport();

            report.ReportDestinationEntities = destinationEntities;

            report.PredictedDateTimeOfArrivalToPort = Converter.RetrieveDateTime(serializedData, ref curIndex); // PredictedDateTimeOfArrivalToPort

            report.Port = new Port();
            report.Port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS); // Port

            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex); // RelevantArea

            report.PredictedDateTimeOfLanding = Converter.RetrieveDateTime(serializedData, ref curIndex); // PredictedDateTimeOfLanding

            report.SpeciesOnBoard = new List<Specie>(); // SpeciesOnBoard
            if (reportVersion >= 8.0f)
            {
                ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, true, false, false, false, true, reportVersion);
            }
            else if (reportVersion == 7.0f) // Compensação
            {
                ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, true, false, false, false, false, reportVersion);
            }
            else
            {
                ReadSpecies(serializedData, report.SpeciesOnBoard, ref curIndex, false, false, false, false, false, reportVersion);
            }

            if (report.ContainsReportDestinationEntity((int)ReportDestinationEntityTypeEnum.IKornmotasForVetrungsosenTilBarentshavet))
            {
                report.SpeciesToBeLanded = new List<Specie>();
                ReadSpecies(serializedData, report.SpeciesToBeLanded, ref curIndex, false, false, false, false, false, reportVersion);
            }

            // AreaEnterOrLeaveLatLong
            if (reportVersion > 12.0f) 
            {
                // AreaEnterOrLeaveLatLong must exist on the new report, since it is filled in
                // place.
                ReadLatLong(serializedData, report.AreaEnterOrLeaveLatLong, ref curIndex); 
            }
            else
            {
                ReadLatLong(serializedData, report.AreaEnterOrLeaveLatLong, ref curIndex, false); 
            }

            if (reportVersion > 5.0)
            {
                // Purpose of call is a 3-bit integer cast back to the enum.
                report.PurposeOfCall = (PurposeOfCallType)Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PURPOSE_OF_CALL_BITS); // PurposeOfCallType

                report.DateTripStarted = Converter.RetrieveDateTime(serializedData, ref curIndex); // DateTripStarted
            }

            return report;
        }

        /// <summary>
        /// Reads an area crossing body; versions above 2.0 are refused, and both positions carry a
        /// user-change bit only above 1.0.
        /// </summary>
        private static Report DeserializeAreaCrossingReport(BitArray serializedData, 
                                                            ref int curIndex,
                                                            List<ReportDestinationEntity> destinationEntities,
                                                            float reportVersion)
        {
            if (reportVersion > AREA_CROSSING_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            AreaCrossingReport report = new AreaCrossingReport();

            report.ReportDestinationEntities = destinationEntities;

            bool changedByUser = false;
            if (reportVersion > 1.0f) // Compensação
            {
                changedByUser = true;
            }

            // AreaEntryLatLongTime
            ReadLatLongTime(serializedData, report.AreaEntryLatLongTime, ref curIndex, changedByUser); 

            // AreaExitLatLongTime
            ReadLatLongTime(serializedData, report.AreaExitLatLongTime, ref curIndex, changedByUser); 

            // RelevantArea
            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex);

            // TargetSpecieType
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.TargetSpecieType = new TargetSpecieType();
                report.TargetSpecieType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_TARGET_SPECIE_TYPE_BITS);
            }

            return report;
        }

        /// <summary>
        /// Reads a trans-zonal body: two inner version pairs follow the header, and each inner body
        /// is decoded at its own inner version, while the header version is only checked against
        /// the constant. The inner reports must already exist on a new TransZonalFishingReport.
        /// </summary>
        private static Report DeserializeTransZonalFishingReport(BitArray serializedData, 
                                                                 ref int curIndex,
                                                                 List<ReportDestinationEntity> destinationEntities,
                                                                 float reportVersion)
        {
            if (reportVersion > TRANSZONAL_FISHING_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            TransZonalFishingReport report = new TransZonalFishingReport();

            report.ReportDestinationEntities = destinationEntities;

            int version = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_REPORT_VERSION_BITS);
            int subVersion = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_REPORT_SUB_VERSION_BITS);
           
            // For example, digits 13 and 1 give 13.1f, which then drives the entry body's
            // branches.
            float catchOnEntryFloatVersion = GetVersionFloat(version, subVersion);
            
            version = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_REPORT_VERSION_BITS);
            subVersion = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_REPORT_SUB_VERSION_BITS);
           
            float catchOnExitFloatVersion = GetVersionFloat(version, subVersion);
            

            // The inner readers test ReportDestinationEntities, so the parent's list is shared
            // into each inner report before its body is read.
            report.CatchOnEntryReport.ReportDestinationEntities = report.ReportDestinationEntities;
            DeserializeCatchOnEntryReportData(report.CatchOnEntryReport, serializedData, ref curIndex, catchOnEntryFloatVersion);

            report.CatchOnExitReport.ReportDestinationEntities = report.ReportDestinationEntities;
            DeserializeCatchOnExitReportData(report.CatchOnExitReport, serializedData, ref curIndex, catchOnExitFloatVersion);

            return report;
        }

        /// <summary>
        /// Reads an end-of-fishing body: only the end date-time, for versions up to 1.0.
        /// </summary>
        private static Report DeserializeEndOfFishingReport(BitArray serializedData, 
                                                            ref int curIndex,
                                                            List<ReportDestinationEntity> destinationEntities,
                                                            float reportVersion)
        {
            if (reportVersion > END_OF_FISHING_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            EndOfFishingReport report = new EndOfFishingReport();

            report.ReportDestinationEntities = destinationEntities;

            report.EndOfFishingDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);
        
            return report;
        }

        /// <summary>
        /// Reads a return-to-port body: time, port, reason and the gear list, up to the 13.1
        /// constant.
        /// </summary>
        private static Report DeserializeReturnToPortReport(BitArray serializedData, 
                                                            ref int curIndex,
                                                            List<ReportDestinationEntity> destinationEntities,
                                                            float reportVersion)
        {
            if (reportVersion > RETURN_TO_PORT_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            ReturnToPortReport report = new ReturnToPortReport();

            report.ReportDestinationEntities = destinationEntities;

            report.ReturnToPortDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);

            report.Port = new Port();
            report.Port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
            
            report.ReturnToPortReason = new ReturnToPortReason();
            report.ReturnToPortReason.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_RETURN_TO_PORT_REASON_BITS);

            report.FishingGearOnBoard = new List<FishingGear>();
            ReadFishingGearProperties(serializedData, report.FishingGearOnBoard, reportVersion, ref curIndex); // FishingGearOnBoard

            return report;
        }

        /// <summary>
        /// Reads area and the three species lists in the writer's order, each ending at its own 0
        /// bit.
        /// </summary>
        private static Report DeserializeFishingActivityObserverReport(BitArray serializedData,
                                                                       ref int curIndex,
                                                                       List<ReportDestinationEntity> destinationEntities,
                                                                       float reportVersion)
        {
            if (reportVersion > FISHING_ACTIVITY_OBSERVER_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            FishingActivityObserverReport report = new FishingActivityObserverReport();

            report.ReportDestinationEntities = destinationEntities;

            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex);

            report.CapturedSpecies = new List<Specie>();
            ReadSpecies(serializedData, report.CapturedSpecies, ref curIndex, false, false, false, false, false, reportVersion);
           
            report.DiscardedSpecies = new List<Specie>();
            ReadSpecies(serializedData, report.DiscardedSpecies, ref curIndex, false, false, false, false, false, reportVersion);
           
            report.UndersizeSpecies = new List<Specie>();
            ReadSpecies(serializedData, report.UndersizeSpecies, ref curIndex, false, false, false, false, false, reportVersion);
           
            return report;
        }

        /// <summary>
        /// Reads an observer report body up to the 13.1 constant: area, three species lists,
        /// optional directed species, one gear, processing type, three approval bits, observer name
        /// and optional free text.
        /// </summary>
        private static Report DeserializeObserverReport(BitArray serializedData,
                                                       ref int curIndex,
                                                       List<ReportDestinationEntity> destinationEntities,
                                                       float reportVersion)
        {
            if (reportVersion > OBSERVER_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            ObserverReport report = new ObserverReport();

            report.ReportDestinationEntities = destinationEntities;

            report.RelevantArea = ReadRelevantArea(serializedData, ref curIndex);

            report.CapturedSpecies = new List<Specie>();
            ReadSpecies(serializedData, report.CapturedSpecies, ref curIndex, false, false, false, false, false, reportVersion);
           
            report.DiscardedSpecies = new List<Specie>();
            ReadSpecies(serializedData, report.DiscardedSpecies, ref curIndex, false, false, false, false, false, reportVersion);
           
            report.UndersizeSpecies = new List<Specie>();
            ReadSpecies(serializedData, report.UndersizeSpecies, ref curIndex, false, false, false, false, false, reportVersion);
           
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                int faoSpeciesCount = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_TARGET_FAO_SPECIE_COUNT_BITS); // TargetFAOSpecies.Count

                report.DirectedSpecies = new List<FAOSpecie>();
                for (int i = 0; i < faoSpeciesCount; i++)
                {
                    FAOSpecie faoSpecie = new FAOSpecie();
                    faoSpecie.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_ID_BITS);
                    report.DirectedSpecies.Add(faoSpecie);
                }
            }

            // FishingGear
            report.FishingGear = new FishingGear();
            // Single gear without a count, matching the writer's single-gear overload.
            ReadFishingGearProperties(serializedData, report.FishingGear, reportVersion, ref curIndex);

            // BasicFishProcessingType
            report.BasicFishProcessingType = new BasicFishProcessingType();
            // 6 bits from 13.0 up to below 14, 5 bits otherwise.
            if (reportVersion >= 13.0f && reportVersion < 14.0f)
            {
                report.BasicFishProcessingType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_BASIC_FISH_PROCESSING_TYPE_ID_BITS_V2);
            }
            else
            {
                report.BasicFishProcessingType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_BASIC_FISH_PROCESSING_TYPE_ID_BITS_V1);
            }
            

            // LogBookApproved
            report.LogBookApproved = Converter.RetrieveBoolean(serializedData, ref curIndex);

            // ReportsApproved
            report.ReportsApproved = Converter.RetrieveBoolean(serializedData, ref curIndex);
            
            // HasApparentInfringements
            report.HasApparentInfringements = Converter.RetrieveBoolean(serializedData, ref curIndex);

            // ObserverName
            report.ObserverName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_MASTER_NAME_MAXCHARS_BITS, false);

            // FreeText
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.FreeText = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_FREE_TEXT_MAXCHARS_BITS, false);
            }

            return report;
        }

        /// <summary>
        /// Reads a prior notification of transfer body up to the 13.1 constant; report.Species must
        /// already exist, since ReadSpecies adds to it.
        /// </summary>
        private static Report DeserializePriorNotificationOfTransferReport(BitArray serializedData, 
                                                                        ref int curIndex,
                                                                        List<ReportDestinationEntity> destinationEntities,
                                                                        float reportVersion)
        {
            if (reportVersion > PRIOR_NOTIFICATION_TRANSFER_REPORT_VERSION)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            PriorNotificationOfTransferReport report = new PriorNotificationOfTransferReport();

            report.ReportDestinationEntities = destinationEntities;

            report.EstimatedOperationLatLongTime = new LatLongTime();
            if (reportVersion > 12.0f)
            {
                ReadLatLongTime(serializedData, report.EstimatedOperationLatLongTime, ref curIndex);
            }
            else
            {
                ReadLatLongTime(serializedData, report.EstimatedOperationLatLongTime, ref curIndex, false);
            }

            report.TugBoatName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_VESSEL_NAME_STRING_LENGTH_BITS, false); // TugBoatName

            report.TugBoatICCAT = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_ICCAT_NUMBER_STRING_LENGTH_BITS, false); // TugBoatICCAT

            report.NumberOfCagesTowed = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_CAGES_TOWED_BITS); // NumberOfCagesTowed
            
            ReadSpecies(serializedData, report.Species, ref curIndex, true, true, false, false, true, reportVersion); // Species

            return report;
        }

        /// <summary>
        /// Reads an inspection body; versions above 2.0 are refused. The destination list is not
        /// set here; DeserializeReport assigns it after this returns.
        /// </summary>
        private static Report DeserializeInspectionReport(BitArray serializedData, 
                                                        ref int curIndex,
                                                        List<ReportDestinationEntity> destinationEntities,
                                                        float reportVersion)
        {
            if (reportVersion > 2.0f)
            {
                throw new Exception("Unsuported report version: " + reportVersion.ToString());
            }

            InspectionReport report = new InspectionReport();

            Country country = new Country();
            country.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_COUNTRY_ID_BITS_V2);
            report.CountryOfInspection = country;

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                report.AssignedInspector = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_MASTER_NAME_MAXCHARS_BITS, false);
            }
            
            report.InspectionDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);
            
            report.InspectionWasInPort = Converter.RetrieveBoolean(serializedData, ref curIndex);

            if (report.InspectionWasInPort)
            {
                Port port = new Port();
                port.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
                report.InspectionPort = port;
            }
            else
            {
                report.InspectionPosition = new LatLong();
                // The position carries a user-change bit only above 1.0.
                if (reportVersion > 1.0f) // Compensação
                {
                    ReadLatLong(serializedData, report.InspectionPosition, ref curIndex);
                }
                else
                {
                    ReadLatLong(serializedData, report.InspectionPosition, ref curIndex, false);
                }
            }
                        
            return report;
        }

        /// <summary>
        /// Reverses WriteFishWeight for the version. Below 12.0 a flag and 14 bits are read, and
        /// when the flag is set the value is multiplied by 64 below 10.0 or by 128 from 10.0. At
        /// 12.0 it reads 18 bits; above 12.0 a flag chooses 7 bits or a wide field of 20 bits at
        /// 13.0, 21 bits at 13.1 and 18 bits otherwise.
        /// </summary>
        private static int ReadFishWeight(BitArray serializedData, ref int curIndex, float reportVersion)
        {
            if (reportVersion < 12.0f) // Compensação
            {
                bool isBig = Converter.RetrieveBoolean(serializedData, ref curIndex);

                int fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2);

                if (isBig)
                {
                    if (reportVersion < 10.0f)
                    {
                        fishWeight *= ENCODING_SPECIES_WEIGHT_GAIN_V2;
                    }
                    else
                    {
                        fishWeight *= ENCODING_SPECIES_WEIGHT_GAIN_V3;
                    }
                }

                return fishWeight;
            }
            else if (reportVersion == 12.0f) // Compensação
            {
                int fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3);
                return fishWeight;
            }
            else // Compensação
            {
                bool isBig = Converter.RetrieveBoolean(serializedData, ref curIndex);

                int fishWeight;
                if (isBig)
                {
                    if (reportVersion == 13.0f)
                    {
                        fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V4);
                    }
                    else if (reportVersion == 13.1f)
                    {
                        fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V5);
                    }
                    else
                    {
                        fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3);
                    }
                    
                }
                else
                {
                    fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS_V1);
                }

                return fishWeight;
            }
        }

        /// <summary>
        /// Reads species while the continuation bit is 1 and adds each to the caller's list. The
        /// quantity layout depends on readQuantitiesInNets, readLandedOrTranshipedWeight and the
        /// version; the area, gear type and processing flags are read for every species whatever
        /// the other arguments say, matching WriteSpecies, which always writes them.
        /// </summary>
        private static void ReadSpecies(BitArray serializedData, 
                                        List<Specie> species, 
                                        ref int curIndex, 
                                        bool readAreaID,
                                        bool readFishProcessing,
                                        bool readQuantitiesInNets,
                                        bool readGearType,
                                        bool readLandedOrTranshipedWeight,
                                        float reportVersion)
        {
            while (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                Specie specie = new Specie();
                // Added before its fields are read, so if a later read throws the partly filled
                // species is already in the caller's list.
                species.Add(specie);

                specie.FAOSpecie = new FAOSpecie() { ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_ID_BITS) };

                // 1.0 and 2.0: one unflagged weight slot, routed to the landed or caught weight by
                // readLandedOrTranshipedWeight.
                if (reportVersion == 1.0f || reportVersion == 2.0f) // Compensação
                {
                    if (readLandedOrTranshipedWeight)
                    {
                        specie.LandedOrTranshipedWeightKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1);
                    }
                    else
                    {
                        specie.WeightOfFishKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1);
                    }

                    specie.NumberOfFish = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1);
                    
                    if (readQuantitiesInNets)
                    {
                        specie.NumberHeldInNets = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1);
                        specie.WeightHeldInNetsKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1);
                    }
                }
                else
                {
                    // From 3.0 up to below 8.0 there is still only one weight slot and no landed
                    // count.
                    if (reportVersion < 8.0f) // Compensação
                    {
                        if (readLandedOrTranshipedWeight)
                        {
                            specie.LandedOrTranshipedWeightKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);
                        }
                        else
                        {
                            specie.WeightOfFishKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);
                        }

                        if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                        {
                            specie.NumberOfFish = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2);
                        }
                    }
                    else // Compensação
                    {
                        // From 8.0 the caught weight and count always come first, then the landed
                        // or transhipped pair when requested.
                        specie.WeightOfFishKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);

                        if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                        {
                            specie.NumberOfFish = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2);
                        }

                        if (readLandedOrTranshipedWeight)
                        {
                            specie.LandedOrTranshipedWeightKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);

                            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                            {
                                specie.LandedOrTranshipedNumberOfFish = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2);
                            }
                        }
                    }

                    // From 3.0 on, net quantities have their own presence flags.
                    if (readQuantitiesInNets)
                    {
                        if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                        {
                            specie.NumberHeldInNets = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2);
                        }

                        if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                        {
                            specie.WeightHeldInNetsKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);
                        }
                    }
                }

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    specie.RelevantArea = ReadRelevantArea(serializedData, ref curIndex);
                }

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    specie.FAOGearType = new FAOGearType();
                    specie.FAOGearType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TYPE_BITS);
                }

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    specie.FishProcessing = new FishProcessing();
                    specie.FishProcessing.FishFreshnessType = new FishFreshnessCategory();
                    specie.FishProcessing.FishFreshnessType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_FISH_FRESHNESS_CATEGORY_BITS);
                    specie.FishProcessing.FishStateOfPreservationType = new FishPreservationState();
                    specie.FishProcessing.FishStateOfPreservationType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_STATE_OF_PRESERVATION_BITS);
                    specie.FishProcessing.FishPresentationType = new FishPresentationType();
                    specie.FishProcessing.FishPresentationType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_PRESENTATION_OF_FISH_BITS);

                    if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                    {
                        specie.FishProcessing.FishPackagingType = new FishPackagingType();
                        specie.FishProcessing.FishPackagingType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_FISH_PACKAGING_BITS);

                        if (reportVersion == 1.0f || reportVersion == 2.0f) // Compensação
                        {
                            specie.NumberOfPackingUnits = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V1);
                        }
                        else if (reportVersion > 2.0f && reportVersion < 11.0f) // Compensação
                        {
                            specie.NumberOfPackingUnits = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V2);
                        }
                        else if (reportVersion > 13.0f && reportVersion < 14.0f)
                        {
                            specie.NumberOfPackingUnits = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V4);
                        }
                        else
                        {
                            specie.NumberOfPackingUnits = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V3);
                        }
                    }

                    // Average weight per packing unit is read whether or not a packaging type was
                    // present.
                    if (reportVersion == 1.0f || reportVersion == 2.0f) // Compensação
                    {
                        specie.FishProcessing.AvgWeightPerPackingUnitKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V1);
                    }
                    else if (reportVersion == 3.0f || reportVersion == 4.0f) // Compensação
                    {
                        specie.FishProcessing.AvgWeightPerPackingUnitKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V2);
                    }
                    else
                    {
                        specie.FishProcessing.AvgWeightPerPackingUnitKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V3);
                    }

                    specie.WeigthConversionFactor = Converter.RetrieveFloat(serializedData, ref curIndex, ENCODING_PROCESSING_WEIGHT_CONVERSION_FACTOR_BITS, ENCODING_PROCESSING_WEIGHT_CONVERSION_DECIMAL_PLACES);
                }
            }
        }

        /// <summary>
        /// Reads latitude and longitude, and the user-change bit when readChangedByUserFlag is
        /// true; LatLong must be non-null and is filled in place.
        /// </summary>
        private static void ReadLatLong(BitArray serializedData, LatLong latLong, ref int curIndex, bool readChangedByUserFlag = true)
        {
            latLong.LatitudeDegrees = Converter.RetrieveLatitudeFromBits(serializedData, ref curIndex);
            latLong.LongitudeDegrees = Converter.RetrieveLongitudeFromBits(serializedData, ref curIndex);

            if (readChangedByUserFlag)
            {
                latLong.LatLonChangedByUser = Converter.RetrieveBoolean(serializedData, ref curIndex);
            }
        }

        /// <summary>
        /// Reads the common header written by WriteHeader: version, sub-version, report type and
        /// destination list, leaving curIndex at the first body bit.
        /// </summary>
        private static void ReadHeader(BitArray messagedata, 
                                       ref int curIndex, 
                                       out float reportVersion, 
                                       out ReportTypeEnum reportType, 
                                       out List<ReportDestinationEntity> destinationEntities)
        {
            int version = Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_REPORT_VERSION_BITS);
            int subVersion = Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_REPORT_SUB_VERSION_BITS);
            // For example, 13 and 1 give 13.1f, and 2 and 0 give 2.0f.
            reportVersion = GetVersionFloat(version, subVersion);

            reportType = (ReportTypeEnum)Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_REPORT_TYPE_BITS);
            destinationEntities = ReadDestinationEntities(messagedata, ref curIndex);
        }

        /// <summary>
        /// Reads the four flags and then only the IDs whose flags are set; always returns a new
        /// RelevantArea, never null.
        /// </summary>
        private static RelevantArea ReadRelevantArea(BitArray serializedData, ref int curIndex)
        {
            RelevantArea area = new RelevantArea();

            area.HasFRO = Converter.RetrieveBoolean(serializedData, ref curIndex);
            area.HasEffortZone = Converter.RetrieveBoolean(serializedData, ref curIndex);
            area.HasStatisticalRectangle = Converter.RetrieveBoolean(serializedData, ref curIndex);
            area.HasEconomicalZone = Converter.RetrieveBoolean(serializedData, ref curIndex);

            if (area.HasFRO)
            {
                area.FROID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FRO_AREA_ID_BITS);
            }
            if (area.HasEffortZone)
            {
                area.EffortZoneID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_EFFORT_ZONE_AREA_ID_BITS);
            }
            if (area.HasStatisticalRectangle)
            {
                area.StatisticalRectangleID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_STAT_RECT_AREA_ID_BITS);
            }
            if (area.HasEconomicalZone)
            {
                area.EconomicalZoneID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_ECONOMIC_ZONE_AREA_ID_BITS);
            }

            return area;
        }

        /// <summary>
        /// Time first, then position, mirroring WriteLatLongTime.
        /// </summary>
        private static void ReadLatLongTime(BitArray serializedData, LatLongTime latLongTime, ref int curIndex, bool readChangedByUserFlag = true)
        {
            latLongTime.TimeUTC = Converter.RetrieveDateTime(serializedData, ref curIndex);
            ReadLatLong(serializedData, latLongTime.LatLong, ref curIndex, readChangedByUserFlag);
        }

        /// <summary>
        /// Reverses the single-gear writer for the version. Versions 1.0 to 3.0 have no trawl type
        /// field and get a TrawlType with ID 1; from 4.0 a flagged trawl type may follow. In the
        /// gillnet block, quantity and total length are read only from 5.0, so earlier layouts end
        /// after the fleet count.
        /// </summary>
        private static void ReadFishingGearProperties(BitArray serializedData, FishingGear fishingGear, float reportVersion, ref int curIndex)
        {
            fishingGear.Type = new FAOGearType();
            fishingGear.Type.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TYPE_BITS);

            if (reportVersion == 1.0f) // Compensação
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);
                fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V1);
                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1);
                fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1);
                fishingGear.TrawlType = new GearTrawlType();
                // Set rather than read, since this layout carries no trawl type.
                fishingGear.TrawlType.ID = 1; // Compensação
            }
            else if (reportVersion == 2.0f) // Compensação
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V2);
                }

                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1);
                fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1);
                fishingGear.TrawlType = new GearTrawlType();
                fishingGear.TrawlType.ID = 1; // Compensação
            }
            else if (reportVersion == 3.0f) // Compensação
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3);
                }
                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2);
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2);
                }
                fishingGear.TrawlType = new GearTrawlType();
                fishingGear.TrawlType.ID = 1; // Compensação
            }
            else if (reportVersion == 4.0f) // Compensação
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3);
                }

                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2);
                
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2);
                }

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.TrawlType = new GearTrawlType();
                    fishingGear.TrawlType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS);
                }
            }
            else if (reportVersion > 4.0f && reportVersion < 11.0f) // Compensação
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4);
                }

                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2);

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2);
                }

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.TrawlType = new GearTrawlType();
                    fishingGear.TrawlType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS);
                }
            }
            else
            {
                if (reportVersion > 13.0f && reportVersion < 14.0f)
                {
                    fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V3);
                }
                else
                {
                    fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2);
                }
                
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V2);

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4);
                }

                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2);

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V3);
                }

                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingGear.TrawlType = new GearTrawlType();
                    fishingGear.TrawlType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS);
                }
            }
           
			// Gillnet bit; nets and fleets follow only when it is set.
			fishingGear.IsGillnet = Converter.RetrieveBoolean(serializedData, ref curIndex);
			if (fishingGear.IsGillnet)
			{
				fishingGear.NumberOfNets = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS);
                fishingGear.NumberOfFleets = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS);

                // Quantity uses V1 and total length V2 from 5.0 up to below 11.0; both use V2 from
                // 11.0.
                if (reportVersion >= 5.0f && reportVersion < 11.0f) // Compensação
                {
                    fishingGear.QuantityOfGear = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V1);
                    fishingGear.TotalLengthOfGear = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V2);
                }
                else if (reportVersion >= 11.0f)
                {
                    fishingGear.QuantityOfGear = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V2);
                    fishingGear.TotalLengthOfGear = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V2);
                }
			}
        }

        /// <summary>
        /// Reads a 5-bit count and then that many gears, adding each to the caller's list before
        /// filling it.
        /// </summary>
        private static void ReadFishingGearProperties(BitArray serializedData, 
                                                      List<FishingGear> fishingGears, 
                                                      float reportVersion, 
                                                      ref int curIndex)
        {
            int fishingGearCount = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_COUNT_BITS);

            for (int i = 0; i < fishingGearCount; i++)
            {
                FishingGear fishingGear = new FishingGear();
                fishingGears.Add(fishingGear);

                ReadFishingGearProperties(serializedData, fishingGear, reportVersion, ref curIndex);
            }
        }

        /// <summary>
        /// Reverses WriteFishingGearOperations: shot gear, shot time and position, retrieval time
        /// and position (unconditional up to 3.0, flagged later), then the depth. The user-change
        /// bit of both positions is read only above 12.0.
        /// </summary>
        private static void ReadFishingGearOperations(BitArray serializedData, 
                                                FishingActivity fishingActivity, 
                                                float reportVersion, 
                                                ref int curIndex)
        {
            // GearShotOperation.FishingGear is used without being created here, so a new
            // FishingGearOperation must provide it.
            fishingActivity.GearShotOperation = new FishingGearOperation();
            fishingActivity.GearShotOperation.FishingGear.Type = new FAOGearType();

            ReadFishingGearProperties(serializedData, fishingActivity.GearShotOperation.FishingGear, reportVersion, ref curIndex);
            
            bool changedByUser = false;
            if (reportVersion > 12.0f)
            {
                changedByUser = true;
            }

            ReadLatLongTime(serializedData, fishingActivity.GearShotOperation.LatLongTime, ref curIndex, changedByUser);

            if (reportVersion <= 3.0f) // Compensação
            {
                fishingActivity.GearRetrievedOperation = new FishingGearOperation();
                ReadLatLongTime(serializedData, fishingActivity.GearRetrievedOperation.LatLongTime, ref curIndex, changedByUser);
            }
            else if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                fishingActivity.GearRetrievedOperation = new FishingGearOperation();
                ReadLatLongTime(serializedData, fishingActivity.GearRetrievedOperation.LatLongTime, ref curIndex, changedByUser);
            }            
            
            // The depth is always read to keep the cursor aligned and is kept only when a
            // retrieval was decoded.
            int fishingDepth = 0;
            if (reportVersion < 11.0f) // Compensação
            {
                fishingDepth = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V1, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V1);
            }
            else 
            {
                fishingDepth = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2);
            }

            if (fishingActivity.GearRetrievedOperation != null)
            {
                fishingActivity.GearRetrievedOperation.FishingDepthMeters = fishingDepth;
            }
        }

        //reads the individual pair fishing partner record
        private static PairFishingPartner ReadPairFishingPartner(BitArray serializedData, ref int curIndex)
        {
            // Reverses the writer's partner record: radio call sign, 8-bit country, then the CFR
            // flag and three strings only for a non-Portuguese country.
            PairFishingPartner pfp = new PairFishingPartner();
            
            //Radio Call
            pfp.PartnerVesselIRCS = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false);
            
            //Country
            pfp.PartnerVesselCountry = new Country();
                        
            pfp.PartnerVesselCountry.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_COUNTRY_ID_BITS_V2);
            // Same country test as the writer, made on the country just decoded.
            if (pfp.PartnerVesselCountry.ID != (int)EConuntryPairFishingPartner.Portugal)
            {
                //If the vessel isn't portuguese, the CFR is mandatory, otherwise it's optional
                bool hasPartnerVesselCFR = Converter.RetrieveBoolean(serializedData, ref curIndex);

                if (hasPartnerVesselCFR)
                {
                    pfp.PartnerVesselCFR = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS, false);
                }

                //external ID
                pfp.PartnerVesselExternalID = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_EXTERNAL_ID_STRING_LENGTH_BITS, false);

                //vessel name
                pfp.PartnerVesselName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_VESSEL_NAME_STRING_LENGTH_BITS, false);

                //master name
                pfp.PartnerVesselMasterName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_MASTER_NAME_MAXCHARS_BITS, false);
            }

            return pfp;
        }
        
        //reads the num of pair fishing partner records in a list (max 8) and their respective invdividual fishing partners
        private static List<PairFishingPartner> ReadPairFishingPartnerList(BitArray serializedData, ref int curIndex)
        {
            // Reads the 3-bit count and then that many partner records; a count of 0 gives an
            // empty list.
            List<PairFishingPartner> pfpList = new List<PairFishingPartner>();
            // Width (int)Math.Log(8, 2) = 3 bits, the same expression the writer uses.
            int numPFP = Converter.RetrieveNumber(serializedData, ref curIndex, (int)Math.Log(ENCODING_PAIR_FISHING_PARTNERS_LIST_LENGTH, 2));
            
            for (int cnt = 0; cnt < numPFP; cnt++)
            {
                PairFishingPartner pfp = ReadPairFishingPartner(serializedData, ref curIndex);

                pfpList.Add(pfp);
            }

            return pfpList;
        }

        /// <summary>
        /// Reverses WriteTransportDeclaration; the strings are read with the two-argument overload,
        /// and the document reference only after a 1 flag.
        /// </summary>
        private static TransportData ReadTransportDeclaration(BitArray serializedData, ref int curIndex)
        {
            TransportData transportData = new TransportData();

            transportData.LoadingPlace = new Port();
            transportData.LoadingPlace.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
            transportData.LoadingDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);
            transportData.DestinationPlace = new Port();
            transportData.DestinationPlace.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
            transportData.VehicleRegNumber = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_VEHICLE_REG_NUMBER_STRING_LENGTH_BITS);
            transportData.ConsigneesNames = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CONSIGNEES_NAMES_STRING_LENGTH_BITS);
            transportData.ConsigneesAddresses = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CONSIGNEES_ADDRESSES_STRING_LENGTH_BITS);

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                transportData.TransportDocRefNumber = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_TRANSPORT_DOC_REF_NUMBER_STRING_LENGTH_BITS);
            }

            return transportData;
        }

        /// <summary>
        /// Reads an authorization only when the area is Svalbard-relevant, returning an empty
        /// string without consuming bits otherwise; a 0 flag also gives an empty string.
        /// </summary>
        private static string ReadSvalbardAuthorization(BitArray serializedData, ref int curIndex, RelevantArea relevantArea)
        {
            if (!IsSvalbardRelevantArea(relevantArea))
            {
                return "";
            }

            bool hasSvalbardAuthorization = Converter.RetrieveBoolean(serializedData, ref curIndex);
            
            if (hasSvalbardAuthorization)
            {
                return Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_SVALBARD_AUTORIZATION_STRING_LENGTH);
            }

            return "";
        }

        /// <summary>
        /// List form used by the fishing activity reader; the relevance test is whether any area in
        /// the list qualifies.
        /// </summary>
        private static string ReadSvalbardAuthorization(BitArray serializedData, ref int curIndex, List<RelevantArea> relevantAreas)
        {
            if (!ContainsSvalbardRelevantArea(relevantAreas))
            {
                return "";
            }

            bool hasSvalbardAuthorization = Converter.RetrieveBoolean(serializedData, ref curIndex);

            if (hasSvalbardAuthorization)
            {
                return Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_SVALBARD_AUTORIZATION_STRING_LENGTH);
            }

            return "";
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads destinations until a 0 continuation bit. An empty stream list gives an empty list,
        /// not null. LORVORIX is never present because the writer drops it.
        /// </summary>
        public static List<ReportDestinationEntity> ReadDestinationEntities(BitArray messagedata, ref int curIndex)
        {
            List<ReportDestinationEntity> destinationEntities = new List<ReportDestinationEntity>();

            while (Converter.RetrieveBoolean(messagedata, ref curIndex))
            {
                ReportDestinationEntity destinationEntity = new ReportDestinationEntity();
                // Each ID is 6 bits, read after its 1 marker.
                destinationEntity.ID = Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_REPORT_DESTINATION_ID_BITS);

                destinationEntities.Add(destinationEntity);
            }

            return destinationEntities;
        }

        /// <summary>
        /// Writes each destination as a 1-bit continuation marker followed by a 6-bit ID, and ends
        /// the list with a single 0 bit. The LORVORIX entity is never written. A null list produces only
        /// the terminating 0 bit.
        /// </summary>
        public static void WriteDestinationEntities(List<BitArray> messageItems, List<ReportDestinationEntity> destinationEntities)
        {
            if (destinationEntities != null)
            {
                foreach (ReportDestinationEntity reportDestEnt in destinationEntities)
                {
                    // É abrangida por todas as encomendas de msgs e por esse motivo n e necessário
					if (reportDestEnt.ID != (int)ReportDestinationEntityTypeEnum.LORVORIX) 
					{
						messageItems.Add(Converter.ConvertBooleanToBits(true));
						messageItems.Add(Converter.ConvertNumberToBits(reportDestEnt.ID, ENCODING_REPORT_DESTINATION_ID_BITS));
					}
				
				}
            }
            messageItems.Add(Converter.ConvertBooleanToBits(false));
        }

        /// <summary>
        /// Serializes and then proves the result decodes back to the same bits: the array is
        /// decoded, the decoded report is encoded again, and the two arrays must match in length
        /// and at every bit. Any failure, whether from this check or from the serializers and
        /// deserializers, is rethrown as a ReportException naming the report type, with the cause
        /// as inner exception.
        /// </summary>
        public static BitArray SerializeReport(Report report)
        {
            try
            {
                BitArray bitarray = Serialize(report);

                // Decoding uses the version in the header, so this runs the reader's branches for
                // the current write versions.
                Report deserializedReport = DeserializeReport(bitarray);

                BitArray bitarray2 = Serialize(deserializedReport);

                // Compared first so the bit loop never indexes past the end of bitarray2.
                if (bitarray.Count != bitarray2.Count)
                {
                    throw new Exception("Validação do processo de serialização/deserialização do relatório falhou: número de bits não é consistente");
                }
                for (int i = 0; i < bitarray.Count; i++)
                {
                    // The index of the first differing bit goes into the message.
                    if (bitarray[i] != bitarray2[i])
                    {
                        throw new Exception("Validação do processo de serialização/deserialização do relatório falhou no bit " + i);
                    }                 
                }
            
                return bitarray;
            }
            catch (Exception ex)
            {
                String message = "Erro ao serializar relatório do tipo '" + report.TypeAsString + "'";
                throw new ReportException(report, message, ex);
            }
        }

        /// <summary>
        /// Decodes a full report: reads the header from bit 0, dispatches on the report type to the
        /// body reader with the header version, attaches the header's destinations and returns the
        /// report. Any exception, including an unknown type or an unsupported version, is rethrown
        /// as an Exception wrapping the cause.
        /// </summary>
        public static Report DeserializeReport(BitArray serializedData)
        {
            try
            {
                float version = 0;
                ReportTypeEnum reportType;

                // Cursor shared by every Read call through ref; each call advances it by the bits
                // it consumed.
                int curIndex = 0;

                List<ReportDestinationEntity> destinationEntities;
                // The header must be read first; the version it yields is passed unchanged to the
                // body reader.
                ReadHeader(serializedData, ref curIndex, out version, out reportType, out destinationEntities);

                Report report;
                switch (reportType)
                {
                    case ReportTypeEnum.FishingActivity:
                        report = DeserializeFishingActivityReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.Departure:
                        report = DeserializeDepartureReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.Discard:
                        report = DeserializeDiscardReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.Landing:
                        report = DeserializeLandingReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.Transhipment:
                        report = DeserializeTranshipmentReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.CatchOnEntry:
                        report = DeserializeCatchOnEntryReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.CatchOnExit:
                        report = DeserializeCatchOnExitReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.ControlPoint:
                        report = DeserializeControlPointReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.PriorNoticeOfReturn:
                        report = DeserializePriorNotificationOfReturnReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.AreaCrossing:
                        report = DeserializeAreaCrossingReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.TransZonalFishing:
                        report = DeserializeTransZonalFishingReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.EndOfFishing:
                        report = DeserializeEndOfFishingReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.ReturnToPort:
                        report = DeserializeReturnToPortReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
					case ReportTypeEnum.ActivityWithoutFishing:
						report = DeserializeActivityWithoutFishingReport(serializedData, ref curIndex, destinationEntities, version);
						break;
                    case ReportTypeEnum.FisheryObserverCatchReport:
                        report = DeserializeFishingActivityObserverReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.ObserverReport:
                        report = DeserializeObserverReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
                    case ReportTypeEnum.FishRelocation:
                        report = DeserializeFishRelocationReport(serializedData, ref curIndex, destinationEntities, version);
                        break;
					case ReportTypeEnum.PriorNoticeOfTransfer:
						report = DeserializePriorNotificationOfTransferReport(serializedData, ref curIndex, destinationEntities, version);
						break;
					case ReportTypeEnum.InspectionReport:
						report = DeserializeInspectionReport(serializedData, ref curIndex, destinationEntities, version);
						break;
					// Report types without a body reader throw here, and the catch below wraps the
					// exception.
					default:
                        throw new Exception("Tipo de relatório inesperado: " + reportType);
                }

                //Attach the destinations list into the report
                report.ReportDestinationEntities = destinationEntities;

                return report;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao deserializar relatório", ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Splits a version float into the integers WriteHeader sends. 13.1f prints as "13.1" and
        /// splits on the current culture's decimal separator into 13 and 1; 2.0f prints as "2", so
        /// there is no second part and the sub-version stays 0. ToString and the separator lookup
        /// both use the current culture, so they agree on the separator.
        /// </summary>
        private static void GetVersionAndSubVersion(float versionFloat, out int version, out int subversion)
        {
            // The cast truncates toward zero: 13.1 gives 13.
            version = (int)versionFloat;
            subversion = 0;

            String versionFloatString = versionFloat.ToString();
            String[] versionParts = versionFloatString.Split(new string[] { CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator }, StringSplitOptions.None);
            if (versionParts.Length > 1)
            {
                // If the digits after the separator do not parse, TryParse leaves subversion at 0.
                int.TryParse(versionParts[1], out subversion);
            }
        }

        /// <summary>
        /// Rebuilds the version from its integers with the current culture's separator, so "13" +
        /// separator + "1" parses to 13.1f, the same float as the version constants, which lets
        /// readers compare with ==.
        /// </summary>
        private static float GetVersionFloat(int version, int subversion)
        {
            String subversionString = version.ToString() + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + subversion.ToString();

            return float.Parse(subversionString);
        }

        #endregion
    }
}
