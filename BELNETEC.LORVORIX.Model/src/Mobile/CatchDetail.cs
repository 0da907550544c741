/*
 * Represents one catch line: a species alpha code, a quantity, an optional sub-area name and an
 * ID, where -1 means no ID was supplied. Four constructors cover each combination of ID and
 * sub-area, and those without a sub-area leave it null. GetSubAreaCode maps the pair of a
 * main-area name and this line's sub-area name to a numeric code. It returns 0 for the unregulated
 * area and 255 when no mapping matches. Quantity is the only value that can change after
 * construction.
 */
using System;

namespace BELNETEC.Mobile
{
    public class CatchDetail
    {
        private String specieAlphaCode;
        private double quantity;
        /// <summary>
        /// Holds -1 when the object was built by a constructor that takes no ID.
        /// </summary>
        private int CatchDetailID;
        /// <summary>
        /// Null when not supplied; a null sub-area matches no case below and yields 255, unless
        /// mainArea is the unregulated area.
        /// </summary>
        private string subArea;

        public CatchDetail(String alphaCode, double quantity)
        {
            this.specieAlphaCode = alphaCode;
            this.quantity = quantity;
            this.CatchDetailID = -1;
        }

        public CatchDetail(String alphaCode, double quantity, String subArea)
        {
            this.specieAlphaCode = alphaCode;
            this.quantity = quantity;
            this.CatchDetailID = -1;
            this.subArea = subArea;
        }

        public CatchDetail(int catchDetailID, String alphaCode, double quantity)
        {
            this.specieAlphaCode = alphaCode;
            this.quantity = quantity;
            this.CatchDetailID = catchDetailID;
        }

        public CatchDetail(int catchDetailID, String alphaCode, double quantity, String subArea)
        {
            this.specieAlphaCode = alphaCode;
            this.quantity = quantity;
            this.CatchDetailID = catchDetailID;
            this.subArea = subArea;
        }

        /// <summary>
        /// Matching is exact, case-sensitive and accent-sensitive on Portuguese names, so
        /// "Gronelandia" without the accent falls through to 255. Each main-area branch has its own
        /// table, and the same sub-area name can give different codes in different branches.
        /// </summary>
        public int GetSubAreaCode(String mainArea)
        {
            // This test runs first, so an unregulated main area gives 0 whatever the sub-area is.
            // The sub-area test accepts the name with or without the accent on Área.
            if (mainArea == "Área não regulamentada" || this.subArea == "Área não regulamentada" || this.subArea == "Area não regulamentada")
                return 0;
            // Example: mainArea "Gronelândia" with subArea "NAFO 1" returns 4.
            if (mainArea == "Gronelândia")
                switch (this.subArea)
                {
                    case "CIEM V": return 1;
                    case "CIEM XIV": return 2;
                    case "NAFO 0": return 3;
                    case "NAFO 1": return 4;
                    // The sub-area "Gronelândia" gives 63 here but 61 under NEAFC.
                    case "Gronelândia": return 63;
                    default: return 255;
                }
            else
                if (mainArea == "NAFO")
                    switch (this.subArea)
                    {
                        case "2J": return 5;
                        case "3K": return 7;
                        case "3L": return 8;
                        case "3M": return 9;
                        case "3N": return 10;
                        case "3O": return 6;
                        case "0A": return 23;
                        case "0B": return 24;
                        case "1A": return 25;
                        case "1B": return 26;
                        case "1C": return 27;
                        case "1D": return 28;
                        case "1E": return 29;
                        case "1F": return 30;
                        case "2G": return 31;
                        case "2H": return 32;
                        case "3Pn": return 33;
                        case "3Ps": return 34;
                        case "4R": return 35;
                        case "4S": return 36;
                        case "4T": return 37;
                        case "4Vn": return 38;
                        case "4Vs": return 39;
                        case "4W": return 40;
                        case "4X": return 41;
                        case "5Y": return 42;
                        case "5Ze": return 43;
                        case "5Zw": return 44;
                        case "6A": return 45;
                        case "6B": return 46;
                        case "6C": return 47;
                        case "6D": return 48;
                        case "6E": return 49;
                        case "6F": return 50;
                        case "6G": return 51;
                        case "6H": return 52;

                        default: return 255;
                    }
                else
                    if (mainArea == "NEAFC")
                        switch (this.subArea)
                        {
                            case "CIEM Ia": return 55;
                            case "CIEM Ib": return 56;
                            case "CIEM IIa1": return 57;
                            case "CIEM IIa2": return 58;
                            case "CIEM IIb1": return 59;
                            case "CIEM IIb2": return 60;
                            case "CIEM Va": return 11;
                            case "CIEM Vb1": return 12;
                            case "CIEM Vb2": return 13;
                            case "CIEM XII": return 14;
                            case "CIEM XIVa": return 15;
                            case "CIEM XIVb": return 16;
                            case "NAFO 3K": return 18;
                            case "NAFO 1F": return 17;
                            case "Gronelândia": return 61;
                            case "CIEM XIIa1": return 65;
                            case "CIEM XIIa3": return 66;
                            case "CIEM XIIa4": return 67;
                            case "CIEM XIIb": return 68;
                            case "CIEM XIIc": return 69;
                            case "CIEM Xa1": return 70;
                            case "CIEM Xa2": return 71;
                            case "CIEM Xb": return 72;

                            default: return 255;
                        }
                    else
                        if (mainArea == "NEAFC/Gronelândia")
                            switch (this.subArea)
                            {
                                case "CIEM Ia": return 55;
                                case "CIEM Ib": return 56;
                                case "CIEM IIa1": return 57;
                                case "CIEM IIa2": return 58;
                                case "CIEM IIb1": return 59;
                                case "CIEM IIb2": return 60;
                                case "CIEM Va": return 11;
                                case "CIEM Vb1": return 12;
                                case "CIEM Vb2": return 13;
                                case "CIEM XII": return 14;
                                case "CIEM XIVa": return 15;
                                case "CIEM XIVb": return 16;
                                case "NAFO 3K": return 18;
                                case "NAFO 1F": return 17;
                                case "CIEM XIIa1": return 65;
                                case "CIEM XIIa3": return 66;
                                case "CIEM XIIa4": return 67;
                                case "CIEM XIIb": return 68;
                                case "CIEM XIIc": return 69;
                                case "CIEM Xa1": return 70;
                                case "CIEM Xa2": return 71;
                                case "CIEM Xb": return 72;
                                case "CIEM V": return 1;
                                case "CIEM XIV": return 2;
                                case "NAFO 0": return 3;
                                case "NAFO 1": return 4;
                                case "Gronelândia": return 63;

                                default: return 255;
                            }
                        else
                            if (mainArea == "Noruega Norte" || mainArea == "Noruega")
                                switch (this.subArea)
                                {
                                    case "CIEM I": return 19;
                                    case "CIEM II": return 20;
                                    case "CIEM IIa": return 53;
                                    case "CIEM IIb": return 54;

                                    default: return 255;
                                }
                            else
                                if (mainArea == "Svalbard")
                                    switch (this.subArea)
                                    {
                                        case "CIEM I": return 21;
                                        case "CIEM IIb": return 22;

                                        default: return 255;
                                    }
                                else
                                    if (mainArea == "RCA")
                                        switch (this.subArea)
                                        {
                                            case "RCA(Prot.Cantarilho)": return 64;
                                            default: return 255;
                                        }
            // Reached only when mainArea matches none of the names above, including when it is
            // null, because every inner switch returns.
            return 255;         
        }

        /// <summary>
        /// Returns -1 for objects created without an ID.
        /// </summary>
        public int GetCatchDetailID()
        {
            return this.CatchDetailID;
        }

        public String GetSpecieAlphaCode()
        {
            return this.specieAlphaCode;
        }

        public double GetCatchQuantity()
        {
            return this.quantity;
        }

        /// <summary>
        /// The value is stored as given; this is the only setter in the class.
        /// </summary>
        public void SetCatchQuantity(double newQuantity)
        {
            this.quantity = newQuantity;
        }

        public String GetSubArea()
        {
            return this.subArea;
        }
    }
}
