namespace BELNETEC.Mobile.Utilities
{
    public enum SubAreaState
    {
        /// <summary>
        /// Values are implicit and follow declaration order, so reordering or inserting a member
        /// changes the numbers of the members after it. Add new members only at the end.
        /// </summary>
        Nao_Regulamentada, //"N.D."
        GRN_CIEM_V, //"GRN - CIEM V"
        GRN_CIEM_XIV, //"GRN - CIEM XIV"
        GRN_NAFO_0, //"GRN - NAFO 0"
        GRN_NAFO_1, //"GRN - NAFO 1"
        NAF_2J,  //"NAF - 2J"
        NAF_3O,  //"NAF - 3O"
        NAF_3K, //"NAF - 3K"
        NAF_3L, //"NAF - 3L"
        NAF_3M, //"NAF - 3M"
        NAF_3N, //"NAF - 3N"
        NEA_CIEM_Va, //"NEA - CIEM Va"
        NEA_CIEM_Vb1, //"NEA - CIEM Vb1"
        NEA_CIEM_Vb2, //"NEA - CIEM Vb2"
        NEA_CIEM_XII, //"NEA - CIEM XII"
        NEA_CIEM_XIVa, //"NEA - CIEM XIVa"
        NEA_CIEM_XIVb, //"NEA - CIEM XIVb"
        NEA_NAFO_1F, //NEA - NAFO 1F"
        NEA_NAFO_3K, //"NEA - NAFO 3K"
        NOR_CIEM_I, // "NOR - CIEM I",
        NOR_CIEM_II, //"NOR - CIEM II",
        SVA_CIEM_I, //"SVA - CIEM I"
        SVA_CIEM_IIb, //"SVA - CIEM IIb",
        NAF_0A, //"NAF - 0A" //53
        NAF_0B, //"NAF - 0B"
        NAF_1A, //"NAF - 1A" //53
        NAF_1B, //"NAF - 1B" //53
        NAF_1C, //"NAF - 1C" //53
        NAF_1D, //"NAF - 1D" //55
        NAF_1E, //"NAF - 1E" //54
        NAF_1F, //"NAF - 1F" //47
        NAF_2G, //"NAF - 2G" //62
        NAF_2H, //"NAF - 2H" //38
        NAF_3Pn, //"NAF - 3Pn" //103
        NAF_3Ps, //"NAF - 3Ps" //102
        NAF_4R, //"NAF - 4R" //104
        NAF_4S, //"NAF - 4S" //103
        NAF_4T, //"NAF - 4T" //103
        NAF_4Vn, //"NAF - 4Vn" //108
        NAF_4Vs, //"NAF - 4Vs" //103
        NAF_4W, //"NAF - 4W" //103
        NAF_4X, //"NAF - 4X" //105
        NAF_5Y, //"NAF - 5Y" //104
        NAF_5Ze, //"NAF - 5Ze" //104
        NAF_5Zw, //"NAF - 5Zw" //145
        NAF_6A, //"NAF - 6A" //129
        NAF_6B, //"NAF - 6B" //129
        NAF_6C, //"NAF -6C" //129
        NAF_6D, //"NAF - 6D" //129
        NAF_6E, //""NAF - 6E" //130
        NAF_6F, //"NAF - 6F" //130
        NAF_6G, //"NAF - 6G" //129
        NAF_6H, //"NAF - 6H" //129
        NOR_CIEM_IIa, //"NOR - CIEM IIa" //53
        NOR_CIEM_IIb, //"NOR - CIEM IIb" //54
        NEA_CIEM_Ia, //"NEA - CIEM Ia" //57
        NEA_CIEM_Ib, //"NEA - CIEM Ib" //51
        NEA_CIEM_IIa1, //"NEA - CIEM IIa1" //59
        NEA_CIEM_IIa2, //"NEA - CIEM IIa2" //51
        NEA_CIEM_IIb1, //"NEA - CIEM IIb1" //55
        NEA_CIEM_IIb2, //"NEA - CIEM IIb2" //54
        /// <summary>
        /// Kept in place even though it sits among the other entries, because moving it would
        /// renumber every member after it.
        /// </summary>
        NEA_GRONELANDIA, //"NEA - GRONELANDIA" //63 Not in documentation but needed for eval purposes
        XXX_RCA, //"XXX - RCA"
        GRN_GRONELANDIA, //"GRN - GRONELANDIA" //63
        RCA_RCA, //"RCA - RCA"
        NEA_CIEM_XIIa1, //"NEA - CIEM XIIa1" // 70
        NEA_CIEM_XIIa3, //"NEA - CIEM XIIa3" // 78
        NEA_CIEM_XIIa4, //"NEA - CIEM XIIa4" // 119
        NEA_CIEM_XIIb, //"NEA - CIEM XIIb" // 59
        NEA_CIEM_XIIc, //"NEA - CIEM XIIc" // 49
        NEA_CIEM_Xa1, //"NEA - CIEM Xa1" // 67
        NEA_CIEM_Xa2, //"NEA - CIEM Xa2" // 54
        NEA_CIEM_Xb, //"NEA - CIEM Xb" // 44
    }
}
