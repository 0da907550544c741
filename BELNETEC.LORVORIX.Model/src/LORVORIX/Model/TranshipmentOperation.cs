/*
 * Transhipment operation covering both directions in one class: the StockOperationType passed to
 * the constructor is kept and returned as Type. Its typed OperationData casts the shared base
 * field to TranshipmentReport, and Species reads and writes that report's Species list, so the
 * report must be set before Species or Observations is used.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model.Reports;

namespace BELNETEC.LORVORIX.Model
{
    public class TranshipmentOperation : StockOperation
    {
        private StockOperationType mType;

        public TranshipmentReport OperationData
        {
            get { return (TranshipmentReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            get { return this.OperationData.Species; }
            set { this.OperationData.Species = value; }
        }

        public bool IsTranshipmentTo
        {
            get { return (mType == StockOperationType.TranshipmentTo); }
        }

        public bool IsTranshipmentFrom
        {
            get { return (mType == StockOperationType.TranshipmentFrom); }
        }

        public override StockOperationType Type
        {
            get { return mType; }
        }

        public TranshipmentOperation(StockOperationType type)
        {
            mType = type;
        }

        public override string Observations
        {
            get
            {
                // Only TranshipmentFrom gets the received-species label; every other type,
                // TranshipmentTo included, gets the delivered-species label, and both are followed
                // by SpeciesDescription.
                if (mType == StockOperationType.TranshipmentFrom)
                {
                    return "Espécies recebidas: " + this.SpeciesDescription;
                }
                else
                {
                    return "Espécies entregues: " + this.SpeciesDescription;
                }
            }
        }
    }
}
