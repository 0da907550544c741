/*
 * Transhipment operation whose direction comes from the constructor rather than from a fixed
 * override, so one class serves both TranshipmentTo and TranshipmentFrom. Species maps onto the
 * TranshipmentReport's list. The observation text names the species as received or delivered
 * depending on direction.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class TranshipmentOperation : StockOperation
    {
        /// <summary>
        /// Set only in the constructor and returned as Type, so TypeAsString and the direction
        /// checks all follow this value.
        /// </summary>
        private StockOperationType mType;

        public TranshipmentReport OperationData
        {
            get { return (TranshipmentReport) mOperationData; }
            set { mOperationData = value; }
        }

        /// <summary>
        /// Both accessors need OperationData to be set; with a null report they throw.
        /// </summary>
        public override System.Collections.Generic.List<Specie> Species
        {
            get { return OperationData.Species; }
            set { OperationData.Species = value; }
        }

        public bool IsTranshipmentTo
        {
            get { return mType == StockOperationType.TranshipmentTo; }
        }

        public bool IsTranshipmentFrom
        {
            get { return mType == StockOperationType.TranshipmentFrom; }
        }

        public override StockOperationType Type
        {
            get { return mType; }            
        }

        /// <summary>
        /// Any StockOperationType is accepted. A type other than the two transhipment values leaves
        /// both direction properties false.
        /// </summary>
        public TranshipmentOperation (StockOperationType type) {
            mType = type;
        }

        public override string Observations
        {
            get
            {
                // Anything other than TranshipmentFrom, including an unexpected type, is worded as
                // delivered.
                if (mType == StockOperationType.TranshipmentFrom)
                {
                    return "Espécies recebidas: " + SpeciesDescription;
                }
                return "Espécies entregues: " + SpeciesDescription;
            }
        }
    }
}
