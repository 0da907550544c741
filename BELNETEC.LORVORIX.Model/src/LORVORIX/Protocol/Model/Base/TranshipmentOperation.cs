/*
 * Serves both directions of a transhipment. The direction is the StockOperationType passed to the
 * constructor, stored in mType and returned by Type. Species read through the TranshipmentReport
 * payload, and Observations labels them as received or delivered depending on direction. There is
 * no parameterless constructor, so every instance is created with a type.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	public class TranshipmentOperation : StockOperation
	{
        public TranshipmentReport OperationData
        {
            get { return (TranshipmentReport)mOperationData; }
            set { mOperationData = value; }
        }
        public override List<Specie> Species
        {
            // Goes straight to the report, so OperationData must be set first; with it null, both
            // accessors throw NullReferenceException.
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

        private StockOperationType mType;
        public override StockOperationType Type
        {
            get { return mType; }
        }

        /// <summary>
        /// Accepts any StockOperationType without checking. A value other than TranshipmentTo or
        /// TranshipmentFrom makes both Is flags false, and TypeAsString maps whatever type was
        /// passed.
        /// </summary>
        public TranshipmentOperation(StockOperationType type)
        {
            mType = type;
        }

        /// <summary>
        /// Only TranshipmentFrom gets the received label; every other type, including one that is
        /// not a transhipment, gets the delivered label.
        /// </summary>
        public override String Observations
		{
            get 
            {
                if (mType == StockOperationType.TranshipmentFrom)
                    return "Espécies recebidas: " + SpeciesDescription;

                return "Espécies entregues: " + SpeciesDescription;
            }
		}
    }
}
