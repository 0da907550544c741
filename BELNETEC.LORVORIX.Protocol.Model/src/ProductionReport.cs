/*
 * Production report listing the species landed and the species on board, together with a
 * production date.
 */
using System;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class ProductionReport : Report
    {
        private List<Specie> mSpeciesLanded;
        private DateTime mProductionDate;
        
        public List<Specie> SpeciesLanded
        {
            get { return mSpeciesLanded; }
            set { mSpeciesLanded = value; }
        }

        public List<Specie> SpeciesOnBoard
        {
            get;
            set;
        }

        public DateTime ProductionDate
        {
            get { return mProductionDate; }
            set { mProductionDate = value; }
        }

        public override string TypeAsString
        {
            get { return global::BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationProduction; }
        }

        /// <summary>
        /// Production has no case in Report.ReportEUCode, so the EU code for this report is null.
        /// </summary>
        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.Production; }
        }
        /// <summary>
        /// Activity time is the creation time, not ProductionDate; both species lists stay null
        /// until assigned.
        /// </summary>
        public override DateTime ActivityDateTimeUTC { get => CreationDateTimeUTC; }
    }
}
