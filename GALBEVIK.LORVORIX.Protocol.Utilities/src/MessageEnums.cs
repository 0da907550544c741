/*
 * Declares the message type codes exchanged with the MTM and a set of sub-area codes, each with an
 * explicit number so that stored or transmitted values do not depend on declaration order.
 */
namespace BELNETEC.LORVORIX.Protocol
{
    /// <summary>
    /// All the message types that can be sent and received to/from the MTM
    /// </summary>
    public enum MessageTypeEnum
    {
        /// <summary>
        /// Requests have odd codes, and each response uses the next even code. Position (15) has no
        /// response. VesselMessage writes this type in 8 bits, so codes must stay below 256.
        /// </summary>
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
        Position = 15
    }

    /// <summary>
    /// Codes run without gaps from 0 to 72, but the numbering does not follow the prefix groups.
    /// For example, NAF_3O is 6 while NAF_0A is 23, so never derive a code from a member's
    /// position.
    /// </summary>
    public enum SubAreaState
    {
        /// <summary>
        /// Because this member is 0, it is also the value of an uninitialised SubAreaState field or
        /// default(SubAreaState).
        /// </summary>
        Nao_Regulamentada = 0,
        GRN_CIEM_V = 1,
        GRN_CIEM_XIV = 2,
        GRN_NAFO_0 = 3,
        GRN_NAFO_1 = 4,
        NAF_2J = 5,
        NAF_3O = 6,
        NAF_3K = 7,
        NAF_3L = 8,
        NAF_3M = 9,
        NAF_3N = 10,
        NEA_CIEM_Va = 11,
        NEA_CIEM_Vb1 = 12,
        NEA_CIEM_Vb2 = 13,
        NEA_CIEM_XII = 14,
        NEA_CIEM_XIVa = 15,
        NEA_CIEM_XIVb = 16,
        NEA_NAFO_1F = 17,
        NEA_NAFO_3K = 18,
        NOR_CIEM_I = 19,
        NOR_CIEM_II = 20,
        SVA_CIEM_I = 21,
        SVA_CIEM_IIb = 22,
        NAF_0A = 23,
        NAF_0B = 24,
        NAF_1A = 25,
        NAF_1B = 26,
        NAF_1C = 27,
        NAF_1D = 28,
        NAF_1E = 29,
        NAF_1F = 30,
        NAF_2G = 31,
        NAF_2H = 32,
        NAF_3Pn = 33,
        NAF_3Ps = 34,
        NAF_4R = 35,
        NAF_4S = 36,
        NAF_4T = 37,
        NAF_4Vn = 38,
        NAF_4Vs = 39,
        NAF_4W = 40,
        NAF_4X = 41,
        NAF_5Y = 42,
        NAF_5Ze = 43,
        NAF_5Zw = 44,
        NAF_6A = 45,
        NAF_6B = 46,
        NAF_6C = 47,
        NAF_6D = 48,
        NAF_6E = 49,
        NAF_6F = 50,
        NAF_6G = 51,
        NAF_6H = 52,
        NOR_CIEM_IIa = 53,
        NOR_CIEM_IIb = 54,
        NEA_CIEM_Ia = 55,
        NEA_CIEM_Ib = 56,
        NEA_CIEM_IIa1 = 57,
        NEA_CIEM_IIa2 = 58,
        NEA_CIEM_IIb1 = 59,
        NEA_CIEM_IIb2 = 60,
        NEA_GRONELANDIA = 61,
        XXX_RCA = 62,
        GRN_GRONELANDIA = 63,
        RCA_RCA = 64,
        NEA_CIEM_XIIa1 = 65,
        NEA_CIEM_XIIa3 = 66,
        NEA_CIEM_XIIa4 = 67,
        NEA_CIEM_XIIb = 68,
        NEA_CIEM_XIIc = 69,
        NEA_CIEM_Xa1 = 70,
        NEA_CIEM_Xa2 = 71,
        NEA_CIEM_Xb = 72
    }
}
