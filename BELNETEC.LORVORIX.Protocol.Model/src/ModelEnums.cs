using System;
using BELNETEC.LORVORIX.Protocol.Model.Utilities;


namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Each member has an explicit number, so reordering is harmless, but renumbering changes what
    /// stored or received values decode to.
    /// </summary>
    public enum ReportTypeEnum
    {
        /// <summary>
        /// Zero is also the value of an unset field, so an unassigned report type reads as
        /// NotDefined.
        /// </summary>
        NotDefined = 0,

        Departure = 1,

        Transhipment = 2,

        AreaCrossing = 3,

        CatchOnEntry = 4,

        CatchOnExit = 5,
        
        Discard = 6,

        FishingActivity = 7,

        TransZonalFishing = 8,

        FishRelocation = 9,

        Inspection = 10,

        PriorNotificationOfReturn = 11,

        EndOfFishing = 12,

        ReturnToPort = 13,

        Landing = 14,

        Observer = 15,

        ControlPoint = 16,

        FishingActivityObserver = 17,

        CommunicationTest = 18,

        ActivityWithoutFishing = 19,

        PriorNotificationOfTransfer = 20,

        /// <summary>
        /// No member has value 21; casting 21 to this type still succeeds but matches no name, and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        SpeciesOnBoardDeclaration = 22,

        MAR = 23,

        Production = 24
    }

    /// <summary>
    /// Type of operation defined from the structure of the report message.
    /// </summary>
    public enum ReportMessageOperationTypeEnum
    {
        /// <summary>
        /// Format for new data information.
        /// </summary>
        Data = 1,
        /// <summary>
        /// Format for the correction of a previously sent report.
        /// </summary>
        Correction = 2,
        /// <summary>
        /// Format to requisite the cancellation of a previously sent report.
        /// </summary>
        Delete = 3
    }

    /// <summary>
    /// Describes the optional Relocation To value of a FRG message.
    /// </summary>
    public enum RelocationTo
    {
        /// <summary>
        /// No relocation to information available.
        /// </summary>
        None = 0,

        /// <summary>
        /// Relocation to Kneading Area
        /// </summary>
        KNE = 1,

        /// <summary>
        /// Relocation to Cage Area
        /// </summary>
        CGE = 2,

        /// <summary>
        /// Relocation to Bay Area
        /// </summary>
        BRG = 3,

        /// <summary>
        /// Relocation to Hull Area
        /// </summary>
        HUL = 4
    }

    /// <summary>
    /// The PurposeOfCall content of an LOG report contains details about the reason of the call to the port.
    /// </summary>
    public enum PurposeOfCallType
    {
        /// <summary>
        /// Code not avaiable.
        /// </summary>
        None = 0,

        /// <summary>
        /// Code LAN. Landing.
        /// </summary>
        LAN,

        /// <summary>
        /// Code TRA. Transhipment.
        /// </summary>
        TRA,

        /// <summary>
        /// Code ACS. Participation in season.
        /// </summary>
        ACS,

        /// <summary>
        /// Code OTH. Others.
        /// </summary>
        OTH
    }

    /// <summary>
    /// Describes the type of relevant area described in a FAR message.
    /// </summary>
    public enum RelevantAreaTypeEnum
    {
        /// <summary>
        /// No valid enum value.
        /// </summary>
        None = 0,

        /// <summary>
        /// This FAR message describes the operation using FRO values.
        /// </summary>
        FRO = 2,

        /// <summary>
        /// This FAR message describes the operation using EffortZone values.
        /// </summary>
        EffortZone = 4,

        /// <summary>
        /// This FAR message describes the operation using StatisticalRectangle values.
        /// </summary>
        StatisticalRectangle = 16, // Value cannot be 8. It is assigned to 16 because it is a mask for bit operations. Is the enstructure.

        /// <summary>
        /// This FAR message describes the operation using INE values.
        /// </summary>
        EconomicZone = 32
    }

    /// <summary>
    /// Describes the type of operation on a FAR message
    /// </summary>
    public enum GearOperationTypeEnum
    {
        /// <summary>
        /// Describes a Gear Shot action.
        /// </summary>
        Shot = 1,

        /// <summary>
        /// Describes a Gear Retrieve action.
        /// </summary>
        Retrieved = 2
    }

    /// <summary>
    /// Two numbered ranges: 1 to 16 for local server errors and 31 to 49 for the others. Casts from
    /// values outside these ranges are not rejected.
    /// </summary>
    public enum CCIReportResponseErrorCodeEnum
    {
        /// <summary>
        /// Zero means no error and is the default of the type.
        /// </summary>
        None = 0,
        //Local server errors
        CCIInvalidReportID = 1,
        CCINullObject = 2,
        CCIInvalidObjectID = 3,
        CCIInvalidObjectCode = 4,
        CCIOtherError = 5,
        CCIInvalidReportDestination = 6,
        CCIInvalidMessagePosition = 7,
        CCIInvalidOperationPosition = 8,
        CCIInvalidOperationDate = 9,
        CCIInvalidOperationOrder = 10,
        CCIInvalidSkipperInfo = 11,
        CCIInvalidFishingOperations = 12,
        CCIInvalidOperationArea = 13,
        /// <summary>
        /// Value 14 is not assigned, so the sequence jumps from 13 to 15.
        /// </summary>
        CCIMessageNotYetSentToDestination = 15,
        CCIOtherVesselUnknown = 16,

        /// <summary>
        /// The gap from 17 to 30 separates this range from the local errors above.
        /// </summary>
        UnspecifiedError = 31,
        UnreadableMessage = 32,
        WrongDataValueOrSize = 33, //Valor com formato incorrecto, Elemento não reconhecido
        MissingMandatoryData = 34,
        UnauthorizedDataSource = 35, //Fonte de dados não autorizada
        DateForwardInTime = 36,
        DataIsTooOld = 37,
        TRABeforeCOE = 38,
        COXBeforeCOE = 39,
        NoMatchingReport = 40, //Mensagem original não encontrada
        DuplicateReportNAK = 41,
        DCAAfterDeadline = 42,
        OperationAfterDeadline = 43, //Operação fora de prazo
        ReportMismatch = 44, //Discrepância na notificação
        ReportShallBeCorrected = 45, //Notificação devera ser corrigida
        ReportCantBeCorrected = 46,
        ReportShallBeCancelled = 47, //WS //Notificação devera ser cancelada
        ReportCantBeCancelled = 48, //WS // Notificação não pode ser cancelada

        NotImplemented = 49, //WS //Notificacao não implementada
    }

    /// <summary>
    /// No member is zero, so a default-initialized value is not a named member and must be set
    /// explicitly.
    /// </summary>
    public enum CCICommunicationTestResponseMessageType
    {
        ///<summary>Only to be used when TestType is intra.</summary>
        LocalCCIResponse = 1,
        ///<summary>Only to be used when TestType is global.</summary>
        DestinationsResponse = 2
    }


    /// <summary>
    /// Codes returned from XML WebService 'update Entities in DB'
    /// </summary>
    public enum DBEntitesUpdateResponseErrorCodesEnum
    {
        /// <summary>
        /// No error.
        /// </summary>
        None = 0,

        /// <summary>
        /// EntityList not updated in database - data saved in file only.
        /// </summary>
        UnknownError = 1,

        /// <summary>
        /// Invalid entities struct version. Results from ModelInfo.EntitiesStructureVersion and EntityListControlInfo union.
        /// </summary>
        InvalidEntitiesStructVersion = 2,

        /// <summary>
        /// Invalid entities data version. Results from EntityInfo.EntitiesDataVersion and EntityList union.
        /// </summary>
        InvalidEntitiesDataVersion = 3,

        /// <summary>
        /// An error has ocorred when deserializing object from byte[]
        /// </summary>
        ErrorDeserializingData = 4,

        /// <summary>
        /// An error has ocorred while saving data
        /// </summary>
        ErrorSavingData = 5,

        /// <summary>
        /// An error has ocorred while updating entities in DB
        /// </summary>
        ErrorUpdatingEntitiesInDB = 6
    }

}
