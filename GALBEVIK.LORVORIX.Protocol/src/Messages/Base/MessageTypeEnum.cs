/*
 * Message kinds numbered for the 8-bit type field of vessel messages; requests and their responses
 * take consecutive values, and Position has no response value.
 */
namespace GALBEVIK.LORVORIX.Protocol.Messages.Base
{
    public enum MessageTypeEnum
    {
        Report = 1,
        ReportResponse = 2,

        Chat = 3,
        ChatResponse = 4,

        CommunicationTest = 5,
        CommunicationTestResponse = 6,

        DBVersion = 7,
        DBVersionResponse = 8,

        DBEntitiesUpdateData = 9,
        DBEntitiesUpdateDataResponse = 10,

        GetVesselsList = 11,
        GetVesselsListResponse = 12,

        Login = 13,
        LoginResponse = 14,

        Position = 15,

        OperabilityTest = 16,
        OperabilityTestResponse = 17
    }
}
