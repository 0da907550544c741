/*
 * Describes one stock movement (a catch, a transhipment, a discard or a landing) with position,
 * date, area and a list of species details. An instance is created empty and then typed by calling
 * one of the *Operation methods. Each method sets only its own fields, so values from an earlier
 * call remain. The static helpers convert the operation type to and from text.
 */
using System;
using System.Collections;

namespace BELNETEC.Mobile
{
    /// <summary>
    /// Summary description for StockOperation.
    /// </summary>
    public class StockOperation_OLD
    {
        public StockOperationType_OLD operationType;
        public double latitude;
        public double longitude;
        public string otherShipRC;
        public string port;
        public DateTime date;
        public int stockID;
        /// <summary>
        /// Holds StockDetail_OLD items; Stock and the report flatteners cast each entry to that
        /// type.
        /// </summary>
        public ArrayList stockDetails;
        public bool reported;
        public string mainArea;
        public string subArea;


        public StockOperation_OLD() { }
        
        /// <summary>
        /// Searches linearly for the first detail with the given stockDetailID, changes that detail
        /// in place and returns it. It returns null when none matches. stockDetails must have been
        /// set first.
        /// </summary>
        public StockDetail_OLD UpdateStockDetail(int stockDetailID, string specieAlphaCode, double quantity)
        {
            for (int j = 0; j < this.stockDetails.Count; j++)
            {
                if (((StockDetail_OLD)this.stockDetails[j]).stockDetailID == stockDetailID)
                {
                    ((StockDetail_OLD)this.stockDetails[j]).specieAlphaCode = specieAlphaCode;
                    ((StockDetail_OLD)this.stockDetails[j]).quantity = quantity;
                    return ((StockDetail_OLD)this.stockDetails[j]);
                }
            }
            return null;
        }

        /// <summary>
        /// Matches the enum names exactly and case-sensitively. "Land" gives Land, but "land", null
        /// or any other text falls through to Catch.
        /// </summary>
        public static StockOperationType_OLD StockOperationTypeFromString(string operation)
        {
            switch (operation)
            {
                case "Catch":
                    return StockOperationType_OLD.Catch; 
                case "TranshipTo":
                    return StockOperationType_OLD.TranshipTo;
                case "TranshipFrom":
                    return StockOperationType_OLD.TranshipFrom;
                case "Discard":
                    return StockOperationType_OLD.Discard;
                case "Land":
                    return StockOperationType_OLD.Land;
            }
            return StockOperationType_OLD.Catch;
        }

        /// <summary>
        /// Returns localized text from the model's resources; a value outside the five members gets
        /// the Unknow resource.
        /// </summary>
        public static string StockOperationTypeToPTString(StockOperationType_OLD type)
        {
            switch (type)
            {
                case StockOperationType_OLD.Catch:
                    return BELNETEC.LORVORIX.Model.Resources.Capture; 
                case StockOperationType_OLD.TranshipTo:
                    return BELNETEC.LORVORIX.Model.Resources.TranshipmentTo;
                case StockOperationType_OLD.TranshipFrom:
                    return BELNETEC.LORVORIX.Model.Resources.TranshipmentFrom;
                case StockOperationType_OLD.Discard:
                    return BELNETEC.LORVORIX.Model.Resources.Discard;
                case StockOperationType_OLD.Land:
                    return BELNETEC.LORVORIX.Model.Resources.Land;
                default:
                    return BELNETEC.LORVORIX.Model.Resources.Unknow;
            }
        }

        public void CatchOperation(double latitude, double longitude, DateTime date, ArrayList stockDetails)
        {
            operationType = StockOperationType_OLD.Catch;
            this.latitude = latitude;
            this.longitude = longitude;
            this.date = date;
            this.stockDetails = stockDetails;
            // Uses empty strings rather than null, so grouping by mainArea in Stock works for
            // operations created this way.
            mainArea = "";
            subArea="";
        }

        public void CatchOperation(double latitude, double longitude, DateTime date, ArrayList stockDetails,string mainArea, string subArea)
        {
            // Called first so that the empty area strings it writes are then replaced by the given
            // values.
            CatchOperation(latitude, longitude, date, stockDetails);
            this.mainArea = mainArea;
            this.subArea = subArea;
        }

        public void TranshipmentOperation(
            double latitude, 
            double longitude, 
            DateTime date, 
            ArrayList stockDetails, 
            string otherShipRC,
            bool fromOtherBoat)
        {
            // The direction decides the effect in Stock: TranshipFrom adds to the totals and
            // TranshipTo subtracts from them.
            if (fromOtherBoat)
            {
                operationType = StockOperationType_OLD.TranshipFrom;
            }
            else
            {
                operationType = StockOperationType_OLD.TranshipTo;
            }
            this.latitude = latitude;
            this.longitude = longitude;
            this.date = date;
            this.stockDetails = stockDetails;
            this.otherShipRC = otherShipRC;
        }

        /// <summary>
        /// Calls the shorter overload, then sets mainArea and subArea, which that overload leaves
        /// untouched.
        /// </summary>
        public void TranshipmentOperation(
            double latitude, 
            double longitude, 
            DateTime date, 
            ArrayList stockDetails,
             string otherShipRC,
             bool fromOtherBoat,
            string mainArea, 
            string subArea)
        {
            TranshipmentOperation(latitude, longitude, date, stockDetails, otherShipRC, fromOtherBoat);
            this.mainArea = mainArea;
            this.subArea = subArea;
        }

        /// <summary>
        /// Sets no area, port or ship, so those fields keep whatever they held before.
        /// </summary>
        public void DiscardOperation(double latitude, double longitude, DateTime date, ArrayList stockDetails)
        {
            operationType = StockOperationType_OLD.Discard;
            this.latitude = latitude;
            this.longitude = longitude;
            this.date = date;
            this.stockDetails = stockDetails;
        }

        /// <summary>
        /// Sets mainArea but not subArea, so subArea keeps its earlier value.
        /// </summary>
        public void LandOperation(
            double latitude, 
            double longitude, 
            DateTime date, 
            ArrayList stockDetails, 
            string port,
            string mainArea)
        {
            operationType = StockOperationType_OLD.Land;
            this.latitude = latitude;
            this.longitude = longitude;
            this.date = date;
            this.stockDetails = stockDetails;
            this.port = port;
            this.mainArea = mainArea;
        }

    }
}
