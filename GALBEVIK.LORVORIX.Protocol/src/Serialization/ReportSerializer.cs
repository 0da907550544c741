/*
 * Encodes fishing reports into packed BitArray messages and decodes them back, with the width and
 * presence of each field chosen by the protocol version and the report's own version. Writers
 * append small BitArray pieces to a shared List<BitArray> in wire order, and MergeMessageItems
 * joins them. Readers walk a single BitArray with a ref int cursor, so every Read helper must
 * consume exactly the bits its Write twin emitted, in the same order and under the same version
 * tests. Optional values carry a leading presence bit; lists use either a count field or a true
 * bit before each item and a closing false bit. The static SerializeReport and DeserializeReport
 * entry points find and cache a concrete subclass by naming rule, and that subclass encodes the
 * body after the shared header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Serialization
{
    /// <summary>
    /// Abstract base for one serializer per concrete Report type. Subclasses supply the body layout
    /// through the two abstract methods. The static members supply the shared header, the reusable
    /// field encoders and decoders, and the dispatch that picks a subclass at run time. Subclass
    /// instances are built by reflection in GetReportSerializer, so each one needs a public
    /// parameterless constructor.
    /// </summary>
    public abstract class ReportSerializer
    {
        #region Fields
        /// <summary>
        /// Cache of serializer instances keyed by the runtime Report type. GetReportSerializer
        /// fills it the first time a type is requested and reuses that one instance for every later
        /// report of the same type. Entries are never removed.
        /// </summary>
        private static Dictionary<Type, ReportSerializer> _serializers = new Dictionary<Type, ReportSerializer>();
        #endregion


        #region Abstract Members
        /// <summary>
        /// Version each subclass writes when no version is given; the single-argument protected
        /// Serialize passes it on with protocol E2.
        /// </summary>
        public abstract float CurrentReportVersion { get; }

        /// <summary>
        /// Returns the complete message bits for the report at the given protocol and report
        /// version. Subclasses build them from the protected Write helpers. WriteHeader must come
        /// first, because DeserializeReport reads that header itself before it hands the rest of
        /// the stream to Deserialize.
        /// </summary>
        public abstract BitArray Serialize(Report reportToSerialize, LORVORIXProtocolVersion protocolVersion, float reportVersion);
        /// <summary>
        /// Called by DeserializeReport with curIndex already past the header. reportWithHeader is
        /// an instance of the matching report class whose Version, destinations, creation time,
        /// operation ID and attachments are already set. It is passed by ref, so the subclass may
        /// fill it in or replace it, and DeserializeReport returns whatever it holds afterwards.
        /// </summary>
        public abstract Report Deserialize(BitArray serializedData, LORVORIXProtocolVersion protocolVersion, ref int curIndex, ref Report reportWithHeader);
        #endregion


        #region Constants
        /// <summary>
        /// Protected fixed bit widths and scale factors for each wire field. Where a field has
        /// _V1.._Vn variants, the version branches in the Write and Read helpers pick the one that
        /// matches the report version. Changing any value changes the wire format on both sides at
        /// once.
        /// </summary>
        protected const int CCI_MAX_BITS = 31;
        /// <summary>
        /// Width of the report version when the protocol is E3 or older; that layout has no
        /// subversion field.
        /// </summary>
        protected const int ENCODING_REPORT_VERSION_V1_BITS = 4;
        /// <summary>
        /// Width of the integer report version for protocols newer than E3; it is always followed
        /// by the subversion field.
        /// </summary>
        protected const int ENCODING_REPORT_VERSION_V2_BITS = 5;
        /// <summary>
        /// Two bits give four subversions, 0 to 3. That is why the fractional report versions seen
        /// in the version tests only run from 13.1 to 13.3.
        /// </summary>
        protected const int ENCODING_REPORT_SUB_VERSION_BITS = 2;
        protected const int _ENCODING_REPORT_TYPE_BITS = 5;
        /// <summary>
        /// An 8-bit or a 14-bit operation ID is chosen per report by a leading flag bit, which
        /// WriteHeader sets and ReadHeader tests.
        /// </summary>
        protected const int ENCODING_OPERATION_GUIID_V1_BITS = 8;
        protected const int ENCODING_OPERATION_GUIID_V2_BITS = 14;
        protected const int ENCODING_REPORT_DESTINATION_ID_BITS = 6;
        protected const int ENCODING_FRO_AREA_ID_BITS = 10;
        protected const int ENCODING_ECONOMIC_ZONE_AREA_ID_BITS = 6;
        /// <summary>
        /// The 9-bit economic zone width is used only for report versions from 13.3 up to, but not
        /// including, 14. Every other version uses the 6-bit width above.
        /// </summary>
        protected const int ENCODING_ECONOMIC_ZONE_AREA_ID_V2_BITS = 9;
        protected const int ENCODING_EFFORT_ZONE_AREA_ID_BITS = 5;
        protected const int ENCODING_STAT_RECT_AREA_ID_BITS = 14;
        /// <summary>
        /// Passed as the embedded-size width argument of ConvertStringWithEmbeddedSizeToBits, not
        /// as a fixed character count.
        /// </summary>
        protected const int ENCODING_SVALBARD_AUTORIZATION_STRING_LENGTH = 5;
        protected const int ENCODING_CANTARILHO_LICENSE_STRING_LENGTH = 5;
        protected const int _ENCODING_MASTER_NAME_MAXCHARS_BITS = 5;
        protected const int _ENCODING_MASTER_ADDRESS_MAXCHARS_V1_BITS = 5;
        protected const int _ENCODING_MASTER_ADDRESS_MAXCHARS_V2_BITS = 7;
        protected const int _ENCODING_APP_VERSION_MAXCHARS_BITS = 3;
        protected const int _ENCODING_FREE_TEXT_MAXCHARS_BITS = 6;

        protected const int ENCODING_FISHING_GEAR_COUNT_BITS = 5;
        protected const int ENCODING_FISHING_GEAR_TYPE_BITS = 7;
        /// <summary>
        /// Mesh size widths: V1 for versions 1 and 2, V2 for versions 3 to 13.0 and for 14 onward,
        /// V3 only for versions above 13 and below 14.
        /// </summary>
        protected const int ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1 = 6;
        protected const int ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2 = 7;
        protected const int ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V3 = 9;
        /// <summary>
        /// Hook count widths: V1 for version 1, V2 for version 2, V3 for versions 3 and 4, V4 from
        /// version 5. From version 2 onward a zero count is sent as a single false bit instead.
        /// </summary>
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V1 = 5;
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V2 = 11;
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3 = 12;
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4 = 15;
        /// <summary>
        /// Net length widths: V1 for versions 1 and 2, V3 for versions 13.3 to below 14, V2 for
        /// everything else.
        /// </summary>
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1 = 5;
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2 = 8;
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V3 = 10;
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1 = 5;
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2 = 13;
        protected const int ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V3 = 12;
        /// <summary>
        /// Capacity uses 5 bits below version 11 and 4 bits from version 11 onward.
        /// </summary>
        protected const int _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1 = 5;
        protected const int _ENCODING_FISHING_GEAR_CAPACITY_BITS_V2 = 4;
        protected const int _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V1 = 8;
        protected const int _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2 = 12;
        /// <summary>
        /// The depth gains are passed to Converter together with the matching width: gain 10 with 8
        /// bits below version 11, and gain 1 with 12 bits from version 11.
        /// </summary>
        protected const int _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V1 = 10;
        protected const int _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2 = 1;
        protected const int _ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS = 5;
        protected const int _ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS = 5;
        protected const int _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V1 = 5;
        protected const int _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V2 = 4;
        protected const int _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V1 = 9;
        protected const int _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V2 = 15;
        protected const int ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS = 2;

        /// <summary>
        /// Species IDs use the same 14 bits in every report version.
        /// </summary>
        protected const int ENCODING_SPECIES_ID_BITS = 14;
        /// <summary>
        /// Weight widths: V1 carries a gain flag below version 12. V2 is used without a flag in
        /// versions 1 and 2. V3 serves version 12 and the large branch from 14 onward. V4 is the
        /// large branch of 13.0, and V5 the large branch of 13.1 to 13.3.
        /// </summary>
        protected const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1 = 14;
        protected const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2 = 14;
        protected const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3 = 18;
        protected const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V4 = 20;
        protected const int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V5 = 21;
        /// <summary>
        /// From version 13, weights that fit this width are sent in it, after a false flag bit.
        /// </summary>
        protected const int ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS_V1 = 7;
        /// <summary>
        /// Weights above the 14-bit limit are divided by this gain before sending and multiplied by
        /// it after reading: 64 below version 10, 128 for versions 10 and 11. Integer division
        /// drops the remainder, so such weights lose precision.
        /// </summary>
        protected const int ENCODING_SPECIES_WEIGHT_GAIN_V2 = 64;
        protected const int ENCODING_SPECIES_WEIGHT_GAIN_V3 = 128;
        /// <summary>
        /// For versions 13.2 and 13.3, fish counts that fit 8 bits take this width and larger ones
        /// take V3. Every other version from 3 uses V2.
        /// </summary>
        private const int ENCODING_SPECIES_NUMBER_OF_FISH_SMALL_VALUES_BITS_V1 = 8;
        protected const int ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1 = 8;
        protected const int ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2 = 10;
        protected const int ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V3 = 13;

        protected const int ENCODING_PROCESSING_FISH_FRESHNESS_CATEGORY_BITS = 3;
        protected const int ENCODING_PROCESSING_STATE_OF_PRESERVATION_BITS = 4;
        protected const int ENCODING_PROCESSING_PRESENTATION_OF_FISH_BITS = 6;
        protected const int ENCODING_PROCESSING_FISH_PACKAGING_BITS = 3;
        /// <summary>
        /// Packing unit widths: V1 for versions 1 and 2, V2 for versions 3 to 10, V4 for versions
        /// above 13 and below 14, V3 for the rest.
        /// </summary>
        protected const int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V1 = 8;
        protected const int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V2 = 9;
        protected const int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V3 = 13;
        protected const int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V4 = 15;
        /// <summary>
        /// Average weight per pack: V1 for versions 1 and 2, V2 for versions 3 and 4, and for 13.2
        /// and 13.3 a flag choosing this small width or V4. All other versions use V3.
        /// </summary>
        private const int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_SMALL_VALUES_BITS_V1 = 8;
        protected const int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V1 = 6;
        protected const int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V2 = 7;
        protected const int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V3 = 10;
        protected const int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V4 = 13;
        /// <summary>
        /// Passed to ConvertFloatToBits and RetrieveFloat together as the width and the decimal
        /// places of the weight conversion factor.
        /// </summary>
        protected const int _ENCODING_PROCESSING_WEIGHT_CONVERSION_FACTOR_BITS = 9;
        protected const int _ENCODING_PROCESSING_WEIGHT_CONVERSION_DECIMAL_PLACES = 2;

        protected const int ENCODING_BASIC_FISH_PROCESSING_TYPE_ID_BITS_V1 = 5;
        protected const int ENCODING_BASIC_FISH_PROCESSING_TYPE_ID_BITS_V2 = 6;
        protected const int ENCODING_TARGET_SPECIE_TYPE_BITS = 3;
        protected const int _ENCODING_TARGET_FAO_SPECIE_COUNT_BITS = 4;
        /// <summary>
        /// The discard reason is written only for version 13.3 species whose discarded weight is
        /// positive.
        /// </summary>
        private const int ENCODING_DISCARD_REASON_BITS = 3;
        protected const int ENCODING_VESSEL_ACTIVITY_BITS = 4;
        protected const int ENCODING_NORWEGIAN_STOCK_TYPE_BITS = 2;

        protected const int _ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS = 3;
        protected const int _ENCODING_EXTERNAL_ID_STRING_LENGTH_BITS = 3;
        protected const int _ENCODING_VESSEL_NAME_STRING_LENGTH_BITS = 5;
        protected const int _ENCODING_CFR_NUMBER_STRING_LENGTH_BITS = 4;
        protected const int _ENCODING_ICCAT_NUMBER_STRING_LENGTH_BITS = 4;
        
        protected const int ENCODING_PORT_ID_BITS = 15;

        protected const int ENCODING_REPORT_SENDER_TYPE_ID_BITS = 2;
        protected const int ENCODING_COUNTRY_ID_BITS_V1 = 6;
        protected const int ENCODING_COUNTRY_ID_BITS_V2 = 8;
        protected const int ENCODING_CONTROL_POINT_ID_BITS = 4;
        protected const int ENCODING_RETURN_TO_PORT_REASON_BITS = 4;

        /// <summary>
        /// Not a bit width: the pair-partner count field is as wide as the base-2 logarithm of this
        /// value, truncated to int.
        /// </summary>
        public const int ENCODING_PAIR_FISHING_PARTNERS_LIST_LENGTH = 8;

        protected const int ENCODING_RELOCATION_TO_BITS = 3;
        protected const int _ENCODING_CAGES_TOWED_BITS = 4;

        protected const int ENCODING_PURPOSE_OF_CALL_BITS = 3;
   
        protected const int _ENCODING_VEHICLE_REG_NUMBER_STRING_LENGTH_BITS = 4;
        protected const int _ENCODING_CONSIGNEES_NAMES_STRING_LENGTH_BITS = 7;
        protected const int _ENCODING_CONSIGNEES_ADDRESSES_STRING_LENGTH_BITS = 7;
        protected const int _ENCODING_TRANSPORT_DOC_REF_NUMBER_STRING_LENGTH_BITS = 4;

        protected const int _ENCODING_FISHING_DAYS_BITS = 7;

        /// <summary>
        /// Width of the field holding each attachment's byte length, in both WriteHeader and
        /// ReadHeader.
        /// </summary>
        protected const int _ENCODING_ATTACHMENTS_SIZE = 4472;    
        #endregion


        #region Properties
        // Constantes públicas. Necessárias em alguns locais fora deste namespace. Best practice: não acessar criar acessos diretos. Sempre acessar por uma propriedade.
        public static int ENCODING_REPORT_TYPE_BITS { get { return _ENCODING_REPORT_TYPE_BITS; } }
        /// <summary>
        /// The public getters below expose the width of each field in the newest layout, for code
        /// outside this namespace. They do not follow the report version, so code that handles
        /// older versions must use the versioned protected constants.
        /// </summary>
        public static int ENCODING_MASTER_NAME_MAXCHARS_BITS { get { return _ENCODING_MASTER_NAME_MAXCHARS_BITS; } }
        /// <summary>
        /// Returns the 7-bit V2 width, not the 5-bit V1 one.
        /// </summary>
        public static int ENCODING_MASTER_ADDRESS_MAXCHARS_BITS { get { return _ENCODING_MASTER_ADDRESS_MAXCHARS_V2_BITS; } }
        public static int ENCODING_APP_VERSION_MAXCHARS_BITS { get { return _ENCODING_APP_VERSION_MAXCHARS_BITS; } }
        public static int ENCODING_FREE_TEXT_MAXCHARS_BITS { get { return _ENCODING_FREE_TEXT_MAXCHARS_BITS; } }

        // V3 - 512m max
        public static int ENCODING_FISHING_GEAR_MESH_SIZE_BITS { get { return ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V3; } }

        // V4 - 32768 max
        public static int ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS { get { return ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4; } }

        // V3 - 1023 max
        public static int ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS { get { return ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V3; } }
        // V3 - 4095 max
        public static int ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS { get { return ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V3; } }
        /// <summary>
        /// Current capacity width is the 4-bit V2 value used from version 11.
        /// </summary>
        public static int ENCODING_FISHING_GEAR_CAPACITY_BITS { get { return _ENCODING_FISHING_GEAR_CAPACITY_BITS_V2; } }
        public static int ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS { get { return _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2; } }
        /// <summary>
        /// Current depth gain is the V2 value of 1, which goes with the 12-bit depth width on the
        /// line above.
        /// </summary>
        public static int ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN { get { return _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2; } }
        
        public static int ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS { get { return _ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS; } }
        public static int ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS { get { return _ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS; } }

        public static int ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS { get { return _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V2; } }
        public static int ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS { get { return _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V2; } }
        /// <summary>
        /// Gear loss unit counts share the width of the current hook count, which is the 15-bit V4
        /// width.
        /// </summary>
        public static int ENCODING_FISHING_GEAR_LOSS_NUMBER_OF_UNITS_BITS { get { return ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS; } }

        /// <summary>
        /// Current weight width is the 21-bit V5 value, the large branch for versions 13.1 to 13.3.
        /// </summary>
        public static int ENCODING_SPECIES_WEIGHT_OF_FISH_BITS { get { return ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V5; } }        
        public static int ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS { get { return ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS_V1; } }
        /// <summary>
        /// Returns the V3 gain of 128, the factor used for versions 10 and 11.
        /// </summary>
        public static int ENCODING_SPECIES_WEIGHT_GAIN { get { return ENCODING_SPECIES_WEIGHT_GAIN_V3; } }
        
        public static int ENCODING_SPECIES_NUMBER_OF_FISH_SMALL_VALUES_BITS { get { return ENCODING_SPECIES_NUMBER_OF_FISH_SMALL_VALUES_BITS_V1; } }
        /// <summary>
        /// Returns the 13-bit V3 width, the large branch of the fish count.
        /// </summary>
        public static int ENCODING_SPECIES_NUMBER_OF_FISH_BITS { get { return ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V3; } }
        
        /// <summary>
        /// Returns the 15-bit V4 width used for versions above 13 and below 14.
        /// </summary>
        public static int ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS { get { return ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V4; } }
        public static int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_SMALL_VALUES_BITS { get { return ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_SMALL_VALUES_BITS_V1; } }
        /// <summary>
        /// Returns the 13-bit V4 width, the large branch of the average weight per pack.
        /// </summary>
        public static int ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS { get { return ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V4; } }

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
        #endregion


        #region Protected Static Methods
        /// <summary>
        /// Shortcut that writes the header with protocol E2.
        /// </summary>
        protected static void WriteHeader(List<BitArray> messageItems, float reportVersion, Report report)
        {
            WriteHeader(messageItems, LORVORIXProtocolVersion.E2, reportVersion, report);
        }

        /// <summary>
        /// Writes the shared header in this order: version (plus subversion after E3), report type,
        /// destination list, then creation time and operation ID from version 14, then attachments
        /// from version 15. ReadHeader reads the same fields in the same order and under the same
        /// tests, and DeserializeReport relies on that to find the body.
        /// </summary>
        protected static void WriteHeader(List<BitArray> messageItems, LORVORIXProtocolVersion protocolVersion, float reportVersion, Report report)
        {
            // Side effect: the report object is stamped with the version it is being serialized
            // at, whatever Version it held before.
            report.Version = reportVersion;
            int version;
            int subversion;

            // Example: 13.2f gives version 13 and subversion 2; 14f gives 14 and 0.
            GetVersionAndSubVersion(reportVersion, out version, out subversion);
            // Protocols up to E3 carry only the integer part, so a 13.2 report reads back as
            // version 13 from such a header.
            if (protocolVersion <= LORVORIXProtocolVersion.E3)
            {
                messageItems.Add(Converter.ConvertNumberToBits(version, ENCODING_REPORT_VERSION_V1_BITS));
            }
            else
            {                
                // Newer protocols send version and subversion separately, and ReadHeader joins
                // them again with GetVersionFloat. For example, 13.2 travels as 13 in 5 bits, then
                // 2 in 2 bits.
                messageItems.Add(Converter.ConvertNumberToBits(version, ENCODING_REPORT_VERSION_V2_BITS));
                messageItems.Add(Converter.ConvertNumberToBits(subversion, ENCODING_REPORT_SUB_VERSION_BITS));
            }

            // The enum value goes out as its number. CreateReportInstance later turns the name of
            // the value read back into a class name.
            messageItems.Add(Converter.ConvertNumberToBits((int)report.Type, ENCODING_REPORT_TYPE_BITS));
            // Destinations go before the version-gated fields, so they are present in headers of
            // every version.
            WriteDestinationEntities(messageItems, report.ReportDestinationEntities);

            // Versions below 14 carry no creation time or operation ID, and ReadHeader then leaves
            // them at DateTime.MinValue and 0.
            if (reportVersion >= 14f)
            {
                // Compare the ID against the 8-bit limit first, so small IDs take the short form
                // and only larger ones pay for 14 bits.
                messageItems.Add(Converter.ConvertDateTimeToBits(report.CreationDateTimeUTC));

                //Se o valor não couber em 8 bits passa a utilizar 14 bits
                if (report.OperationGUIID < Converter.MaxValue(ENCODING_OPERATION_GUIID_V1_BITS))
                {
                    // A false flag tells ReadHeader to read 8 bits.
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                    messageItems.Add(Converter.ConvertNumberToBits(report.OperationGUIID, ENCODING_OPERATION_GUIID_V1_BITS));
                }
                else if (report.OperationGUIID < Converter.MaxValue(ENCODING_OPERATION_GUIID_V2_BITS))
                {
                    // A true flag tells ReadHeader to read 14 bits.
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(report.OperationGUIID, ENCODING_OPERATION_GUIID_V2_BITS));
                }
                else
                {
                    //Valor inválido. Não enviar valor maior do que Converter.MaxValue(ENCODING_OPERATION_GUIID_V2_BITS)
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                    // IDs too large for either width still produce a well-formed header, which
                    // reads back as operation ID 0.
                    messageItems.Add(Converter.ConvertNumberToBits(0, ENCODING_OPERATION_GUIID_V1_BITS));
                }
            }

            if (reportVersion >= 15f)
            {
                // Each attachment is written as a true bit, its byte length and then its bytes.
                // The loop is followed by one false bit, so a null or empty list costs a single
                // bit.
                if (report.Attachments != null && report.Attachments.Count > 0)
                {
                    foreach (var attachment in report.Attachments)
                    {
                        messageItems.Add(Converter.ConvertBooleanToBits(true));
                        // The length is in bytes; ReadHeader multiplies it by 8 when it checks the
                        // length against the bits that remain.
                        messageItems.Add(Converter.ConvertNumberToBits(attachment.Length, _ENCODING_ATTACHMENTS_SIZE));
                        // The BitArray(byte[]) constructor takes bit 0 of each byte first; the
                        // reader rebuilds the bytes with Converter.RetrieveByteArray.
                        messageItems.Add(new BitArray(attachment));
                    }
                }

                // Terminator of the attachment list, written even when there are no attachments.
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }
        }

        protected static BitArray MergeMessageItems(List<BitArray> messageItems)
        {
            return Converter.ConstructAllMessageBitArray(messageItems);
        }

        /// <summary>
        /// True only when the area has an economic zone whose ID equals 47. A null area counts as
        /// false. Every Svalbard helper below builds on this test.
        /// </summary>
        protected static bool IsSvalbardRelevantArea(RelevantArea relevantArea)
        {
            if (relevantArea == null)
                return false;

            // Both conditions are needed: an area without an economic zone may still hold a
            // leftover EconomicalZoneID.
            return (
                relevantArea.HasEconomicalZone &&
                relevantArea.EconomicalZoneID == 47
                );
        }

        /// <summary>
        /// True when any area in the list passes IsSvalbardRelevantArea. A null list, an empty list
        /// or null entries give false.
        /// </summary>
        protected static bool ContainsSvalbardRelevantArea(List<RelevantArea> relevantAreas)
        {
            if (relevantAreas == null)
                return false;

            foreach (var relevantArea in relevantAreas)
            {
                if (IsSvalbardRelevantArea(relevantArea))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Writes one false bit for a null or empty authorization. Otherwise it writes a true bit
        /// and then the string with its length embedded. ReadSvalbardAuthorization reads both cases
        /// back, an absent value as "".
        /// </summary>
        protected static void WriteSvalbardAuthorization(List<BitArray> messageItems, string svalbardAuthorization)
        {
            if (string.IsNullOrEmpty(svalbardAuthorization))
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
                return;
            }

            messageItems.Add(Converter.ConvertBooleanToBits(true));
            // The two trailing false arguments go to Converter unchanged; the reader's single
            // false argument must agree with them.
            messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(svalbardAuthorization, ENCODING_SVALBARD_AUTORIZATION_STRING_LENGTH, false, false));
        }

        /// <summary>
        /// Writes nothing at all when the area fails the Svalbard test. The reader must call
        /// ReadSvalbardAuthorization with the same area, already decoded, at the same point in the
        /// stream, or every later field shifts.
        /// </summary>
        protected static void CheckIfIsToWriteSvalbardAuthorization(List<BitArray> messageItems, RelevantArea relevantArea, string svalbardAuthorization)
        {
            if (IsSvalbardRelevantArea(relevantArea))
                WriteSvalbardAuthorization(messageItems, svalbardAuthorization);
        }

        /// <summary>
        /// List form of the check. The authorization is written once when any area in the list
        /// qualifies, and the reader must test the same list.
        /// </summary>
        protected static void CheckIfIsToWriteSvalbardAuthorization(List<BitArray> messageItems, List<RelevantArea> relevantAreas, string svalbardAuthorization)
        {
            if (ContainsSvalbardRelevantArea(relevantAreas))
                WriteSvalbardAuthorization(messageItems, svalbardAuthorization);
        }

        /// <summary>
        /// Writes four presence flags, then the ID of each area kind that is present.
        /// ReadRelevantArea mirrors it and always returns a new object, never null.
        /// </summary>
        protected static void WriteRelevantArea(List<BitArray> messageItems, RelevantArea relevantArea, float reportVersion)
        {
            // Substitutes a fresh RelevantArea so the four flag bits are always written. The
            // reader therefore gets an object with that default's flags back, not null.
            if (relevantArea == null)
                relevantArea = new RelevantArea();

            // Flag order is FRO, effort zone, statistical rectangle, economic zone, and the IDs
            // that follow use the same order.
            messageItems.Add(new BitArray(new bool[] { relevantArea.HasFRO, relevantArea.HasEffortZone, relevantArea.HasStatisticalRectangle, relevantArea.HasEconomicalZone }));

            if (relevantArea.HasFRO)
                messageItems.Add(Converter.ConvertNumberToBits(relevantArea.FROID, ENCODING_FRO_AREA_ID_BITS));

            if (relevantArea.HasEffortZone)
                messageItems.Add(Converter.ConvertNumberToBits(relevantArea.EffortZoneID, ENCODING_EFFORT_ZONE_AREA_ID_BITS));

            if (relevantArea.HasStatisticalRectangle)
                messageItems.Add(Converter.ConvertNumberToBits(relevantArea.StatisticalRectangleID, ENCODING_STAT_RECT_AREA_ID_BITS));

            // The economic zone width depends on the version: 9 bits for 13.3 up to below 14,
            // otherwise 6 bits. ReadRelevantArea repeats the same ternary.
            if (relevantArea.HasEconomicalZone)
                messageItems.Add(Converter.ConvertNumberToBits(relevantArea.EconomicalZoneID, reportVersion >= 13.3f && reportVersion < 14 ? ENCODING_ECONOMIC_ZONE_AREA_ID_V2_BITS : ENCODING_ECONOMIC_ZONE_AREA_ID_BITS));
        }

        /// <summary>
        /// Writes latitude, longitude and, if asked, one bit saying the user changed the position.
        /// ReadLatLong must be given the same flag choice.
        /// </summary>
        protected static void WriteLatLong(List<BitArray> messageItems, LatLong latLong, bool includeSatLatLongFlag = true)
        {
            messageItems.Add(Converter.ConvertLatitudeToBits(latLong.LatitudeDegrees));
            messageItems.Add(Converter.ConvertLongitudeToBits(latLong.LongitudeDegrees));
            // Defaults to true here, while WriteLatLongTime defaults its own flag to false, so the
            // two entry points differ in what they write when no flag is given.
            if (includeSatLatLongFlag)
                messageItems.Add(Converter.ConvertBooleanToBits(latLong.LatLonChangedByUser));
        }

        /// <summary>
        /// Writes the UTC time first, then the position. The change flag is included only when
        /// triggeringLatLong is true, and WriteFishingGearOperations passes true only for versions
        /// above 12.
        /// </summary>
        protected static void WriteLatLongTime(List<BitArray> messageItems, LatLongTime latLongTime, bool triggeringLatLong = false)
        {
            messageItems.Add(Converter.ConvertDateTimeToBits(latLongTime.TimeUTC));
            WriteLatLong(messageItems, latLongTime.LatLong, triggeringLatLong);
        }

        /// <summary>
        /// Writes a count, then each gear. A list longer than the count field can hold throws
        /// before anything is appended, so messageItems is left unchanged. A null list fails on
        /// Count.
        /// </summary>
        protected static void WriteFishingGearProperties(List<BitArray> messageItems, List<FishingGear> fishingGears, float reportVersion)
        {
            if (fishingGears.Count > Converter.MaxValue(ENCODING_FISHING_GEAR_COUNT_BITS))
                throw new Exception("O número de artes de pesca não pode ser superior a " + Converter.MaxValue(ENCODING_FISHING_GEAR_COUNT_BITS).ToString());

            // The count comes first, so ReadFishingGearProperties knows how many gears to read
            // without a terminator bit.
            messageItems.Add(Converter.ConvertNumberToBits(fishingGears.Count, ENCODING_FISHING_GEAR_COUNT_BITS));
            foreach (FishingGear fishingGear in fishingGears)
                WriteFishingGearProperties(messageItems, fishingGear, reportVersion);
        }

        /// <summary>
        /// Writes one gear as its type ID, then a version-specific block, then the gillnet section.
        /// Presence flags appear by version: none in version 1, hooks from 2, net height from 3,
        /// trawl type from 4. fishingGear and its Type must be non-null.
        /// </summary>
        protected static void WriteFishingGearProperties(List<BitArray> messageItems, FishingGear fishingGear, float reportVersion)
        {
            // The gear type ID has one width in every version and comes before all version
            // branches.
            messageItems.Add(Converter.ConvertNumberToBits(fishingGear.Type.ID, ENCODING_FISHING_GEAR_TYPE_BITS));

            // Version 1 writes all five values at fixed widths with no presence flags, so zeros
            // travel as zero fields.
            if (reportVersion == 1)
            {
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V1));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1));
            }
            else if (reportVersion == 2)
            {
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));
                // A zero or negative hook count is sent as a single false bit, and the reader then
                // leaves AverageNumberOfHooks at its default.
                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V2));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));

                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1));
            }
            else if (reportVersion == 3)
            {
                // Versão 3
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));

                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2));

                if (fishingGear.AverageNetHeightMeters > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
            }
            else if (reportVersion == 4)
            {               
                // Versão 4
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));

                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));

                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2));

                if (fishingGear.AverageNetHeightMeters > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));

                // A null trawl type or ID 0 sends only a false bit, and ReadFishingGearProperties
                // then leaves TrawlType null for version 4 onward.
                if (fishingGear.TrawlType != null && fishingGear.TrawlType.ID > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.TrawlType.ID, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
            }
            else if (reportVersion > 4 && reportVersion < 11)
            {
                // Versão 5 a 10						
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1));

                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));

                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2));

                if (fishingGear.AverageNetHeightMeters > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));

                if (fishingGear.TrawlType != null && fishingGear.TrawlType.ID > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.TrawlType.ID, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                // Versão 11 em diante
                if (reportVersion > 13 && reportVersion < 14)
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V3));
                else
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.MeshSizeMillimetres, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2));

                // Capacity drops from 5 to 4 bits from version 11 onward.
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.Capacity, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V2));

                // From version 5 onward the hook count uses 15 bits behind its presence flag.
                if (fishingGear.AverageNumberOfHooks > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNumberOfHooks, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));

                // Only 13.3 widens net length to 10 bits, which matches the 9-bit economic zone
                // test used for the same versions.
                if (reportVersion >= 13.3f && reportVersion < 14)
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V3));
                else
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetLengthMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2));

                // From version 11 onward net height uses the V3 width behind its presence flag.
                if (fishingGear.AverageNetHeightMeters > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.AverageNetHeightMeters, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V3));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));

                // The trawl type keeps its 2-bit width and presence flag in every version from 4.
                if (fishingGear.TrawlType != null && fishingGear.TrawlType.ID > 0)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.TrawlType.ID, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS));
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

            // A one-bit BitArray carrying IsGillnet, written in every version; the gillnet fields
            // follow only when it is true.
            messageItems.Add(new BitArray(1, fishingGear.IsGillnet));
            if (fishingGear.IsGillnet)
            {
                // Net and fleet counts are written for gillnets in every version.
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.NumberOfNets, ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS));
                messageItems.Add(Converter.ConvertNumberToBits(fishingGear.NumberOfFleets, ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS));

                // Versions 1 to 4 stop after nets and fleets. Quantity and total length start at
                // version 5, and their widths change at version 11.
                if (reportVersion >= 5 && reportVersion < 11)
                {
                    // Versão 5 a 10
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.QuantityOfGear, _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V1));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.TotalLengthOfGear, _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V1));
                }
                else if (reportVersion >= 11)
                {
                    // Versão 11 em diante
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.QuantityOfGear, _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V2));
                    messageItems.Add(Converter.ConvertNumberToBits(fishingGear.TotalLengthOfGear, _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V2));
                }
            }
        }
                
        /// <summary>
        /// Writes the shot gear, shot time and position, retrieval time and position, retrieval
        /// depth, and for 13.2 and 13.3 also shot depth. gearShotOperation must be non-null.
        /// ReadFishingGearOperations reads the same sequence, so any change must be made on both
        /// sides.
        /// </summary>
        protected static void WriteFishingGearOperations(List<BitArray> messageItems, FishingGearOperation gearShotOperation, FishingGearOperation gearRetrievedOperation, float reportVersion)
        {
            // From version 14 the gear itself is optional behind a flag; before that it is always
            // written.
            if (reportVersion >= 14)
            {
                // A missing gear or a gear without a type sends only a false bit, and the reader
                // then sets the shot gear's Type to null.
                if (gearShotOperation.FishingGear == null  || gearShotOperation.FishingGear.Type == null)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                }
                else
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    WriteFishingGearProperties(messageItems, gearShotOperation.FishingGear, reportVersion);
                }
            }
            else
            {
                // Before version 14 the shot gear is written without a flag, so it must be
                // non-null.
                WriteFishingGearProperties(messageItems, gearShotOperation.FishingGear, reportVersion);
            }
            
            // The position-changed bit exists only for versions above 12, for both the shot and
            // the retrieved positions.
            bool addLatLongChangedFlag = reportVersion > 12;

            // The shot time and position are written without a presence flag in every version.
            WriteLatLongTime(messageItems, gearShotOperation.LatLongTime, addLatLongChangedFlag);

            //Se não for o versão acima dando suporte a mais de um lance de pesca
            if (reportVersion <= 3)
            {
                // Versions up to 3 always carry the retrieval position, so gearRetrievedOperation
                // must be non-null there.
                WriteLatLongTime(messageItems, gearRetrievedOperation.LatLongTime, addLatLongChangedFlag);
            }
            else
            {
                // From version 4 the retrieval is optional behind a presence flag, and a null
                // operation costs one bit.
                if (gearRetrievedOperation != null)
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    WriteLatLongTime(messageItems, gearRetrievedOperation.LatLongTime, addLatLongChangedFlag);
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
            }

            // The retrieval depth field is always written, 0 when there is no retrieval, so the
            // reader can consume it without knowing whether a retrieval was present.
            int fishingDepth = 0;
            // Only a present retrieval supplies a depth; otherwise the 0 set just above is
            // written.
            if (gearRetrievedOperation != null)
            {
                fishingDepth = gearRetrievedOperation.FishingDepthMeters;
            }

            // Width and gain change at version 11, and ReadFishingGearOperations applies the same
            // split.
            if (reportVersion < 11)
            {
                // até versão 10 max 256 com gain de 10
                messageItems.Add(Converter.ConvertNumberToBits(fishingDepth, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V1, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V1));
            }
            else
            {                
                //Versão 11 
                messageItems.Add(Converter.ConvertNumberToBits(fishingDepth, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2));
            }

            //Versão 13.2(provisória)
            if (reportVersion > 13.1f && reportVersion < 14f)
            {
                // Shot depth is reset to 0 before it is looked up, so a null shot operation sends
                // 0 rather than the retrieval depth.
                fishingDepth = 0;
                // This guard still lets the field be written when there is no shot operation,
                // which keeps the bit count fixed.
                if (gearShotOperation != null)
                {
                    // The shot depth is written after the retrieval depth, and the reader assigns
                    // them in that order.
                    fishingDepth = gearShotOperation.FishingDepthMeters;
                }

                //Versão 11 
                messageItems.Add(Converter.ConvertNumberToBits(fishingDepth, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2));
            }
        }

        /// <summary>
        /// Encodes a weight in kg by version. Below 12: a gain flag and 14 bits. Version 12: 18
        /// bits without a flag. Otherwise: a flag choosing a 7-bit small value or a
        /// version-specific large width. ReadFishWeight decodes each branch.
        /// </summary>
        protected static void WriteFishWeight(List<BitArray> messageItems, int fishWeight, float reportVersion)
        {
            // Below version 12 the flag means a gain was applied. From version 13 the flag chooses
            // between the small and the large width.
            if (reportVersion < 12)
            {
                // For example, a 20000 kg weight at version 9 that passes this test is sent as
                // 20000 / 64 = 312 and read back as 312 * 64 = 19968.
                if (fishWeight > Converter.MaxValue(ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1))
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));

                    // The gain depends on the version: 64 below 10, 128 for versions 10 and 11.
                    // ReadFishWeight uses the same split.
                    if (reportVersion < 10)
                        fishWeight = fishWeight / ENCODING_SPECIES_WEIGHT_GAIN_V2;
                    else
                        fishWeight = fishWeight / ENCODING_SPECIES_WEIGHT_GAIN_V3;
                }
                else
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                
                // Both the gained and the plain values go into the same 14-bit field; only the
                // flag written above tells them apart.
                messageItems.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1));
            }
            else if (reportVersion == 12)
            {
                // Versão 12
                messageItems.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3));
            }
            else
            {
                // Versão 13 á 13.1
                if (fishWeight > Converter.MaxValue(ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS_V1))
                {
                    // A true flag marks a large weight; ReadFishWeight reads the wide field when
                    // it sees this bit.
                    messageItems.Add(Converter.ConvertBooleanToBits(true));

                    // 13.0 uses 20 bits, 13.1 to 13.3 use 21 bits, and 14 onward uses 18 bits.
                    if (reportVersion == 13)
                        messageItems.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V4));
                    //Versão 13.2(provisória)
                    else if (reportVersion > 13f && reportVersion < 14f)
                        messageItems.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V5));
                    //Demais versões Depois da 13
                    else
                        messageItems.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3));
                }
                else
                {
                    // Weights up to the 7-bit limit take the short form.
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                    messageItems.Add(Converter.ConvertNumberToBits(fishWeight, ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS_V1));
                }
            }
        }

        /// <summary>
        /// Writes a false bit for zero or negative counts, so a negative count reads back as 0.
        /// Otherwise it writes a true bit and the count, with a size flag for 13.2 and 13.3.
        /// ReadFishNumber is its mirror.
        /// </summary>
        private static void WriteFishNumber(List<BitArray> messageItems, int fishNumber, float reportVersion)
        {
            // Absence is signalled for any count of 0 or below, so the reader cannot tell 0 from a
            // missing value.
            if (fishNumber <= 0)
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
                return;
            }

            // This presence bit precedes every non-zero count, in every version.
            messageItems.Add(Converter.ConvertBooleanToBits(true));

            // Only 13.2 and 13.3 add the second flag that picks 13 or 8 bits; other versions use a
            // fixed 10 bits.
            if (reportVersion >= 13.2f && reportVersion < 14)
            {
                // Counts above the 8-bit limit need the 13-bit field and a true flag.
                if (fishNumber > Converter.MaxValue(ENCODING_SPECIES_NUMBER_OF_FISH_SMALL_VALUES_BITS_V1))
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(fishNumber, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V3));
                }
                else
                {
                    // Small counts go in 8 bits after a false flag.
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                    messageItems.Add(Converter.ConvertNumberToBits(fishNumber, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1));
                }
            }
            else
                messageItems.Add(Converter.ConvertNumberToBits(fishNumber, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2));
        }

        /// <summary>
        /// Writes the average weight per packing unit at a width chosen by version. Only 13.2 and
        /// 13.3 add a size flag. ReadAvgWeightPerPackingUnitKg uses the same branches.
        /// </summary>
        private static void WriteAvgWeightPerPackingUnitKg(List<BitArray> messageItems, int avgWeightPerPackingUnitKg, float reportVersion)
        {
            // Versions 1 and 2 use 6 bits and versions 3 and 4 use 7 bits, with no flag.
            if (reportVersion == 1 || reportVersion == 2)
                messageItems.Add(Converter.ConvertNumberToBits(avgWeightPerPackingUnitKg, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V1));
            else if (reportVersion == 3 || reportVersion == 4)
                messageItems.Add(Converter.ConvertNumberToBits(avgWeightPerPackingUnitKg, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V2));
            else if (reportVersion >= 13.2f && reportVersion < 14)
            {
                // Averages above the 8-bit small limit need the 13-bit field behind a true flag.
                if (avgWeightPerPackingUnitKg > Converter.MaxValue(ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_SMALL_VALUES_BITS_V1))
                {
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertNumberToBits(avgWeightPerPackingUnitKg, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V4));
                }
                else
                {
                    // Small averages take a false flag and 8 bits.
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                    messageItems.Add(Converter.ConvertNumberToBits(avgWeightPerPackingUnitKg, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_SMALL_VALUES_BITS_V1));
                }
            }
            else
                messageItems.Add(Converter.ConvertNumberToBits(avgWeightPerPackingUnitKg, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V3));
        }

        /// <summary>
        /// The form the newer serializers call: species without area, processing, nets or gear.
        /// From version 8 the catch weight always goes beside the landed pair, which is what
        /// includeWeightOfFishAsQuantity asks for; the model holds no catch date, so
        /// includeCatchDate adds no bits. ReadSpecies has the same form.
        /// </summary>
        protected static void WriteSpecies(List<BitArray> messageItems, List<Specie> species, float reportVersion, bool includeLandedOrTranshipedQuantities = false, bool includeCatchDate = false, bool includeWeightOfFishAsQuantity = false)
        {
            WriteSpecies(messageItems, species, false, false, false, false, includeLandedOrTranshipedQuantities, reportVersion);
        }

        /// <summary>
        /// Same as the full form with discard and retained-for-report data turned off; ReadSpecies
        /// has a matching overload.
        /// </summary>
        protected static void WriteSpecies(List<BitArray> messageItems, List<Specie> species, bool writeAreaID, bool writeFishProcessing, bool writeQuantitiesInNets, bool writeGearType, bool writeLandedOrTranshipedWeight, float reportVersion)
        {
            WriteSpecies(messageItems, species, writeAreaID, writeFishProcessing, writeQuantitiesInNets, writeGearType, writeLandedOrTranshipedWeight, false, false, reportVersion);
        }


        /// <summary>
        /// Writes each species as a true bit, its ID and a version-specific block of quantities,
        /// then three optional blocks (area, gear type, processing), each behind its own bit. A
        /// closing false bit ends the list. ReadSpecies reads until that false bit.
        /// </summary>
        protected static void WriteSpecies(List<BitArray> messageItems, List<Specie> species, bool writeAreaID, bool writeFishProcessing, bool writeQuantitiesInNets, bool writeGearType, bool writeLandedOrTranshipedWeight, bool writeDiscarded, bool writeRetainedForReport, float reportVersion)
        {
            // A null list writes only the closing false bit, and ReadSpecies then adds nothing.
            if (species != null)
            {
                foreach (Specie specie in species)
                {
                    // The continuation bit before each species is what ReadSpecies loops on; there
                    // is no count field.
                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                    // FAOSpecie must be non-null; its ID uses 14 bits in every version.
                    messageItems.Add(Converter.ConvertNumberToBits(specie.FAOSpecie.ID, ENCODING_SPECIES_ID_BITS));

                    // Versions 1 and 2 use fixed widths with no flags and send either the landed
                    // or the catch weight, never both.
                    if (reportVersion == 1 || reportVersion == 2)
                    {
                        // In these versions the writeLandedOrTranshipedWeight flag swaps which
                        // weight fills the single weight field.
                        if (writeLandedOrTranshipedWeight)
                            messageItems.Add(Converter.ConvertNumberToBits(specie.LandedOrTranshipedWeightKg, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2));
                        else
                            messageItems.Add(Converter.ConvertNumberToBits(specie.WeightOfFishKg, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2));

                        // In versions 1 and 2 the fish count is always 8 bits, with no presence
                        // flag.
                        messageItems.Add(Converter.ConvertNumberToBits(specie.NumberOfFish, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1));

                        // Net quantities in versions 1 and 2 are a plain count and weight, each at
                        // a fixed width.
                        if (writeQuantitiesInNets)
                        {
                            messageItems.Add(Converter.ConvertNumberToBits(specie.NumberHeldInNets, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1));
                            messageItems.Add(Converter.ConvertNumberToBits(specie.WeightHeldInNetsKg, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2));
                        }
                    }
                    else
                    {
                        // Versions 3 to 7 still send one weight chosen by the flag, but through
                        // WriteFishWeight and WriteFishNumber.
                        if (reportVersion < 8)
                        {
                            if (writeLandedOrTranshipedWeight)
                                WriteFishWeight(messageItems, specie.LandedOrTranshipedWeightKg, reportVersion);
                            else
                                WriteFishWeight(messageItems, specie.WeightOfFishKg, reportVersion);

                            WriteFishNumber(messageItems, specie.NumberOfFish, reportVersion);
                        }
                        else
                        {
                            // From version 8 the catch weight and count are always sent. The
                            // landed pair is added after them when asked, so one species can carry
                            // both.
                            WriteFishWeight(messageItems, specie.WeightOfFishKg, reportVersion);
                            WriteFishNumber(messageItems, specie.NumberOfFish, reportVersion);

                            // The landed pair is written only when asked, and the reader must be
                            // given the same flag.
                            if (writeLandedOrTranshipedWeight)
                            {
                                WriteFishWeight(messageItems, specie.LandedOrTranshipedWeightKg, reportVersion);
                                WriteFishNumber(messageItems, specie.LandedOrTranshipedNumberOfFish, reportVersion);
                            }
                        }


                        if (writeQuantitiesInNets)
                        {
                            // The count held in nets uses WriteFishNumber's own presence bit.
                            WriteFishNumber(messageItems, specie.NumberHeldInNets, reportVersion);

                            // The weight in nets gets an extra presence bit on top of
                            // WriteFishWeight, because WriteFishWeight itself always writes a
                            // value.
                            if (specie.WeightHeldInNetsKg > 0)
                            {
                                // This true bit tells the reader a weight held in nets follows;
                                // without it the reader leaves WeightHeldInNetsKg unset.
                                messageItems.Add(Converter.ConvertBooleanToBits(true));
                                WriteFishWeight(messageItems, specie.WeightHeldInNetsKg, reportVersion);
                            }
                            else
                                messageItems.Add(Converter.ConvertBooleanToBits(false));
                        }
                        
                        
                        //Versão 13.2(provisória)
                        if (reportVersion > 13.2f && reportVersion < 14)
                        {
                            // The extra fields below exist only for 13.3, because 13.2 fails the
                            // strict comparison. The below-minimum-size bit is always written in
                            // that version.
                            messageItems.Add(Converter.ConvertBooleanToBits(specie.IsBelowMinSize));

                            // Discard data follows only when asked; the reader must be given the
                            // same flag.
                            if (writeDiscarded)
                            {
                                // A positive discarded weight sends weight, count, the alive bit
                                // and a reason ID. DiscardReason must then be non-null.
                                if (specie.DiscardedWeightKg > 0)
                                {
                                    messageItems.Add(Converter.ConvertBooleanToBits(true));

                                    // The discarded weight and count use the same encoders as the
                                    // catch, so their widths follow the same version rules.
                                    WriteFishWeight(messageItems, specie.DiscardedWeightKg, reportVersion);
                                    WriteFishNumber(messageItems, specie.DiscardedNumberOfFish, reportVersion);

                                    messageItems.Add(Converter.ConvertBooleanToBits(specie.WasDiscardedAlive));

                                    // The discard reason takes 3 bits, after the alive bit.
                                    messageItems.Add(Converter.ConvertNumberToBits(specie.DiscardReason.ID, ENCODING_DISCARD_REASON_BITS));
                                }
                                else
                                {
                                    // No discard is a single false bit.
                                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                                }
                            }
                            // The retained weight follows only when asked, and only with a
                            // positive value.
                            if (writeRetainedForReport)
                            {
                                // A zero or negative retained weight writes only a false bit.
                                if(specie.RetainedForReportWeightKg > 0)
                                {
                                    messageItems.Add(Converter.ConvertBooleanToBits(true));
                                    WriteFishWeight(messageItems, specie.RetainedForReportWeightKg, reportVersion);
                                }
                                else
                                {
                                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                                }
                            }
                        }
                    }

                    // The area bit is written in every version. With writeAreaID off, or with no
                    // area, it is false. ReadSpecies decides from this bit alone.
                    if (writeAreaID && specie.RelevantArea != null)
                    {
                        // The species area uses the same layout as every other relevant area,
                        // including the version-dependent economic zone width.
                        messageItems.Add(Converter.ConvertBooleanToBits(true));
                        WriteRelevantArea(messageItems, specie.RelevantArea, reportVersion);
                    }
                    else
                        messageItems.Add(Converter.ConvertBooleanToBits(false));

                    // The gear type is optional in the same way: one bit, then the 7-bit ID when
                    // present.
                    if (writeGearType && specie.FAOGearType != null)
                    {
                        messageItems.Add(Converter.ConvertBooleanToBits(true));

                        // The species gear type shares the width of the fishing gear type ID.
                        messageItems.Add(Converter.ConvertNumberToBits(specie.FAOGearType.ID, ENCODING_FISHING_GEAR_TYPE_BITS));
                    }
                    else
                        messageItems.Add(Converter.ConvertBooleanToBits(false));

                    // Processing requires non-null freshness, preservation and presentation types,
                    // because their IDs are written without presence flags.
                    if (writeFishProcessing && specie.FishProcessing != null)
                    {
                        messageItems.Add(Converter.ConvertBooleanToBits(true));

                        // The three IDs are written in a fixed order: freshness, preservation
                        // state, presentation.
                        messageItems.Add(Converter.ConvertNumberToBits(specie.FishProcessing.FishFreshnessType.ID, ENCODING_PROCESSING_FISH_FRESHNESS_CATEGORY_BITS));
                        messageItems.Add(Converter.ConvertNumberToBits(specie.FishProcessing.FishStateOfPreservationType.ID, ENCODING_PROCESSING_STATE_OF_PRESERVATION_BITS));
                        messageItems.Add(Converter.ConvertNumberToBits(specie.FishProcessing.FishPresentationType.ID, ENCODING_PROCESSING_PRESENTATION_OF_FISH_BITS));

                        // The packaging block is optional; when present it also carries the
                        // packing unit count at a version-dependent width.
                        if (specie.FishProcessing.FishPackagingType != null)
                        {
                            messageItems.Add(Converter.ConvertBooleanToBits(true));
                            messageItems.Add(Converter.ConvertNumberToBits(specie.FishProcessing.FishPackagingType.ID, ENCODING_PROCESSING_FISH_PACKAGING_BITS));

                            // Packing unit widths: 8 bits for versions 1 and 2, 9 for 3 to 10, 15
                            // for versions above 13 and below 14, 13 otherwise.
                            if (reportVersion == 1 || reportVersion == 2)
                                messageItems.Add(Converter.ConvertNumberToBits(specie.NumberOfPackingUnits, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V1));
                            else if (reportVersion > 2 && reportVersion < 11)
                                messageItems.Add(Converter.ConvertNumberToBits(specie.NumberOfPackingUnits, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V2));
                            else if (reportVersion > 13f && reportVersion < 14)
                                messageItems.Add(Converter.ConvertNumberToBits(specie.NumberOfPackingUnits, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V4));
                            else
                                messageItems.Add(Converter.ConvertNumberToBits(specie.NumberOfPackingUnits, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V3));
                        }
                        else
                            messageItems.Add(Converter.ConvertBooleanToBits(false));

                        // The average weight is written whether or not packaging is present, and
                        // the reader reads it in both cases.
                        WriteAvgWeightPerPackingUnitKg(messageItems, specie.FishProcessing.AvgWeightPerPackingUnitKg, reportVersion);

                        // The conversion factor is written last in the processing block, as a
                        // float field.
                        messageItems.Add(Converter.ConvertFloatToBits(specie.WeigthConversionFactor, ENCODING_PROCESSING_WEIGHT_CONVERSION_FACTOR_BITS, ENCODING_PROCESSING_WEIGHT_CONVERSION_DECIMAL_PLACES));
                    }
                    else
                        messageItems.Add(Converter.ConvertBooleanToBits(false));
                }
            }

            // This closing false bit ends the species list, and ReadSpecies stops on it.
            messageItems.Add(Converter.ConvertBooleanToBits(false));
        }

        /// <summary>
        /// Writes the call sign and the country ID. For any country ID other than 184 it then
        /// writes the optional CFR, external ID, vessel name and master name. PartnerVesselCountry
        /// must be non-null. ReadPairFishingPartner applies the same test to the ID it reads.
        /// </summary>
        public static void WritePairFishingPartner(List<BitArray> messageItems, PairFishingPartner pfp)
        {
            // The call sign is always written, with its length embedded in 3 bits.
            messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselIRCS, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false, false));

            // The country always uses the 8-bit V2 width here, whatever the report version.
            messageItems.Add(Converter.ConvertNumberToBits(pfp.PartnerVesselCountry.ID, ENCODING_COUNTRY_ID_BITS_V2));

            // With country ID 184 the partner is only the call sign and the country.
            if (pfp.PartnerVesselCountry.ID != 184)
            {
                // The CFR is the only optional string and has its own presence bit. The other
                // strings are written directly, so their embedded length handles empty values.
                if (string.IsNullOrEmpty(pfp.PartnerVesselCFR))
                    messageItems.Add(Converter.ConvertBooleanToBits(false));
                else
                {   messageItems.Add(Converter.ConvertBooleanToBits(true));
                    messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselCFR, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS, false, false));
                }

                // External ID, vessel name and master name follow in a fixed order that the reader
                // repeats.
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselExternalID, ENCODING_EXTERNAL_ID_STRING_LENGTH_BITS, false, false));
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselName, ENCODING_VESSEL_NAME_STRING_LENGTH_BITS, false, false));
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(pfp.PartnerVesselMasterName, ENCODING_MASTER_NAME_MAXCHARS_BITS, false, false));
            }
        }

        /// <summary>
        /// Writes a partner count, then each partner. A null list is sent as count 0.
        /// </summary>
        public static void WritePairFishingPartnerList(List<BitArray> messageItems, List<PairFishingPartner> pfpList)
        {
            // Starting at 0 lets a null list produce a valid zero count.
            int listCount = 0;

            if (pfpList != null)
                listCount = pfpList.Count;

            // The count width is the truncated base-2 log of the list length constant.
            // ReadPairFishingPartnerList computes it in exactly the same way, so both sides agree
            // on the width.
            int requiredNumberOfBits = (int)Math.Log(ENCODING_PAIR_FISHING_PARTNERS_LIST_LENGTH, 2);

            // The count is written first, so the reader needs no terminator bit.
            messageItems.Add(Converter.ConvertNumberToBits(listCount, requiredNumberOfBits));
            if (listCount > 0)
            {
                foreach (PairFishingPartner pfp in pfpList)
                    WritePairFishingPartner(messageItems, pfp);
            }
        }

        /// <summary>
        /// Writes loading port, loading time, destination port, vehicle registration, consignee
        /// names and addresses, and an optional document reference. LoadingPlace and
        /// DestinationPlace must be non-null. ReadTransportDeclaration reads the same order.
        /// </summary>
        protected static void WriteTransportDeclaration(List<BitArray> messageItems, TransportData data)
        {
            // Both ports use 15-bit IDs.
            messageItems.Add(Converter.ConvertNumberToBits(data.LoadingPlace.ID, ENCODING_PORT_ID_BITS));
            messageItems.Add(Converter.ConvertDateTimeToBits(data.LoadingDateTime));
            messageItems.Add(Converter.ConvertNumberToBits(data.DestinationPlace.ID, ENCODING_PORT_ID_BITS));
            messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(data.VehicleRegNumber, ENCODING_VEHICLE_REG_NUMBER_STRING_LENGTH_BITS, false, false));
            messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(data.ConsigneesNames, ENCODING_CONSIGNEES_NAMES_STRING_LENGTH_BITS, false, false));
            messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(data.ConsigneesAddresses, ENCODING_CONSIGNEES_ADDRESSES_STRING_LENGTH_BITS, false, false));
            // Only the document reference is optional, behind a presence bit.
            if (string.IsNullOrEmpty(data.TransportDocRefNumber))
            {
                messageItems.Add(Converter.ConvertBooleanToBits(false));
            }
            else
            {
                messageItems.Add(Converter.ConvertBooleanToBits(true));
                messageItems.Add(Converter.ConvertStringWithEmbeddedSizeToBits(data.TransportDocRefNumber, ENCODING_TRANSPORT_DOC_REF_NUMBER_STRING_LENGTH_BITS, false, false));
            }
        }

        /// <summary>
        /// Decodes what WriteFishWeight wrote for the same version. The flag is always read first,
        /// except in version 12, which has no flag.
        /// </summary>
        protected static int ReadFishWeight(BitArray serializedData, ref int curIndex, float reportVersion)
        {
            int fishWeight;

            // Below version 12 the flag is read before the 14-bit value and only says whether to
            // multiply.
            if (reportVersion < 12)
            {
                var hasGain = Converter.RetrieveBoolean(serializedData, ref curIndex);
                fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V1);
                // Example: 312 read with a true flag at version 9 becomes 312 * 64 = 19968.
                if (hasGain)
                {
                    if (reportVersion < 10)
                        fishWeight = fishWeight * ENCODING_SPECIES_WEIGHT_GAIN_V2;
                    else
                        fishWeight = fishWeight * ENCODING_SPECIES_WEIGHT_GAIN_V3;
                }
            }
            else if (reportVersion == 12)
                fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3);
            else
            {
                // A true bit selects the large width, matching the true bit WriteFishWeight sets
                // for weights above the small-value limit.
                bool hasSmallValue = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasSmallValue)
                {
                    // Large width by version: 20 bits for 13.0, 21 for 13.1 to 13.3, 18 from 14.
                    if (reportVersion == 13)
                        fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V4);
                    //Versão 13.2(provisória)
                    else if (reportVersion > 13 && reportVersion < 14)
                        fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V5);
                    else
                        fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V3);
                }
                else
                    fishWeight = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_SMALL_VALUES_BITS_V1);
            }

            return fishWeight;
        }

        /// <summary>
        /// A false first bit returns 0 with nothing more read. Otherwise it reads the count at the
        /// width WriteFishNumber used for this version.
        /// </summary>
        protected static int ReadFishNumber(BitArray serializedData, ref int curIndex, float reportVersion)
        {
            bool hasValue = Converter.RetrieveBoolean(serializedData, ref curIndex);

            if (hasValue)
            {
                // For 13.2 and 13.3 a second bit chooses between 13 and 8 bits.
                if (reportVersion >= 13.2f && reportVersion < 14)
                {
                    if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                        return Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V3);
                    else
                        return Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1);
                }
                else
                    return Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V2);
            }
            else
            {
                // An absent count and a count of 0 read back the same way.
                return 0;
            }
        }

        /// <summary>
        /// Mirror of WriteAvgWeightPerPackingUnitKg: the same version branches and the same size
        /// flag for 13.2 and 13.3.
        /// </summary>
        protected static int ReadAvgWeightPerPackingUnitKg(BitArray serializedData, ref int curIndex, float reportVersion)
        {
            int avgWeightPerPackingUnitKg;
            if (reportVersion == 1 || reportVersion == 2)
                avgWeightPerPackingUnitKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V1);
            else if (reportVersion == 3 || reportVersion == 4)
                avgWeightPerPackingUnitKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V2);
            else if (reportVersion >= 13.2f && reportVersion < 14)
            {
                // A true bit means the average exceeded the small limit when written.
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                    avgWeightPerPackingUnitKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V4);
                else
                    avgWeightPerPackingUnitKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_SMALL_VALUES_BITS_V1);
            }
            else
                avgWeightPerPackingUnitKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS_V3);

            return avgWeightPerPackingUnitKg;
        }

        /// <summary>
        /// Matches the short WriteSpecies form: area, processing, nets and gear reading off, landed
        /// quantities as requested. The last two flags are not passed on.
        /// </summary>
        protected static void ReadSpecies(BitArray serializedData, List<Specie> species, ref int curIndex, float reportVersion, bool includeLandedOrTranshipedQuantities = false, bool includeCatchDate = false, bool includeWeightOfFishAsQuantity = false)
        {
            ReadSpecies(serializedData, species, ref curIndex, false, false, false, false, includeLandedOrTranshipedQuantities, reportVersion);
        }

        protected static void ReadSpecies(BitArray serializedData, List<Specie> species, ref int curIndex, bool readAreaID, bool readFishProcessing, bool readQuantitiesInNets, bool readGearType, bool readLandedOrTranshipedWeight, float reportVersion)
        {
            // Passes false for discard and retained-for-report data, matching the seven-flag
            // WriteSpecies overload.
            ReadSpecies(serializedData, species, ref curIndex, readAreaID, readFishProcessing, readQuantitiesInNets, readGearType, readLandedOrTranshipedWeight, false, false, reportVersion);
        }


        /// <summary>
        /// Appends decoded species to the caller's list until a false continuation bit is read. The
        /// flags must equal those given to WriteSpecies, except that the area, gear type and
        /// processing blocks are decided by their own presence bits.
        /// </summary>
        protected static void ReadSpecies(BitArray serializedData, List<Specie> species, ref int curIndex, bool readAreaID, bool readFishProcessing, bool readQuantitiesInNets, bool readGearType, bool readLandedOrTranshipedWeight, bool readDiscarded, bool readRetainedForReport, float reportVersion)
        {
            // Each true bit announces another species, and the false bit written by WriteSpecies
            // ends the loop.
            while (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                // Each species is added to the list before it is filled, so if decoding fails, a
                // partly read species stays in the caller's list.
                Specie specie = new Specie();
                species.Add(specie);
                specie.FAOSpecie = new FAOSpecie();
                // The FAOSpecie object is created here and holds only its ID.
                specie.FAOSpecie.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_ID_BITS);

                // Versions 1 and 2 read fixed-width fields with no flags, and fill only one of
                // landed or catch weight, as chosen by the flag.
                if (reportVersion == 1 || reportVersion == 2)
                {
                    if (readLandedOrTranshipedWeight)
                        specie.LandedOrTranshipedWeightKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2);
                    else
                        specie.WeightOfFishKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2);

                    specie.NumberOfFish = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1);

                    if (readQuantitiesInNets)
                    {
                        specie.NumberHeldInNets = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_NUMBER_OF_FISH_BITS_V1);
                        specie.WeightHeldInNetsKg = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_SPECIES_WEIGHT_OF_FISH_BITS_V2);
                    }
                }
                else
                {
                    // Versions 3 to 7 read one weight and one count, and the flag decides which
                    // weight property receives the value.
                    if (reportVersion < 8)
                    {
                        if (readLandedOrTranshipedWeight)
                            specie.LandedOrTranshipedWeightKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);
                        else
                            specie.WeightOfFishKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);

                        specie.NumberOfFish = ReadFishNumber(serializedData, ref curIndex, reportVersion);
                    }
                    else
                    {
                        // From version 8 the catch pair always comes first, then the landed pair
                        // if requested.
                        specie.WeightOfFishKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);
                        specie.NumberOfFish = ReadFishNumber(serializedData, ref curIndex, reportVersion);

                        if (readLandedOrTranshipedWeight)
                        {
                            specie.LandedOrTranshipedWeightKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);
                            specie.LandedOrTranshipedNumberOfFish = ReadFishNumber(serializedData, ref curIndex, reportVersion);
                        }
                    }

                    // The nets block is read only if the caller asks, because the writer gives it
                    // no presence bit of its own.
                    if (readQuantitiesInNets)
                    {
                        specie.NumberHeldInNets = ReadFishNumber(serializedData, ref curIndex, reportVersion);

                        // The extra bit matches the one WriteSpecies writes for a positive weight
                        // in nets.
                        if (Converter.RetrieveBoolean(serializedData, ref curIndex)) // Has value
                            specie.WeightHeldInNetsKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);
                    }
                    
                    //Versão 13.2(provisória)
                    if (reportVersion > 13.2f && reportVersion < 14)
                    {
                        // Only 13.3 carries these fields, the same strict test the writer uses.
                        specie.IsBelowMinSize = Converter.RetrieveBoolean(serializedData, ref curIndex);

                        if (readDiscarded)
                        {
                            // The presence bit guards all four discard fields together.
                            if (Converter.RetrieveBoolean(serializedData, ref curIndex)) // Has value
                            {
                                specie.DiscardedWeightKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);
                                specie.DiscardedNumberOfFish = ReadFishNumber(serializedData, ref curIndex, reportVersion);
                                specie.WasDiscardedAlive = Converter.RetrieveBoolean(serializedData, ref curIndex);
                                // A new DiscardReason object is created to hold the 3-bit ID.
                                specie.DiscardReason = new DiscardReason();
                                specie.DiscardReason.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_DISCARD_REASON_BITS);
                            }
                        }

                        if (readRetainedForReport)
                        {
                            if (Converter.RetrieveBoolean(serializedData, ref curIndex)) // Has value
                                specie.RetainedForReportWeightKg = ReadFishWeight(serializedData, ref curIndex, reportVersion);
                        }
                    }
                }

                // Area presence is read from the stream in every version, whatever readAreaID
                // says.
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    specie.RelevantArea = ReadRelevantArea(serializedData, ref curIndex, reportVersion);
                }

                // Gear type presence is likewise read from its own bit.
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    specie.FAOGearType = new FAOGearType();

                    specie.FAOGearType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TYPE_BITS);
                }

                // Processing presence comes from its bit, and the fields inside are read in the
                // writer's order.
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    specie.FishProcessing = new FishProcessing();
                    specie.FishProcessing.FishFreshnessType = new FishFreshnessCategory();
                    specie.FishProcessing.FishFreshnessType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_FISH_FRESHNESS_CATEGORY_BITS);

                    specie.FishProcessing.FishStateOfPreservationType = new FishPreservationState();
                    specie.FishProcessing.FishStateOfPreservationType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_STATE_OF_PRESERVATION_BITS);

                    specie.FishProcessing.FishPresentationType = new FishPresentationType();
                    specie.FishProcessing.FishPresentationType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_PRESENTATION_OF_FISH_BITS);

                    // Packaging is optional; the average weight and the conversion factor below
                    // are read either way.
                    if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                    {
                        specie.FishProcessing.FishPackagingType = new FishPackagingType();
                        specie.FishProcessing.FishPackagingType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_FISH_PACKAGING_BITS);

                        // Same width table as the writer: 8, 9, 15 or 13 bits by version.
                        if (reportVersion == 1 || reportVersion == 2)
                            specie.NumberOfPackingUnits = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V1);
                        else if (reportVersion > 2 && reportVersion < 11)
                            specie.NumberOfPackingUnits = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V2);
                        else if (reportVersion > 13 && reportVersion < 14)
                            specie.NumberOfPackingUnits = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V4);
                        else
                            specie.NumberOfPackingUnits = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PROCESSING_NUMBER_OF_PACKAGING_UNITS_BITS_V3);
                    }

                    specie.FishProcessing.AvgWeightPerPackingUnitKg = ReadAvgWeightPerPackingUnitKg(serializedData, ref curIndex, reportVersion);
                    // RetrieveFloat's result is cast to float before it is stored.
                    specie.WeigthConversionFactor = (float)Converter.RetrieveFloat(serializedData, ref curIndex, ENCODING_PROCESSING_WEIGHT_CONVERSION_FACTOR_BITS, ENCODING_PROCESSING_WEIGHT_CONVERSION_DECIMAL_PLACES);
                }
            }
        }

        /// <summary>
        /// Mirror of WriteLatLong: the flag argument must match the one used when writing, or one
        /// bit is read into the wrong field.
        /// </summary>
        protected static void ReadLatLong(BitArray serializedData, LatLong latLong, ref int curIndex, bool checkSatLatLongFlag = true)
        {
            latLong.LatitudeDegrees = Converter.RetrieveLatitudeFromBits(serializedData, ref curIndex);
            latLong.LongitudeDegrees = Converter.RetrieveLongitudeFromBits(serializedData, ref curIndex);
            // LatLonChangedByUser is left untouched when the flag is not expected.
            if (checkSatLatLongFlag)
                latLong.LatLonChangedByUser = Converter.RetrieveBoolean(serializedData, ref curIndex);
        }

        /// <summary>
        /// Reads the header WriteHeader produced, returning each part through out parameters so
        /// DeserializeReport can build the right report class. Fields that an older version lacks
        /// come back as DateTime.MinValue, 0 and null.
        /// </summary>
        protected static void ReadHeader(BitArray messagedata, LORVORIXProtocolVersion protocolVersion, ref int curIndex, out float reportVersion, out ReportTypeEnum reportType, out List<ReportDestinationEntity> destinationEntities, out DateTime creationDateTime, out int operationGUIID, out List<byte[]> attachments)
        {
            // The protocol version decides the header layout, so the caller must pass the one the
            // sender used.
            if (protocolVersion <= LORVORIXProtocolVersion.E3)
            {                
                // The E3-and-older layout has only an integer version, read into the float without
                // a fraction.
                reportVersion = Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_REPORT_VERSION_V1_BITS);
                // A zero version is not kept as 0: it becomes Converter.MaxValue of the 4-bit
                // width plus one.
                if (reportVersion == 0)
                {
                    reportVersion = Converter.MaxValue(ENCODING_REPORT_VERSION_V1_BITS) + 1;
                }
            }
            else
            {                
                int version = Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_REPORT_VERSION_V2_BITS);
                int subversion = Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_REPORT_SUB_VERSION_BITS);
                // Version and subversion are joined through the current culture's decimal
                // separator, mirroring GetVersionAndSubVersion. For example, 13 and 2 give 13.2.
                reportVersion = GetVersionFloat(version, subversion);                
            }
            // The number is cast without a range check. A value with no named enum member makes
            // CreateReportInstance fail later.
            reportType = (ReportTypeEnum)Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_REPORT_TYPE_BITS);
            // The destination list is read until its false terminator bit.
            destinationEntities = ReadDestinationEntities(messagedata, ref curIndex);

            // Defaults for headers below version 14, which carry neither value.
            creationDateTime = DateTime.MinValue;
            operationGUIID = 0;

            if (reportVersion >= 14f)
            {
                creationDateTime = Converter.RetrieveDateTime(messagedata, ref curIndex);

                // A true flag selects the 14-bit ID, mirroring WriteHeader's choice.
                if (Converter.RetrieveBoolean(messagedata, ref curIndex))
                {
                    operationGUIID = Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_OPERATION_GUIID_V2_BITS);
                }
                else
                {
                    operationGUIID = Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_OPERATION_GUIID_V1_BITS);
                }
            }

            // Stays null unless version 15 or later has at least one attachment, and
            // DeserializeReport sets Attachments only when it is non-null.
            attachments = null;
            // Short-circuit evaluation means no bit is consumed here below version 15.
            if (reportVersion >= 15f && Converter.RetrieveBoolean(messagedata, ref curIndex))
            {
                attachments = new List<byte[]>();
                // A do-while fits the framing: the first true bit has just been read, and each
                // later attachment is announced by another true bit.
                do
                {
                    var attachmentLength = Converter.RetrieveNumber(messagedata, ref curIndex, _ENCODING_ATTACHMENTS_SIZE);
                    // Rejects negative lengths and lengths needing more bits than remain before
                    // any bytes are read. For example, 100 bytes need 800 bits, so 700 remaining
                    // bits throw. The long arithmetic keeps the multiplication from overflowing
                    // int.
                    if (attachmentLength < 0 || (long)attachmentLength * 8 > (long)messagedata.Length - curIndex)
                        throw new ApplicationException("Tamanho de anexo inválido: " + attachmentLength.ToString());
                    // The cursor advances past the attachment bytes.
                    var attachment = Converter.RetrieveByteArray(messagedata, ref curIndex, attachmentLength);
                    attachments.Add(attachment);
                } while (Converter.RetrieveBoolean(messagedata, ref curIndex));
            }
        }

        /// <summary>
        /// Reads four presence flags and then the ID of each area kind present, always returning a
        /// new RelevantArea.
        /// </summary>
        protected static RelevantArea ReadRelevantArea(BitArray serializedData, ref int curIndex, float reportVersion)
        {
            // Unset IDs keep whatever default RelevantArea gives them.
            RelevantArea relevantArea = new RelevantArea();
            relevantArea.HasFRO = Converter.RetrieveBoolean(serializedData, ref curIndex);
            relevantArea.HasEffortZone = Converter.RetrieveBoolean(serializedData, ref curIndex);
            relevantArea.HasStatisticalRectangle = Converter.RetrieveBoolean(serializedData, ref curIndex);
            relevantArea.HasEconomicalZone = Converter.RetrieveBoolean(serializedData, ref curIndex);

            // The IDs are read in flag order: FRO, effort zone, statistical rectangle, economic
            // zone.
            if (relevantArea.HasFRO)
                relevantArea.FROID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FRO_AREA_ID_BITS);

            if (relevantArea.HasEffortZone)
                relevantArea.EffortZoneID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_EFFORT_ZONE_AREA_ID_BITS);

            if (relevantArea.HasStatisticalRectangle)
                relevantArea.StatisticalRectangleID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_STAT_RECT_AREA_ID_BITS);

            // The version-dependent width matches WriteRelevantArea: 9 bits for 13.3 up to below
            // 14, otherwise 6.
            if (relevantArea.HasEconomicalZone)
                relevantArea.EconomicalZoneID = Converter.RetrieveNumber(serializedData, ref curIndex, reportVersion >= 13.3f && reportVersion < 14 ? ENCODING_ECONOMIC_ZONE_AREA_ID_V2_BITS : ENCODING_ECONOMIC_ZONE_AREA_ID_BITS);

            return relevantArea;
        }

        /// <summary>
        /// Reads the time and then the position into the existing LatLongTime; its LatLong must be
        /// non-null.
        /// </summary>
        protected static void ReadLatLongTime(BitArray serializedData, LatLongTime latLongTime, ref int curIndex, bool triggeringLatLong = false)
        {
            latLongTime.TimeUTC = Converter.RetrieveDateTime(serializedData, ref curIndex);
            ReadLatLong(serializedData, latLongTime.LatLong, ref curIndex, triggeringLatLong);
        }

        /// <summary>
        /// Mirror of the single-gear WriteFishingGearProperties. It fills the caller's FishingGear
        /// and always replaces its Type with a new FAOGearType.
        /// </summary>
        protected static void ReadFishingGearProperties(BitArray serializedData, FishingGear fishingGear, float reportVersion, ref int curIndex)
        {
            fishingGear.Type = new FAOGearType();
            fishingGear.Type.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TYPE_BITS);

            // Version 1 reads five fixed-width fields, as the writer sent them with no flags.
            if (reportVersion == 1)
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);
                fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V1);
                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1);
                fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1);

                // Trawl Type
                fishingGear.TrawlType = new GearTrawlType();
                // Versions 1 to 3 carry no trawl type bits, so the reader supplies ID 1 instead of
                // leaving TrawlType null.
                fishingGear.TrawlType.ID = 1;	//trawl
            }
            else if (reportVersion == 2)
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V1);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);

                // From version 2 the hook count is behind a presence bit; when absent the property
                // keeps its default.
                bool hasNumberOfHooks = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasNumberOfHooks)
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V2);

                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V1);
                fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V1);

                // Trawl Type
                fishingGear.TrawlType = new GearTrawlType();
                fishingGear.TrawlType.ID = 1;	//trawl
            }
            else if (reportVersion == 3)
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);

                bool hasNumberOfHooks = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasNumberOfHooks)
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3);

                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2);

                // From version 3 net height also has a presence bit.
                bool hasNetHeightMeters = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasNetHeightMeters)
                    fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2);

                // Trawl Type
                fishingGear.TrawlType = new GearTrawlType();
                fishingGear.TrawlType.ID = 1;	//trawl
            }
            else if (reportVersion == 4)
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);

                bool hasNumberOfHooks = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasNumberOfHooks)
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V3);

                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2);

                bool hasNetHeightMeters = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasNetHeightMeters)
                    fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2);

                // Trawl Type
                bool hasTrawlType = Converter.RetrieveBoolean(serializedData, ref curIndex);
                // From version 4 the trawl type is read from the stream, and it stays null when
                // its bit is false.
                if (hasTrawlType)
                {
                    fishingGear.TrawlType = new GearTrawlType();
                    fishingGear.TrawlType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS);
                }
            }
            else if (reportVersion > 4 && reportVersion < 11)
            {
                fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2);
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V1);

                bool hasNumberOfHooks = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasNumberOfHooks)
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4);

                fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2);

                bool hasNetHeightMeters = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasNetHeightMeters)
                    fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V2);

                // Trawl Type
                bool hasTrawlType = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasTrawlType)
                {
                    fishingGear.TrawlType = new GearTrawlType();
                    fishingGear.TrawlType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS);
                }
            }
            else
            {
                // Versions from 11 share this branch, and only 13.1 to 13.3 use the 9-bit mesh
                // size.
                if (reportVersion > 13 && reportVersion < 14)
                    fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V3);
                else
                    fishingGear.MeshSizeMillimetres = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_MESH_SIZE_BITS_V2);

                // The 4-bit capacity width applies from version 11.
                fishingGear.Capacity = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_CAPACITY_BITS_V2);

                bool hasNumberOfHooks = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasNumberOfHooks)
                    fishingGear.AverageNumberOfHooks = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NUMBER_OF_HOOKS_BITS_V4);

                // Only 13.3 reads the 10-bit net length.
                if (reportVersion >= 13.3f && reportVersion < 14)
                    fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V3);
                else
                    fishingGear.AverageNetLengthMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_LENGTH_BITS_V2);

                bool hasNetHeightMeters = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasNetHeightMeters)
                    fishingGear.AverageNetHeightMeters = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_AVERAGE_NET_HEIGHT_BITS_V3);

                // Trawl Type
                bool hasTrawlType = Converter.RetrieveBoolean(serializedData, ref curIndex);
                if (hasTrawlType)
                {
                    fishingGear.TrawlType = new GearTrawlType();
                    fishingGear.TrawlType.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_TRAWL_TYPE_BITS);
                }
            }

            // The gillnet bit is present in every version.
            fishingGear.IsGillnet = Converter.RetrieveBoolean(serializedData, ref curIndex);
            if (fishingGear.IsGillnet)
            {
                fishingGear.NumberOfNets = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_NUMBER_OF_NETS_BITS);
                fishingGear.NumberOfFleets = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_NUMBER_OF_FLEETS_BITS);

                // Quantity and total length appear only from version 5, with widths that change at
                // 11; versions 1 to 4 stop after nets and fleets.
                if (reportVersion >= 5 && reportVersion < 11)
                {
                    fishingGear.QuantityOfGear = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V1);
                    fishingGear.TotalLengthOfGear = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V1);
                }
                else if (reportVersion >= 11)
                {
                    fishingGear.QuantityOfGear = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_QUANTITY_OF_GEAR_BITS_V2);
                    fishingGear.TotalLengthOfGear = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_TOTAL_LENGTH_OF_GEAR_BITS_V2);
                }
            }
        }

        /// <summary>
        /// Reads the gear count written first by the list form of WriteFishingGearProperties, then
        /// that many gears, adding them to the caller's list.
        /// </summary>
        protected static void ReadFishingGearProperties(BitArray serializedData, List<FishingGear> fishingGears, float reportVersion, ref int curIndex)
        {
            // A count of 0 adds nothing and consumes only the count field.
            int fishingGearCount = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_FISHING_GEAR_COUNT_BITS);

            for (int i = 0; i < fishingGearCount; i++)
            {
                // Each gear is added before it is filled, so a decoding failure leaves a partly
                // read gear in the list.
                FishingGear fishingGear = new FishingGear();
                fishingGears.Add(fishingGear);
                ReadFishingGearProperties(serializedData, fishingGear, reportVersion, ref curIndex);
            }
        }

        /// <summary>
        /// Mirror of WriteFishingGearOperations. It replaces the activity's shot operation and sets
        /// the retrieved operation only when the stream carries one.
        /// </summary>
        protected static void ReadFishingGearOperations(BitArray serializedData, FishingActivity fishingActivity, float reportVersion, ref int curIndex)
        {
            // A new shot operation is always created; its FishingGear and LatLongTime must already
            // exist after construction, because they are used straight away.
            fishingActivity.GearShotOperation = new FishingGearOperation();
            // The gear type is set first so that, from version 14, the false-flag branch has a
            // Type to clear.
            fishingActivity.GearShotOperation.FishingGear.Type = new FAOGearType();

            if (reportVersion >= 14)
            {
                // A true bit means the writer found both a gear and a gear type.
                if (Converter.RetrieveBoolean(serializedData, ref curIndex) )
                {
                    ReadFishingGearProperties(serializedData, fishingActivity.GearShotOperation.FishingGear, reportVersion, ref curIndex);
                }
                else
                {
                    // A null Type marks the shot as having no gear, matching the writer's null
                    // check.
                    fishingActivity.GearShotOperation.FishingGear.Type = null;
                }
            }
            else
            {
                // Before version 14 the gear is always present.
                ReadFishingGearProperties(serializedData, fishingActivity.GearShotOperation.FishingGear, reportVersion, ref curIndex);
            }

            // Same rule as the writer: the position-changed bit exists only above version 12.
            bool addLatLongChangedFlag = reportVersion > 12;

            ReadLatLongTime(serializedData, fishingActivity.GearShotOperation.LatLongTime, ref curIndex, addLatLongChangedFlag);

            //Se não for o versão acima dando suporte a mais de um lance de pesca
            if (reportVersion <= 3)
            {
                // Versions up to 3 always carry a retrieval, so one is created unconditionally.
                fishingActivity.GearRetrievedOperation = new FishingGearOperation();

                ReadLatLongTime(serializedData, fishingActivity.GearRetrievedOperation.LatLongTime, ref curIndex, addLatLongChangedFlag);
            }
            else
            {
                // From version 4 the retrieval is optional, and without it GearRetrievedOperation
                // is not assigned.
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                {
                    fishingActivity.GearRetrievedOperation = new FishingGearOperation();

                    ReadLatLongTime(serializedData, fishingActivity.GearRetrievedOperation.LatLongTime, ref curIndex, addLatLongChangedFlag);
                }
            }

            // The retrieval depth is read in every version, even when no retrieval exists, because
            // the writer always sends it.
            int fishingDepth = 0;
            // Width and gain switch at version 11, as in the writer.
            if (reportVersion < 11)
            {
                // até versão 10 max 256 com gain de 10
                fishingDepth = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V1, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V1);
            }
            else
            {
                // Versão 11
                fishingDepth = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2);
            }

            // Without a retrieval the depth read above is discarded.
            if (fishingActivity.GearRetrievedOperation != null)
            {
                fishingActivity.GearRetrievedOperation.FishingDepthMeters = fishingDepth;
            }

            //Versão 13.2(provisória)
            if (reportVersion > 13.1f && reportVersion < 14f)
            {
                // Versão 11 
                fishingDepth = Converter.RetrieveNumber(serializedData, ref curIndex, _ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS_V2, _ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN_V2);


                // For 13.2 and 13.3 a second depth is read into the shot operation, in the order
                // the writer used.
                if (fishingActivity.GearShotOperation != null)
                {
                    fishingActivity.GearShotOperation.FishingDepthMeters = fishingDepth;
                }
            }


        }

        /// <summary>
        /// Reads the call sign and the country. For any country ID other than 184 it then reads the
        /// optional CFR, external ID, name and master name, mirroring WritePairFishingPartner.
        /// </summary>
        protected static PairFishingPartner ReadPairFishingPartner(BitArray serializedData, ref int curIndex)
        {
            PairFishingPartner pfp = new PairFishingPartner();

            // The single false argument must agree with how WritePairFishingPartner encoded the
            // string.
            pfp.PartnerVesselIRCS = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS, false);

            pfp.PartnerVesselCountry = new Country();
            // A new Country object holds the 8-bit ID.
            pfp.PartnerVesselCountry.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_COUNTRY_ID_BITS_V2);

            // For country ID 184 the remaining string properties keep their defaults.
            if (pfp.PartnerVesselCountry.ID != 184)
            {
                if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                    pfp.PartnerVesselCFR = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CFR_NUMBER_STRING_LENGTH_BITS, false);

                pfp.PartnerVesselExternalID = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_EXTERNAL_ID_STRING_LENGTH_BITS, false);
                pfp.PartnerVesselName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_VESSEL_NAME_STRING_LENGTH_BITS, false);
                pfp.PartnerVesselMasterName = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_MASTER_NAME_MAXCHARS_BITS, false);
            }

            return pfp;
        }

        /// <summary>
        /// Reads the partner count and then that many partners. It never returns null, so a count
        /// of 0 gives an empty list.
        /// </summary>
        protected static List<PairFishingPartner> ReadPairFishingPartnerList(BitArray serializedData, ref int curIndex)
        {
            List<PairFishingPartner> pfpList = new List<PairFishingPartner>();

            // Computed exactly as in WritePairFishingPartnerList, so both sides read and write the
            // same width.
            int requiredNumberOfBits = (int)Math.Log(ENCODING_PAIR_FISHING_PARTNERS_LIST_LENGTH, 2);

            // Each partner is read in full before the next, in the order written.
            int partnersInMessage = Converter.RetrieveNumber(serializedData, ref curIndex, requiredNumberOfBits);
            for (int i = 0; i < partnersInMessage; i++)
            {
                PairFishingPartner pfp = ReadPairFishingPartner(serializedData, ref curIndex);
                pfpList.Add(pfp);
            }

            return pfpList;
        }

        /// <summary>
        /// Mirror of WriteTransportDeclaration: new Port objects hold the two IDs, and the document
        /// reference stays unset when its bit is false.
        /// </summary>
        protected static TransportData ReadTransportDeclaration(BitArray serializedData, ref int curIndex)
        {
            TransportData data = new TransportData();
            data.LoadingPlace = new Port();
            data.LoadingPlace.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
            data.LoadingDateTime = Converter.RetrieveDateTime(serializedData, ref curIndex);
            data.DestinationPlace = new Port();
            data.DestinationPlace.ID = Converter.RetrieveNumber(serializedData, ref curIndex, ENCODING_PORT_ID_BITS);
            data.VehicleRegNumber = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_VEHICLE_REG_NUMBER_STRING_LENGTH_BITS, false);
            data.ConsigneesNames = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CONSIGNEES_NAMES_STRING_LENGTH_BITS, false);
            data.ConsigneesAddresses = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_CONSIGNEES_ADDRESSES_STRING_LENGTH_BITS, false);
            // Only the document reference has a presence bit.
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
                data.TransportDocRefNumber = Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_TRANSPORT_DOC_REF_NUMBER_STRING_LENGTH_BITS, false);
            return data;
        }

        /// <summary>
        /// Returns "" without reading anything when the area fails the Svalbard test. The caller
        /// must pass the area already decoded for the same report, so the writer and the reader
        /// agree on whether the bits exist.
        /// </summary>
        protected static string ReadSvalbardAuthorization(BitArray serializedData, ref int curIndex, RelevantArea relevantArea)
        {
            if (!IsSvalbardRelevantArea(relevantArea))
                return "";

            // Inside a Svalbard area, a false bit means the writer had a null or empty
            // authorization.
            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                return Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_SVALBARD_AUTORIZATION_STRING_LENGTH, false);
            }
            else
                return "";
        }

        /// <summary>
        /// List form: reads only if any area in the list qualifies, matching the list form of
        /// CheckIfIsToWriteSvalbardAuthorization.
        /// </summary>
        protected static string ReadSvalbardAuthorization(BitArray serializedData, ref int curIndex, List<RelevantArea> relevantAreas)
        {
            // Nothing is consumed for a null list or a list with no qualifying area.
            if (!ContainsSvalbardRelevantArea(relevantAreas))
                return "";

            if (Converter.RetrieveBoolean(serializedData, ref curIndex))
            {
                return Converter.RetrieveStringWithEmbeddedSize(serializedData, ref curIndex, ENCODING_SVALBARD_AUTORIZATION_STRING_LENGTH, false);
            }
            else
                return "";
        }

        /// <summary>
        /// Reads 6-bit destination IDs, each announced by a true bit, until a false bit. It returns
        /// an empty list, never null, when the first bit is false.
        /// </summary>
        public static List<ReportDestinationEntity> ReadDestinationEntities(BitArray messagedata, ref int curIndex)
        {
            List<ReportDestinationEntity> destinationEntities = new List<ReportDestinationEntity>();
            // The loop stops on the false bit that WriteDestinationEntities always writes.
            while (Converter.RetrieveBoolean(messagedata, ref curIndex))
            {
                ReportDestinationEntity destination = new ReportDestinationEntity();
                destination.ID = Converter.RetrieveNumber(messagedata, ref curIndex, ENCODING_REPORT_DESTINATION_ID_BITS);

                destinationEntities.Add(destination);
            }
            return destinationEntities;
        }

        /// <summary>
        /// Writes each destination as a true bit and a 6-bit ID, then a closing false bit. A null
        /// list is written as the terminator alone. Entries with ID 28 are dropped, so they never
        /// come back from ReadDestinationEntities.
        /// </summary>
        public static void WriteDestinationEntities(List<BitArray> messageItems, List<ReportDestinationEntity> destinationEntities)
        {
            // Null entries inside the list are not filtered and would fail on ID.
            if (destinationEntities != null)
            {
                foreach (ReportDestinationEntity destinationEntity in destinationEntities)
                {
                    // O estado da Madeira não será enviado
                    if (destinationEntity.ID != 28)
                    {
                        // The continuation bit comes before each ID.
                        messageItems.Add(Converter.ConvertBooleanToBits(true));
                        messageItems.Add(Converter.ConvertNumberToBits(destinationEntity.ID, ENCODING_REPORT_DESTINATION_ID_BITS));
                    }
                }
            }

            // The terminator is written in every case, so the reader's loop always ends.
            messageItems.Add(Converter.ConvertBooleanToBits(false));
        }

        /// <summary>
        /// Serializes at the subclass's CurrentReportVersion with protocol E2. A null report throws
        /// ArgumentNullException before the try, so that exception reaches the caller unwrapped.
        /// </summary>
        public static BitArray SerializeReport(Report report)
        {
            if (report == null)
                throw new ArgumentNullException("report");

            // The runtime type, not the declared Report type, selects the serializer.
            Type reportType = report.GetType();
            try
            {
                // Any failure, including a missing serializer class, is rethrown as a
                // ReportException carrying the report and the original exception.
                return GetReportSerializer(reportType).Serialize(report);
            }
            catch (Exception ex)
            {
                // The message uses report.TypeAsString.
                string message = "Erro ao serializar relatório do tipo '" + report.TypeAsString + "'";
                throw new ReportException(report, message, ex);
            }
        }

        /// <summary>
        /// Same as the parameterless form, but at the given version; the int is converted to float
        /// for the protected Serialize overload, and protocol E2 is used.
        /// </summary>
        public static BitArray SerializeReport(Report report, int reportVersion)
        {
            if (report == null)
                throw new ArgumentNullException("report");

            Type reportType = report.GetType();
            try
            {
                // Goes through the protected two-argument Serialize, which fixes protocol E2.
                return GetReportSerializer(reportType).Serialize(report, reportVersion);
            }
            catch (Exception ex)
            {
                string message = "Erro ao serializar relatório do tipo '" + report.TypeAsString + "'";
                throw new ReportException(report, message, ex);
            }
        }


        /// <summary>
        /// Full form: the caller chooses both protocol and report version, which decide the header
        /// layout and the widths of every field.
        /// </summary>
        public static BitArray SerializeReport(Report report, LORVORIXProtocolVersion protocolVersion, float reportVersion) 
        {
            if (report == null)
                throw new ArgumentNullException("report");

            Type reportType = report.GetType();
            try
            {
                // Calls the subclass's abstract Serialize directly; failures are wrapped just as
                // in the other overloads.
                return GetReportSerializer(reportType).Serialize(report, protocolVersion, reportVersion);
            }
            catch (Exception ex)
            {
                string message = "Erro ao serializar relatório do tipo '" + report.TypeAsString + "'";
                throw new ReportException(report, message, ex);
            }
        }

        /// <summary>
        /// Writes a batch of serialized report messages (an export file): the MTM ID, trip ID,
        /// protocol version and count, then each message as its length and bytes.
        /// </summary>
        public static void SerializeReports(List<byte[]> messages, System.IO.Stream stream, int mtmID, int tripID, LORVORIXProtocolVersion protocolVersion)
        {
            // The writer is flushed but never disposed, so the caller's stream stays open. Each
            // int is 4 bytes: two messages of 10 and 20 bytes give 16 + (4 + 10) + (4 + 20) = 54
            // bytes.
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            writer.Write(mtmID);
            writer.Write(tripID);
            // The protocol version goes out as its enum's int value.
            writer.Write((int)protocolVersion);
            writer.Write(messages.Count);
            foreach (byte[] message in messages)
            {
                // Each message is prefixed with its byte length, so a reader can split the
                // messages without separators.
                writer.Write(message.Length);
                writer.Write(message);
            }
            // Flush pushes buffered bytes to the stream before returning.
            writer.Flush();
        }

        /// <summary>
        /// Assumes protocol E2. A message written under a different protocol must use the
        /// two-argument overload, because the header width depends on it.
        /// </summary>
        public static Report DeserializeReport(BitArray serializedData)
        {
            return DeserializeReport(serializedData, LORVORIXProtocolVersion.E2);
        }

        /// <summary>
        /// Decodes in two phases. First the header gives the version and type, and a report of that
        /// class is built. Then that class's serializer reads the body from where the header ended.
        /// Header failures throw ApplicationException; body failures throw ReportException with the
        /// partly filled report.
        /// </summary>
        public static Report DeserializeReport(BitArray serializedData, LORVORIXProtocolVersion protocolVersion)
        {
            // One cursor runs through the whole message, so the body starts exactly where
            // ReadHeader stopped.
            int curIndex = 0;

            // Build just the header of the report and retrieve its type.
            //
            ReportTypeEnum reportType;
            Report reportWithHeader;
            float version;
            List<ReportDestinationEntity> destinationEntities;
            DateTime creationDateTime;
            int operationGUIID;
            List<byte[]> attachments;

            try
            {
                // An unknown report type or a bad attachment length fails here and is wrapped as a
                // header error.
                ReadHeader(serializedData, protocolVersion, ref curIndex, out version, out reportType, out destinationEntities, out creationDateTime, out operationGUIID, out attachments);
                // The report class is chosen from the enum value's name, so a number with no named
                // member makes CreateReportInstance throw.
                reportWithHeader = CreateReportInstance(reportType);
                reportWithHeader.ReportDestinationEntities = destinationEntities;
                reportWithHeader.Version = version;
                reportWithHeader.CreationDateTimeUTC = creationDateTime;
                reportWithHeader.OperationGUIID = operationGUIID;
                // Attachments are wrapped in a BindingList only when present, so without them the
                // report's Attachments is left as the report class set it.
                if(attachments != null)
                {
                    reportWithHeader.Attachments = new BindingList<byte[]>(attachments);
                }
            }
            catch (Exception ex)
            {
                // All header problems surface as this one exception, with the cause kept as the
                // inner exception.
                throw new ApplicationException("Erro ao deserializar cabeçalo do relatório.", ex);
            }

            // Get the appropriate serializer for the reportType and then deserialize the remaining contents of the report.
            //
            try
            {
                // The serializer is picked from the created instance's type, which matches the
                // header's report type. Because the report is passed by ref, the subclass may
                // replace it, and that replacement is what this method returns.
                GetReportSerializer(reportWithHeader.GetType()).Deserialize(serializedData, protocolVersion, ref curIndex, ref reportWithHeader);
            }
            catch (Exception ex)
            {
                // reportWithHeader is already assigned here, so the exception can carry it with
                // the header values set.
                string message = "Erro ao deserializar relatório do tipo '" + reportWithHeader.TypeAsString + "'";
                throw new ReportException(reportWithHeader, message, ex);
            }

            return reportWithHeader;
        }

        /// <summary>
        /// Returns the cached serializer for a report type, creating it on first use. A type with
        /// no matching class throws ApplicationException, and nothing is cached.
        /// </summary>
        private static ReportSerializer GetReportSerializer(Type reportType)
        {
            // The check and the add are separate steps on a plain static Dictionary.
            if (!_serializers.ContainsKey(reportType))
            {
                // The serializer type is found only by a naming rule. For the report type's full
                // name, ".Model." becomes ".Serialization.ReportsSerializers.", the "BELNETEC."
                // prefix becomes "GALBEVIK.", and "Serializer" is appended. The class must live in
                // this assembly.
                string serializerClassName = reportType.ToString() + "Serializer";
                serializerClassName = serializerClassName.Replace(".Model.", ".Serialization.ReportsSerializers.");
                serializerClassName = serializerClassName.Replace("BELNETEC.", "GALBEVIK.");
                // The search covers only the executing assembly, whatever assembly the report type
                // came from.
                Type serializerClassType = System.Reflection.Assembly.GetExecutingAssembly().GetType(serializerClassName);
                if (serializerClassType == null)
                {
                    throw new ApplicationException(string.Format("Serializer [{0}] not found for this report type: {1}", serializerClassName, reportType));
                }
                else if (serializerClassType != null)
                {
                    // Activator.CreateInstance needs a public parameterless constructor; the
                    // result is cast with as and stored in the cache.
                    ReportSerializer serializer = Activator.CreateInstance(serializerClassType) as ReportSerializer;
                    // Stored under the report type so later calls skip reflection.
                    _serializers.Add(reportType, serializer);
                }
            }
            // Every caller of a given report type receives this same instance.
            return _serializers[reportType];
        }

        /// <summary>
        /// Builds an empty report whose class name is the enum value's name followed by "Report" in
        /// the Model namespace.
        /// </summary>
        private static Report CreateReportInstance(ReportTypeEnum reportType)
        {
            // ToString of a value with no named member gives its digits, so the name produced
            // matches no class.
            string reportInstanceTypeName = "BELNETEC.LORVORIX.Protocol.Model." + reportType.ToString() + "Report";
            // The type is looked up in the assembly that defines ReportTypeEnum.
            Type type = Assembly.GetAssembly(typeof(BELNETEC.LORVORIX.Protocol.Model.ReportTypeEnum)).GetType(reportInstanceTypeName);
            // A missing class throws here, and DeserializeReport wraps the exception as a header
            // error.
            if (type == null)
            {
                throw new ApplicationException("Report type not found - " + reportInstanceTypeName);
            }

            // The instance is cast with as, so a class that is not a Report would give null.
            return Activator.CreateInstance(type) as Report;
        }

        /// <summary>
        /// The default path: this serializer's current version with protocol E2.
        /// </summary>
        protected BitArray Serialize(Report reportToSerialize)
        {
            return Serialize(reportToSerialize, CurrentReportVersion);
        }

        protected BitArray Serialize(Report reportToSerialize, float reportVersion)
        {
            // Protocol E2 is fixed here; callers who need another protocol use the three-argument
            // form.
            return Serialize(reportToSerialize, LORVORIXProtocolVersion.E2, reportVersion);
        }

        /// <summary>
        /// Splits a float version into its integer part and the digits after the decimal separator.
        /// The string form and the separator both come from the current culture, as in
        /// GetVersionFloat.
        /// </summary>
        protected static void GetVersionAndSubVersion(float versionFloat, out int version, out int subversion)
        {
            // Casting truncates toward zero, so 13.2f gives 13.
            version = (int)versionFloat;
            subversion = 0;

            // With "." as separator, 13.2f prints as "13.2" and splits into "13" and "2", so the
            // subversion is 2. 14f prints as "14", gives one part, and the subversion stays 0.
            string[] versions = versionFloat.ToString().Split(new string[] { CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator }, StringSplitOptions.None);
            // Only the part after the separator is parsed; if parsing fails, TryParse leaves
            // subversion at 0.
            if (versions.Length > 1)
                int.TryParse(versions[1], out subversion);
        }

        /// <summary>
        /// Rebuilds the float by formatting and parsing, so it matches GetVersionAndSubVersion
        /// under the same culture. For example, 13 and 2 give "13.2" and then 13.2f; 14 and 0 give
        /// "14.0" and then 14f.
        /// </summary>
        protected static float GetVersionFloat(int version, int subversion)
        {
            return float.Parse(version + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + subversion);
        }

        /// <summary>
        /// Protected, so only subclasses create instances; GetReportSerializer does so through
        /// reflection.
        /// </summary>
        protected ReportSerializer()
        {

        }
        #endregion
    }
}
